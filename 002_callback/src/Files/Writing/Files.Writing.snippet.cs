/*
 * Opens a file for writing and keeps the stream in InnerStream; each constructor chains to the
 * last one, which defaults to overwriting with no sharing.
 */
namespace Files.Writing {
    internal class FileWriter : FileStreamBase {
        internal FileWriter(FileOpener opener) : this(opener.GetPath(), false) {
        }
        internal FileWriter(FileOpener opener, bool append) : this(opener.GetFullPath(), append) {
        }
        internal FileWriter(string path) : this(path, false) {
        }
        internal FileWriter(string path, bool append) : this(path, append, System.IO.FileShare.None) {
        }
        internal FileWriter(string path, bool append, System.IO.FileShare share) {
            try {
                // Append writes after existing content, while Create truncates an existing file to
                // zero length.
                InnerStream = FileOpener.OpenStream(path, append ? System.IO.FileMode.Append : System.IO.FileMode.Create, System.IO.FileAccess.Write, share);
            } catch (System.Exception x) {
                // Any failure, argument errors included, reaches callers as an IOException
                // carrying the original message and exception.
                throw new System.IO.IOException(x.Message, x);
            }
        }
    }
}
