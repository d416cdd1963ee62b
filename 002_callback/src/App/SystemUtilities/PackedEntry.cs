using System;
namespace App.SystemUtilities {
using System.IO;

/// <summary>
/// A file or folder reached by its full path, used by FileHandle for paths longer than
/// FileHandle.MaxPathLength. Each member looks the entry up again, so nothing is cached.
/// </summary>
internal class PackedEntry
{
private string fullName;

internal PackedEntry(string path)
{
this.fullName = Path.GetFullPath(path);
}

private FileSystemInfo GetInfo()
{
if (Directory.Exists(fullName))
{
return new DirectoryInfo(fullName);
}
return new FileInfo(fullName);
}

internal FileAttributes Attributes
{
get { return GetInfo().Attributes; }
set { GetInfo().Attributes = value; }
}

internal string Name
{
get { return Path.GetFileName(fullName); }
}

internal string FullName
{
get { return fullName; }
}

internal bool Exists
{
get { return File.Exists(fullName) || Directory.Exists(fullName); }
}

internal long Length
{
get { return new FileInfo(fullName).Length; }
}

internal DateTime LastWriteTime
{
get { return GetInfo().LastWriteTime; }
set { GetInfo().LastWriteTime = value; }
}

internal DateTime LastAccessTime
{
get { return GetInfo().LastAccessTime; }
set { GetInfo().LastAccessTime = value; }
}

internal DateTime CreationTime
{
get { return GetInfo().CreationTime; }
set { GetInfo().CreationTime = value; }
}

internal void Delete()
{
GetInfo().Delete();
}

internal bool MoveTo(string target)
{
if (IsDirectory())
{
Directory.Move(fullName, target);
}
else
{
File.Move(fullName, target);
}
return true;
}

internal bool IsDirectory()
{
return Directory.Exists(fullName);
}

internal bool IsFile()
{
return File.Exists(fullName);
}

internal bool IsHidden()
{
return (Attributes & FileAttributes.Hidden) == FileAttributes.Hidden;
}

internal bool IsReadOnly()
{
return (Attributes & FileAttributes.ReadOnly) == FileAttributes.ReadOnly;
}

internal void CreateDirectory()
{
Directory.CreateDirectory(fullName);
}

internal string[] GetEntries()
{
return Directory.GetFileSystemEntries(fullName);
}

/// <summary>
/// "r" opens the existing file for reading; any other mode ("rw") opens it for reading and
/// writing, creating it when missing.
/// </summary>
internal FileStream OpenStream(string mode)
{
if (mode == "r")
{
return new FileStream(fullName, FileMode.Open, FileAccess.Read);
}
return new FileStream(fullName, FileMode.OpenOrCreate, FileAccess.ReadWrite);
}
}
}
