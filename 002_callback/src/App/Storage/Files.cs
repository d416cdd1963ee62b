using System;
namespace App.Storage {
/// <summary>
/// Writes bytes to a file, and when maxFileSize is positive it starts a new file each time that
/// many bytes have been written, filling the first run of question marks in the name with a
/// counter.
/// </summary>
internal class RollingFileWriter : cbc260__AB.ByteStream {
internal cbc260__AB.ByteStream InnerStream = null;
private bool overwrite = false;
private long maxFileSize = 0;
private long bytesWritten = 0;
private int fileIndex = 0;
private String fileNamePattern = "";
/// <summary>
/// A maxSize of zero or less turns rolling off, so the name is opened as given, question marks and
/// all.
/// </summary>
public RollingFileWriter(String fileName, long maxSize, bool allowOverwrite) {
this.maxFileSize = maxSize;
this.fileNamePattern = fileName;
this.overwrite = allowOverwrite;
this.OpenNextFile(fileName);
}
private void OpenNextFile(String fileName) {
// Without a number field there is no next name, so the current file stays open.
if (this.InnerStream != null && fileName.IndexOf("?", StringComparison.Ordinal) <= 0) {
// Resetting the counter lets writing go on past the limit in the same file, one maxFileSize batch
// at a time.
this.bytesWritten = 0;
return;
}
try { 
if (this.InnerStream != null) {
this.InnerStream.Close();
}
} catch (System.IO.IOException) {
throw new StorageException(304, "Error closing file \"" + fileName + "\".");
}
this.bytesWritten = 0;
// The question-mark run is only numbered when it does not start the name (index above zero) and a
// size limit is set.
if (this.maxFileSize > 0 && fileName.IndexOf("?", StringComparison.Ordinal) > 0) {
int start = fileName.IndexOf("?", StringComparison.Ordinal);
int width = 0;
for (int i = start; i < fileName.Length; i++) {
if (fileName[i] != '?') {
break;
}
width++;
}
// The counter is left-padded with zeros to the width of the run and never cut, e.g. "log???.txt"
// with fileIndex 7 gives "log007.txt", and fileIndex 1234 gives "log1234.txt".
string number = (this.fileIndex + "");
while (width > number.Length) {
number = "0" + number;
}
fileName = StringUtil._3k(fileName, 0, start) + number + StringUtil._9J(fileName, start + width);
this.fileIndex++;
}
// The existence check uses the numbered name, so overwrite is judged per generated file.
bool exists = new cbc260__AB.PathInfo(fileName)._hg();
if (!this.overwrite & exists) {
throw new StorageException(8, "File \"" + fileName + "\" exists and Overwrite is set to false.");
}
try {
this.InnerStream = cbc260__AB.ByteStream._lh(new cbc260__AB.BufferedWriteStream(cbc260__AB.ByteStream._FQ(new cbc260__AB.FileWriteStream(fileName))));
} catch (System.IO.IOException) {
throw new StorageException(3, "Cannot create file \"" + fileName + "\".");
}
}
public override void WriteString(String text) {
this.WriteBytes(StringUtil._Lh().GetBytes(text));
}
public override void WriteLong(long value) {
this.WriteByte((int)value);
}
public override void WriteChar(char value) {
this.WriteByte((int)value);
}
public override void WriteBytes(byte[] buffer) {
this.Write(buffer, 0, buffer.Length);
}
/// <summary>
/// Splits the buffer at each size boundary, e.g. with maxFileSize 100, 90 bytes written and count
/// 25, 10 bytes finish the current file, which then rolls, and 15 go to the next.
/// </summary>
public override void Write(byte[] buffer, int offset, int count) {
if (buffer == null) {
throw new System.NullReferenceException();
}
else {
if (offset < 0 || offset > buffer.Length || count < 0 || offset + count > buffer.Length || offset + count < 0) {
throw new System.Exception();
}
else {
if (count == 0) {
return;
}
}
}
while (count > 0) {
int chunk = count;
if (this.maxFileSize > 0) {
chunk = (int)Math.Min((long)count, this.maxFileSize - this.bytesWritten);
}
this.InnerStream.Write(buffer, offset, chunk);
offset += chunk;
count -= chunk;
this.bytesWritten += chunk;
// Rolling right after the boundary means the next write never finds a full current file.
if (this.maxFileSize > 0 && this.bytesWritten >= this.maxFileSize) {
this.OpenNextFile(this.fileNamePattern);
}
}
}
public override void Flush() {
this.InnerStream.Flush();
}
public override void Close() {
this.InnerStream.Close();
}
/// <summary>
/// The roll is checked before the byte rather than after, so a file is only opened when there is a
/// byte to put in it.
/// </summary>
public override void WriteByte(int value) {
if (this.maxFileSize > 0 && this.bytesWritten >= this.maxFileSize) {
this.OpenNextFile(this.fileNamePattern);
}
try {
this.InnerStream.WriteByte(value);
} catch (System.IO.IOException) {
throw new StorageException(3, "Cannot create file \"" + this.fileNamePattern + "\".");
}
this.bytesWritten++;
}
/// <summary>
/// With numbering on, this is one past the number of the file now open.
/// </summary>
public int GetFileIndex() {
return this.fileIndex;
}
}
/// <summary>
/// Reads a file, or with a question-mark run not at index zero, the numbered series 0, 1, 2 and so
/// on as one stream, moving on when the current file has no bytes left.
/// </summary>
internal class RollingFileReader : cbc260__AB.ByteStream {
private cbc260__AB.ByteStream stream = null;
private bool isRolling = false;
private int fileIndex = 0;
private String fileNamePattern = "";
public RollingFileReader(String fileName) {
this.fileNamePattern = fileName;
this.OpenNextFile(fileName);
}
private void OpenNextFile(String fileName) {
try { 
if (this.stream != null) {
this.stream.Close();
}
} catch (System.IO.IOException) {
throw new StorageException(304, "Error closing file \"" + fileName + "\".");
}
// The index is checked before numbering raises it, so only the first file in the series may fail
// loudly.
bool isFirstFile = this.fileIndex == 0;
if (fileName.IndexOf("?", StringComparison.Ordinal) > 0) {
this.isRolling = true;
int start = fileName.IndexOf("?", StringComparison.Ordinal);
int width = 0;
for (int i = start; i < fileName.Length; i++) {
if (fileName[i] != '?') {
break;
}
width++;
}
string number = (this.fileIndex + "");
while (width > number.Length) {
number = "0" + number;
}
fileName = StringUtil._3k(fileName, 0, start) + number + StringUtil._9J(fileName, start + width);
this.fileIndex++;
}
bool exists = new cbc260__AB.PathInfo(fileName)._hg();
// Only a missing first file is an error here, for plain and numbered names alike.
if (isFirstFile && !exists) {
throw new StorageException(4, "File \"" + fileName + "\" does not exist.");
}
try {
this.stream = cbc260__AB.ByteStream._lh(new cbc260__AB.BufferedReadStream(cbc260__AB.ByteStream._FQ(new cbc260__AB.FileReadStream(fileName))));
} catch (System.IO.IOException) {
// A later file that cannot be opened ends the series: the stream is cleared so reads return -1,
// and the index is stepped back to match the files actually opened.
if (!isFirstFile) {
this.stream = null;
this.isRolling = false;
this.fileIndex--;
}
else {
throw new StorageException(4, "Cannot open file \"" + fileName + "\" for reading.");
}
}
}
/// <summary>
/// RemainingBytes may itself roll to the next file, and if that one is empty too, the check below
/// rolls once more.
/// </summary>
public override int ReadByte() {
if (this.isRolling && this.RemainingBytes() == 0) {
this.OpenNextFile(this.fileNamePattern);
}
if (this.stream != null) {
return this.stream.ReadByte();
}
return -1;
}
public override int ReadBytes(byte[] buffer) {
return this.Read(buffer, 0, buffer.Length);
}
/// <summary>
/// Returns -1 only when no byte is available at the start; otherwise it returns how many bytes it
/// read before the end or before an IOException, which is dropped so the bytes already read are
/// kept.
/// </summary>
public override int Read(byte[] buffer, int offset, int count) {
if (buffer == null) {
throw new System.NullReferenceException();
}
else {
if (offset < 0 || offset > buffer.Length || count < 0 || offset + count > buffer.Length || offset + count < 0) {
throw new System.Exception();
}
else {
if (count == 0) {
return 0;
}
}
}
int value = this.ReadByte();
if (value == -1) {
return -1;
}
buffer[offset] = (byte)value;
int read = 1;
try {
for (; read < count; read++) {
value = this.ReadByte();
if (value == -1) {
break;
}
if (buffer != null) {
buffer[offset + read] = (byte)value;
}
}
} catch (System.IO.IOException) {
}
return read;
}
public override long Seek(long offset) {
return this.stream.Seek(offset);
}
/// <summary>
/// A rolled stream answers zero only after every following file has failed to open or is empty.
/// </summary>
public override int RemainingBytes() {
if (this.isRolling && this.stream.RemainingBytes() == 0) {
this.OpenNextFile(this.fileNamePattern);
}
if (this.stream != null) {
return this.stream.RemainingBytes();
}
return 0;
}
public override void Close() {
if (this.stream != null) {
this.stream.Close();
}
}
public override bool IsAtEnd() {
return this.stream.IsAtEnd();
}
/// <summary>
/// After the series ends, this equals the number of numbered files that were opened.
/// </summary>
public int GetFileIndex() {
return this.fileIndex;
}
}
}
