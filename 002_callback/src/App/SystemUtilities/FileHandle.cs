/*
 * Wraps one filesystem path in a single handle backed either by a FileInfo or by a PackedEntry.
 * The PackedEntry is used when the fully resolved path is longer than MaxPathLength or cannot be
 * resolved for length. The constructor picks the backend once, and nearly every member then checks
 * packedEntry first and falls back to fileInfo. An empty path, or one whose backend fails to
 * build, leaves only a stored FileNotFoundException; GetFullPath and TryCreateFile throw it, while
 * most queries return empty or default values. Times cross the boundary as Unix milliseconds
 * through TimeConverter, and listings build child handles from this handle's full path.
 */
using System;
namespace App.SystemUtilities {
using System.IO;
using Text= System.Text;
using Microsoft.Win32;

internal class FileHandle
{
/// <summary>
/// Full-path lengths above this count go to PackedEntry; a full path of exactly 247 characters
/// still uses FileInfo.
/// </summary>
internal const int MaxPathLength = 247;

/// <summary>
/// Set only in the error state; after construction exactly one of notFoundError, fileInfo and
/// packedEntry is non-null.
/// </summary>
private FileNotFoundException notFoundError;
private FileInfo fileInfo;
private PackedEntry packedEntry;
/// <summary>
/// Kept exactly as passed in; GetFullPathOrOriginal and IsRooted read it rather than the resolved
/// path.
/// </summary>
private string originalPath;

internal FileHandle(string path)
{
this.originalPath = path;
// A null path is not caught here: Equals on null throws NullReferenceException out of the
// constructor.
if (path.Equals(""))
{
fileInfo = null;
notFoundError = new FileNotFoundException("File path is empty.");
}
else
{
// Any exception from the length check or either backend constructor, such as an ArgumentException
// for invalid characters, becomes the stored error instead of escaping.
try
{
if (IsPathTooLong(path))
{
this.packedEntry = new PackedEntry(path);
}
else
{
this.fileInfo = new FileInfo(path);
}
}
catch (Exception e)
{
this.fileInfo = null;
this.notFoundError = new FileNotFoundException("File " + path + " not found. Error: " + e.Message);
}
}
}

public static bool IsPathTooLong(string path)
{
// Relative paths resolve against the current directory, so a 248-character full path returns true.
// Only PathTooLongException counts as too long; other exceptions propagate to the caller.
try
{
string p = Path.GetFullPath(path);
if (p.Length > MaxPathLength)
{
return true;
}
return false;
}
catch (PathTooLongException)
{
return true;
}
}

/// <summary>
/// Two empty strings give an empty path and so an error-state handle; an empty path with a name
/// gives just the name, resolved against the current directory.
/// </summary>
internal FileHandle(string path, String name) : this(CombinePath(path, name)){}

private static string CombinePath(string path, String name)
{
if ((path.Equals("")) && (name.Equals("")))
{
return "";
}
return System.IO.Path.Combine(path, name);
}

public void SetAttributes(FileAttributes attributes)
{
if (packedEntry != null)
{
packedEntry.Attributes = attributes;
}
else if (fileInfo != null)
{
fileInfo.Attributes = attributes;
}
}

public FileAttributes GetAttributes()
{
if (packedEntry != null)
{
return packedEntry.Attributes;
}
if (fileInfo != null)
{
return fileInfo.Attributes;
}
// Error-state handles report Normal rather than throwing.
return FileAttributes.Normal;
}

internal string GetDirectoryName()
{
if (fileInfo != null)
{
return fileInfo.DirectoryName;
}
if (packedEntry != null)
{
return Path.GetDirectoryName(packedEntry.FullName);
}
return "";
}

/// <summary>
/// When GetDirectoryName returns an empty string, the new handle is itself in the error state.
/// </summary>
internal FileHandle GetParentDirectory()
{
return new FileHandle(GetDirectoryName());
}

internal string GetName()
{
if (fileInfo != null)
{
return fileInfo.Name;
}
if (packedEntry != null)
{
return packedEntry.Name;
}
return "";
}

internal string GetOriginalPath()
{
return originalPath;
}

public string GetFullName()
{
if (fileInfo != null)
{
return fileInfo.FullName;
}
if (packedEntry != null)
{
return packedEntry.FullName;
}
return "";
}

internal bool CheckExists()
{
if (fileInfo != null)
{
// FileInfo.Exists is false for directories, so a directory path also counts as existing through
// IsDirectory.
return ((fileInfo.Exists) || (IsDirectory()));
}
if (packedEntry != null)
{
return packedEntry.Exists;
}
return false;
}

/// <summary>
/// Returns whether the entry is gone afterwards. Every exception becomes false, including the one
/// Directory.Delete raises for a non-empty directory, since it is called without recursion.
/// </summary>
internal bool Delete2()
{
try
{
if (packedEntry != null)
{
packedEntry.Delete();
return (!packedEntry.Exists);
}
if (IsDirectory())
{
Directory.Delete(fileInfo.FullName);
}
else
{
fileInfo.Delete();
}
// FileInfo caches its state, so Refresh is needed before Exists reflects the delete.
fileInfo.Refresh();
return (!fileInfo.Exists);
}
catch (Exception)
{
return false;
}
}

internal long Length
{
get
{
// Any failure, such as a missing file or a directory path, reads as 0, so 0 does not tell an empty
// file from an absent one.
try
{
if (packedEntry != null)
{
return packedEntry.Length;
}
return fileInfo.Length;
}
catch (Exception)
{
return 0;
}
}
}

/// <summary>
/// Needs a resolved handle. The ticks are read as local time and turned into Unix milliseconds by
/// TimeConverter.ToUnixTime.
/// </summary>
internal long GetLastWriteTime()
{
if (packedEntry != null)
{
return TimeConverter.ToUnixTime(packedEntry.LastWriteTime.Ticks);
}
return TimeConverter.ToUnixTime(fileInfo.LastWriteTime.Ticks);
}

internal long GetLastAccessTime()
{
if (packedEntry != null)
{
return TimeConverter.ToUnixTime(packedEntry.LastAccessTime.Ticks);
}
return TimeConverter.ToUnixTime(fileInfo.LastAccessTime.Ticks);
}

internal long GetCreationTime()
{
if (packedEntry != null)
{
return TimeConverter.ToUnixTime(packedEntry.CreationTime.Ticks);
}
return TimeConverter.ToUnixTime(fileInfo.CreationTime.Ticks);
}

/// <summary>
/// Converts Unix milliseconds back to local ticks, and directories go through a DirectoryInfo on
/// the same path. Only IOException becomes false; others, such as UnauthorizedAccessException,
/// propagate.
/// </summary>
internal bool SetLastWriteTime(long unixMillis)
{
try
{
if (packedEntry != null)
{
packedEntry.LastWriteTime = new DateTime(TimeConverter.FromUnixTime(unixMillis));
return true;
}
else
{
if (IsDirectory())
{
new DirectoryInfo(fileInfo.FullName).LastWriteTime = new DateTime(TimeConverter.FromUnixTime(unixMillis));
}
else
{
fileInfo.LastWriteTime = new DateTime(TimeConverter.FromUnixTime(unixMillis));
}
return true;
}
}
catch (IOException)
{
return false;
}
}

internal bool SetLastAccessTime(long unixMillis)
{
try
{
if (packedEntry != null)
{
packedEntry.LastAccessTime = new DateTime(TimeConverter.FromUnixTime(unixMillis));
return true;
}
else
{
if (IsDirectory())
{
new DirectoryInfo(fileInfo.FullName).LastAccessTime = new DateTime(TimeConverter.FromUnixTime(unixMillis));
}
else
{
fileInfo.LastAccessTime = new DateTime(TimeConverter.FromUnixTime(unixMillis));
}
return true;
}
}
catch (IOException)
{
return false;
}
}

internal bool SetCreationTime(long unixMillis)
{
try
{
if (packedEntry != null)
{
packedEntry.CreationTime = new DateTime(TimeConverter.FromUnixTime(unixMillis));
return true;
}
else
{
if (IsDirectory())
{
new DirectoryInfo(fileInfo.FullName).CreationTime = new DateTime(TimeConverter.FromUnixTime(unixMillis));
}
else
{
fileInfo.CreationTime = new DateTime(TimeConverter.FromUnixTime(unixMillis));
}
return true;
}
}
catch (IOException)
{
return false;
}
}

private static string GetTempFileName()
{
return Path.GetTempFileName();
}

/// <summary>
/// Path.GetTempFileName creates a zero-byte file on disk, so the returned handle already exists.
/// </summary>
internal static FileHandle CreateTempFile(string prefix, string folder)
{
return new FileHandle(GetTempFileName());
}

/// <summary>
/// Only forms a name: the folder's full path, a separator if missing, then a random name, so C:\tmp
/// gives C:\tmp\ plus that name. Nothing is created on disk, and an error-state folder throws its
/// stored exception.
/// </summary>
internal static FileHandle CreateTempFileIn(string prefix, string suffix, FileHandle folder)
{
if (folder == null)
{
return ( CreateTempFile(prefix, suffix));
}

string name = folder.GetFullPath();
if (!name.EndsWith(new string(Path.DirectorySeparatorChar, 1), System.StringComparison.Ordinal))
{
name = name + Path.DirectorySeparatorChar;
}
name = name + GetRandomFileName();
return new FileHandle(name);
}

private static string GetRandomFileName()
{
return Path.GetRandomFileName();
}

internal static FileHandle CreateTempFileHandle()
{
return new FileHandle( GetTempFileName());
}

/// <summary>
/// A null or empty path creates a real temp file; otherwise only a random name under path is formed
/// and no file is created.
/// </summary>
internal static FileHandle CreateTempFileAt(string path)
{
string name = null;
if (String.IsNullOrEmpty(path))
{
name = Path.GetTempFileName();
}
else
{
name = Path.Combine(path, Path.GetRandomFileName());
}
return new FileHandle(name);
}

public static string DirectorySeparator
{
get
{
return (Path.DirectorySeparatorChar.ToString() ?? "");
}
}

/// <summary>
/// Returns true only when this call created the file and false when it already existed; an
/// error-state handle throws its stored FileNotFoundException.
/// </summary>
internal bool TryCreateFile()
{
if ((fileInfo == null) && (notFoundError != null))
{
throw notFoundError;
}
if (packedEntry != null)
{
if (packedEntry.Exists)
{
return false;
}
packedEntry.OpenStream("rw").Close();
return true;
}
if (fileInfo.Exists)
{
return false;
}
try
{
// CreateNew fails if the file appeared after the Exists check. The catch then refreshes and
// reports false in that case, rethrowing any other IO failure.
new FileStream(fileInfo.FullName, FileMode.CreateNew).Close();
return true;
}
catch (IOException)
{
fileInfo.Refresh();
if (fileInfo.Exists)
{
return false;
}
else
{
throw;
}
}
}

/// <summary>
/// Any exception, including the target throwing from GetFullPath, yields false; the packed backend
/// returns its own result.
/// </summary>
internal bool MoveTo2(FileHandle target)
{
try
{
if (packedEntry != null)
{
return packedEntry.MoveTo(target.GetFullPath());
}
if (IsDirectory())
{
new DirectoryInfo(fileInfo.FullName).MoveTo(target.GetFullPath());
}
else
{
fileInfo.MoveTo(target.GetFullPath());
}
}
catch (Exception)
{
return false;
}
return true;
}

/// <summary>
/// Throws the stored error for an error-state handle, unlike GetFullName, which returns an empty
/// string.
/// </summary>
internal string GetFullPath()
{
if (packedEntry != null)
{
return packedEntry.FullName;
}
if (fileInfo != null)
{
return fileInfo.FullName;
}
throw notFoundError;
}

internal FileHandle CopyHandle()
{
return new FileHandle(GetFullPath());
}

/// <summary>
/// Packed and error-state handles both return the path as originally passed in.
/// </summary>
internal string GetFullPathOrOriginal()
{
if (fileInfo != null)
{
return fileInfo.FullName;
}
return originalPath;
}

internal bool IsDirectory()
{
if (packedEntry != null)
{
return packedEntry.IsDirectory();
}
return fileInfo != null && Directory.Exists(fileInfo.FullName);
}

internal bool IsFile()
{
if (packedEntry != null)
{
return packedEntry.IsFile();
}
return fileInfo != null && File.Exists(fileInfo.FullName);
}

internal bool IsHidden()
{
if (packedEntry != null)
{
return packedEntry.IsHidden();
}
return fileInfo != null && (fileInfo.Attributes & FileAttributes.Hidden) == FileAttributes.Hidden;
}

/// <summary>
/// Reports false for packed or error-state handles even when the original path is rooted.
/// </summary>
internal bool IsRooted()
{
if (fileInfo == null)
{
return false;
}
return Path.IsPathRooted(originalPath);
}

/// <summary>
/// Error-state handles report writable, since only a set ReadOnly attribute makes this false.
/// </summary>
internal bool IsWritable()
{
if (packedEntry != null)
{
return !packedEntry.IsReadOnly();
}
return fileInfo == null || (fileInfo.Attributes & FileAttributes.ReadOnly) == 0;
}

internal bool CreateDirectory()
{
return CreateDirectoryPath(true);
}

/// <summary>
/// With wholePath false and a path with an extension, only the parent is created, so C:\a\b.txt
/// creates C:\a; otherwise the path itself becomes a directory. Missing ancestors are created too,
/// and any failure returns false.
/// </summary>
internal bool CreateDirectoryPath(bool wholePath)
{
try
{
if (packedEntry != null)
{
packedEntry.CreateDirectory();
return true;
}
if (!wholePath && System.IO.Path.HasExtension(fileInfo.FullName))
{
Directory.CreateDirectory(System.IO.Path.GetDirectoryName(fileInfo.FullName));
}
else
{
Directory.CreateDirectory(System.IO.Path.GetFullPath(fileInfo.FullName));
}
}
catch (Exception)
{
return false;
}
return true;
}

/// <summary>
/// Any failure returns an empty array. This includes an error-state handle, where fileInfo is null.
/// </summary>
internal string[] ListEntryNames()
{
try
{

string[] entries;
if (packedEntry == null)
{
entries = Directory.GetFileSystemEntries(fileInfo.FullName);
}
else
{
entries = packedEntry.GetEntries();
}
string[] names = new string[entries.Length];
for (int i = 0; i < names.Length; i++)
{
// Cutting at the last '/' and then the last '\' reduces mixed separators to the bare name:
// C:\d/sub\x.txt becomes sub\x.txt, then x.txt. When a separator is absent, LastIndexOf gives -1
// and Substring(0) keeps the whole string.
names[i] = CbfsInterop.ByteCodec.ConvertPath(entries[i]);
int lastIndexOfForwardSlash = names[i].LastIndexOf('/');
names[i] = names[i].Substring(lastIndexOfForwardSlash + 1);
int lastIndexOfBackSlash = names[i].LastIndexOf('\\');
names[i] = names[i].Substring(lastIndexOfBackSlash + 1);
}
return names;
}
catch (Exception )
{
return new String[0];
}
}

/// <summary>
/// Children are built from this handle's full path plus each name, so over-long combined paths
/// become packed handles. An error-state handle yields an empty array, because no names come back
/// and GetFullPath is never reached.
/// </summary>
internal FileHandle[] ListEntries()
{
string[] s = ListEntryNames();
FileHandle[] d = new FileHandle[s.Length];
for (int i = 0; i < s.Length; i++)
{
d[i] = new FileHandle(GetFullPath(), s[i]);
}
return d;
}

/// <summary>
/// Keeps only entries the filter allows, in listing order; a null filter keeps all.
/// </summary>
internal FileHandle[] ListFilteredEntries(IRequestFilter filter)
{
string[] names = ListEntryNames();
FileHandle entry;
System.Collections.ArrayList paths = new System.Collections.ArrayList();
for (int i = 0; i < names.Length; i++)
{
entry = new FileHandle(GetFullPath(), names[i]);
if ((filter == null) || (filter.IsRequestAllowed(entry)))
{
paths.Add(entry);
}
}
FileHandle[] result = new FileHandle[paths.Count];
for (int i = 0; i < result.Length; i++)
{
result[i] = (FileHandle)(paths[i])
;
}
return result;
}

/// <summary>
/// Lists through Directory even for a packed handle and passes this handle and each bare name to
/// the filter. It returns null, not an empty array, on any failure.
/// </summary>
internal string[] ListFilteredNames(IPathFilter filter)
{
try
{
string[] entries = Directory.GetFileSystemEntries(fileInfo.FullName);
var paths = new System.Collections.ArrayList();
for (int i = 0; i < entries.Length; i++)
{
string name = CbfsInterop.ByteCodec.ConvertPath(entries[i]);
int lastIndexOfForwardSlash = name.LastIndexOf('/');
name = name.Substring(lastIndexOfForwardSlash + 1);
int lastIndexOfBackSlash = name.LastIndexOf('\\');
name = name.Substring(lastIndexOfBackSlash + 1);
if ((filter == null) || (filter.IsPathAllowed(this, name)))
{
paths.Add(name);
}
}
string[] result = new string[paths.Count];
for (int i = 0; i < result.Length; i++)
{
result[i] = (string)(paths[i]);
}
return result;
}
catch (Exception)
{
return null;
}
}

/// <summary>
/// Only packed handles open here; FileInfo-backed handles return null.
/// </summary>
internal FileStream OpenStream(string mode)
{
if (packedEntry != null)
{
return packedEntry.OpenStream(mode);
}
return null;
}

internal static char PathSeparator
{
get
{ return Path.DirectorySeparatorChar; }
}

/// <summary>
/// Long paths that yield a packed entry open through it, with FileMode.Open as "r" and every other
/// mode as "rw"; access and share are not passed on. Otherwise, including when the packed handle
/// failed to build, a FileStream gets all four arguments.
/// </summary>
internal static Stream OpenFile(String name, FileMode mode, FileAccess access, FileShare share)
{
if (IsPathTooLong(name))
{
var handle = new FileHandle(name);
if (handle.packedEntry != null)
{
if (mode == FileMode.Open)
{
return handle.packedEntry.OpenStream("r");
}
else
{
return handle.packedEntry.OpenStream("rw");
}
}
}
return new FileStream(name, mode, access, share);
}
}
}
