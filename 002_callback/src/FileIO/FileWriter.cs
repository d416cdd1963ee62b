/*
 * Opens a write-only stream into FileStreamBase.Stream; every constructor chains to the last one,
 * which picks the file mode and rewraps open failures as IOException.
 */
using System;
using System.IO;

namespace FileIO {
  internal class FileWriter:FileStreamBase{
    internal FileWriter(FileHelper file):this(file.GetPath(), false){
    }
    internal FileWriter(FileHelper file, bool append):this(file.GetFullPath(), append){}
		
    internal FileWriter(string file):this(file, false) { 
    }

    internal FileWriter(string file, bool append):this(file, append, FileShare.None){
    }

    internal FileWriter(string file, bool append, FileShare share) {
      try{
        // Create truncates an existing file, while Append keeps its contents and writes after
        // them.
        Stream = FileHelper.OpenStream(file, append ? FileMode.Append : FileMode.Create, FileAccess.Write, share);
      } catch(Exception ex){
        throw new IOException(ex.Message, ex);
      }
    }
  }
}
