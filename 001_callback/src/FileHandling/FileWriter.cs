/*
 * Opens a path for write-only access through FileOpener._nt and keeps the result in _AW.
 */
using System.IO;
namespace FileHandling {
internal class FileWriter : FileHandle {
internal FileWriter(FileOpener opener) : this(opener._pL(), false) {}
internal FileWriter(FileOpener opener, bool append) : this(opener._1k(), append) {}
internal FileWriter(string path) : this(path, false) {}
internal FileWriter(string path, bool append) : this(path, append, FileShare.None) {}
internal FileWriter(string path, bool append, FileShare share) {
try {
// FileMode.Create empties an existing file, while Append keeps its content.
_AW = FileOpener._nt(path, append ? FileMode.Append : FileMode.Create, FileAccess.Write, share);
} catch(System.Exception ex) {
// Any failure becomes an IOException, with the original as its inner exception.
throw new IOException(ex.Message, ex);
}
}
}
}
