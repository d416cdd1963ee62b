/*
 * Writes bytes to a file, and when a size limit and a '?' run in the name are given, rolls over to
 * a new numbered file each time the current one reaches the limit. OpenNextFile builds each name
 * by zero-padding a counter into the '?' run, refuses an existing file unless overwrite is set,
 * and resets the per-file byte count. The block Write splits data so no file passes the limit,
 * while WriteByte checks the limit before each byte. Every other Write overload ends in one of
 * these two.
 */
namespace App.Accessors
{
	using melvidor__l;
	
	
    using System;
    
    
    internal class RollingFileWriter : _DM
    {
        
        /// <summary>
        /// The writer for the current file, replaced on each rollover.
        /// </summary>
        internal _DM Inner;
        
        private bool overwrite;

        /// <summary>
        /// Per-file byte limit; 0 or less turns off rolling and numbering.
        /// </summary>
        private long maxFileSize;
        
        /// <summary>
        /// Bytes written to the current file; reset to 0 whenever OpenNextFile runs, even when it
        /// keeps the same file.
        /// </summary>
        private long bytesWritten;
        
        /// <summary>
        /// Next number to put into the name, starting at 0.
        /// </summary>
        private int fileIndex;
        
        /// <summary>
        /// The name pattern as given, with its '?' run intact, reused to build each rollover name.
        /// </summary>
        private string fileName = "";
        
        public RollingFileWriter(string fileName, long maxFileSize, bool overwrite)
        {
            this.maxFileSize = maxFileSize;
            this.fileName = fileName;
            this.overwrite = overwrite;
            this.OpenNextFile(fileName);
        }
        
        private void OpenNextFile(string e)
        {
            // Without a number field there is no next name, so the current file stays open.
            if (this.Inner != null && e.IndexOf(("?"), global::System.StringComparison.Ordinal) <= 0)
            {
                this.bytesWritten = 0;
                return;
            }

            try
            {
                if (this.Inner != null)
                {
                    this.Inner.Close();
                }
            }
            catch (System.IO.IOException)
            {
                throw new FileException(304, ((("Error closing file \"" + e) + "\".")));
            }

            this.bytesWritten = 0;
            // Numbering needs both a positive limit and a '?' after the first character; otherwise
            // the name is opened as given.
            if (this.maxFileSize > 0 && e.IndexOf(("?"), global::System.StringComparison.Ordinal) > 0)
            {
                int zero_index = e.IndexOf(("?"), global::System.StringComparison.Ordinal);
                int q_count = 0;
                for (int q_loop = zero_index; q_loop < e.Length; q_loop++)
                {
                    if (e[q_loop] != '?')
                    {
                        break;
                    }

                    q_count = (q_count + 1);
                }

                // Zero-pads the index to the run length without cutting it, so index 3 with '????'
                // gives 0003.
                string zero_fill = this.fileIndex.ToString() ?? "";
                while (q_count > zero_fill.Length)
                {
                    zero_fill = "0" + zero_fill;
                }

                // The padded index is joined with the parts of e obtained at zero_index and at
                // zero_index + q_count, then the counter advances.
                e = ((_zM._Wt(e, 0, zero_index) + zero_fill) + _zM._yS(e, (zero_index + q_count)));
                this.fileIndex = (this.fileIndex + 1);
            }
            
            bool file_exists = new _QN(e)._LB();
            // With overwrite false, an existing target raises FileException 8, on the first file
            // and on every rollover alike.
            if (!(this.overwrite) & file_exists)
            {
                throw new FileException(8, (("File \"" + e) + "\" exists and Overwrite is set to false."));
            }
            
            try
            {
                this.Inner = _DM._lS(new _iE(_DM._1l(new _Ho(e))));
            }
            catch (System.IO.IOException)
            {
                throw new FileException(3, (("Cannot create file \"" + e) + "\"."));
            }
        }
        
        public override void Write(string s)
        {
            this.Write(_zM._dD().GetBytes(s));
        }
        
        public override void Write(long num)
        {
            // Only one call is made: num is cast to int and handed to WriteByte.
            this.WriteByte(((int)(num)));
        }
        
        public override void Write(char ch)
        {
            this.WriteByte(((int)(ch)));
        }
        
        public override void Write(byte[] data)
        {
            this.Write(data, 0, data.Length);
        }
        
        public override void Write(byte[] data, int offset, int n)
        {
            if (data == null)
            {
                throw new global::System.NullReferenceException();
            }
            
            if (offset < 0 || offset > data.Length || n < 0 || (offset + n) > data.Length || (offset + n) < 0)
            {
                throw new global::System.Exception();
            }
            
            if (n == 0)
            {
                return;
            }
            
            while (n > 0)
            {
                int amount = n;
                if (this.maxFileSize > 0)
                {
                    // Each chunk is capped by the room left in the current file: with a limit of
                    // 100, 90 bytes already written and n of 25, 10 bytes go here, the file rolls
                    // over, and the remaining 15 go into the next file.
                    amount = ((int)(((global::System.Math.Min(((long)(n)), (this.maxFileSize - this.bytesWritten))))));
                }
                this.Inner.Write(data, offset, amount);
                offset = (offset + amount);
                n = (n - amount);
                this.bytesWritten = (this.bytesWritten + amount);
                // Rolling as soon as the limit is reached means a file filled exactly to the limit
                // opens the next file at once, even if no more data follows.
                if (this.maxFileSize > 0 && this.bytesWritten >= this.maxFileSize)
                {
                    this.OpenNextFile(this.fileName);
                }
            }
        }
        
        public override void Flush()
        {
            this.Inner.Flush();
        }
        
        public override void Close()
        {
            this.Inner.Close();
        }
        
        public override void WriteByte(int b)
        {
            // Unlike the block Write, the check comes before the byte, so the next file is opened
            // only when there is a byte to put in it.
            if (this.maxFileSize > 0 && this.bytesWritten >= this.maxFileSize)
            {
                this.OpenNextFile(this.fileName);
            }
            
            try
            {
                this.Inner.WriteByte(b);
            }
            catch (System.IO.IOException)
            {
                // The error names the pattern in fileName, not the numbered file that was being
                // written.
                throw new FileException(3, (("Cannot create file \"" + this.fileName) + "\"."));
            }
            
            this.bytesWritten = (this.bytesWritten + 1);
        }
        
        /// <summary>
        /// Returns one more than the number in the latest numbered name, or 0 if no numbered name
        /// was built.
        /// </summary>
        public int GetFileIndex()
        {
            return this.fileIndex;
        }
    }
}
