/*
 * Opens a file for writing, with each overload supplying defaults (no append, no sharing) and
 * chaining down to the path constructor that opens the file.
 */
using System;

namespace QA.Files
{
    class FileWriteStream : StreamBase
    {
        internal FileWriteStream(FileOpener file) : this(file._Uq(), false)
        {
        }
        internal FileWriteStream(FileOpener file, bool append)
    : this(file._XN(), append)
        {
        }
        internal FileWriteStream(string path)
            : this(path, false)
        {
        }
        internal FileWriteStream(string path, bool append) : this(path, append, System.IO.FileShare.None)
        {
        }
        internal FileWriteStream(string path, bool append, System.IO.FileShare share)
        {
            try {
                // Append keeps existing content and writes at its end; Create truncates an
                // existing file.
                _5H = FileOpener._jD(path, append ? System.IO.FileMode.Append : System.IO.FileMode.Create, System.IO.FileAccess.Write, share);
            } catch (Exception ex) {
                // Any failure surfaces as IOException, keeping the original as its inner
                // exception.
                throw new System.IO.IOException(ex.Message, ex);
            }
        }
    }
}
