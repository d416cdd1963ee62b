/*
 * Reads bytes from one file, or from a numbered run of files as if they were one stream. When the
 * path has a run of '?' after its first character, each opening puts a zero-padded counter in
 * place of the run. ReadByte and Available open the next name once the current file reports
 * nothing available. The sequence ends at the first later file whose opening throws IOException,
 * after which reads return -1. Only a missing or unopenable first file raises FileException.
 */
namespace App.Accessors
{
	using melvidor__l;
	
	
    using System;
    
    
    internal class RollingFileReader : _DM
    {
        
        /// <summary>
        /// The reader for the file currently open; set to null when opening a later file fails,
        /// which ends all reading.
        /// </summary>
        private _DM inner;

        /// <summary>
        /// True while names are numbered; cleared when the sequence ends so no further opening is
        /// tried.
        /// </summary>
        private bool multiFile;
        
        /// <summary>
        /// Next number to put into the name; it starts at 0, so the first numbered file uses index
        /// 0.
        /// </summary>
        private int fileIndex;
        
        /// <summary>
        /// The path pattern as given, with its '?' run intact, kept so each later opening can
        /// rebuild a name from it.
        /// </summary>
        private string fileName = "";
        
        public RollingFileReader(string p)
        {
            this.fileName = p;
            this.OpenNextFile(p);
        }
        
        private void OpenNextFile(string p)
        {
            try
            {
                if (this.inner != null)
                {
                    this.inner.Close();
                }
            }
            catch (System.IO.IOException)
            {
                throw new FileException(304, (("Error closing file \"" + p) + "\"."));
            }
            
            // Only a '?' after the first character turns on numbering; a '?' at position 0 gives
            // IndexOf 0 and the name is used as is.
            if (p.IndexOf(("?"), global::System.StringComparison.Ordinal) > 0)
            {
                this.multiFile = true;
                int zero_index = p.IndexOf(("?"), global::System.StringComparison.Ordinal);
                // Counts the unbroken run of '?' starting at the first one; a '?' that appears
                // after some other character is not part of the run.
                int q_count = 0;
                for (int q_loop = zero_index; q_loop < p.Length; q_loop++)
                {
                    if (p[q_loop] != '?')
                    {
                        break;
                    }

                    q_count = (q_count + 1);
                }

                string zero_fill = this.fileIndex.ToString() ?? "";
                // Left-pads the index with zeros to the run length but never cuts it, so 7 with
                // '???' gives 007 while 1234 with '??' gives 1234.
                while (q_count > zero_fill.Length)
                {
                    zero_fill = "0" + zero_fill;
                }

                // The padded index is joined with the parts of p obtained at zero_index and at
                // zero_index + q_count, and the counter then moves on for the next call.
                p = ((_zM._Wt(p, 0, zero_index) + zero_fill) + _zM._yS(p, (zero_index + q_count)));
                this.fileIndex = (this.fileIndex + 1);
            }
            
            bool file_exists = new _QN(p)._LB();
            // fileIndex is already incremented here when numbering applies, so an index of 1 or
            // less marks the first file, whether plain or numbered.
            if (this.fileIndex <= 1 && !file_exists)
            {
                throw new FileException(4, (("File \"" + p) + "\" does not exist."));
            }
            
            try
            {
                this.inner = _DM._lS(new _pt(_DM._1l(new _uE(p))));
            }
            catch (System.IO.IOException)
            {
                // Past the first file, an open failure marks the end of the sequence: the reader
                // is dropped, numbering stops, and the counter is stepped back so it equals the
                // number of numbered files that were opened.
                if (this.fileIndex > 1)
                {
                    this.inner = null;
                    this.multiFile = false;
                    this.fileIndex = (this.fileIndex - 1);
                }
                else
                {
                    throw new FileException(4, (("Cannot open file \"" + p) + "\" for reading."));
                }
            }
        }
        
        public override int ReadByte()
        {
            // Available itself opens the next file when the current one is exhausted; if the
            // result is still 0, this opens one more before reading.
            if (this.multiFile && this.Available() == 0)
            {
                this.OpenNextFile(this.fileName);
            }
            
            if (this.inner != null)
            {
                return this.inner.ReadByte();
            }
            
            // Reached once the sequence has ended and no file is open.
            return -1;
        }
        
        public override int Read(byte[] b)
        {
            return this.Read(b, 0, b.Length);
        }
        
        /// <summary>
        /// Returns -1 only when the first byte is already at the end; otherwise it returns the
        /// count of bytes stored, which falls below len when the data runs out or an IOException
        /// stops the loop. A bad offset/len range throws before anything is read, and a len of 0
        /// returns 0 without reading.
        /// </summary>
        public override int Read(byte[] obuf, int offset, int len)
        {
            if (obuf == null)
            {
                throw new global::System.NullReferenceException();
            }
            
            if (offset < 0 || offset > obuf.Length || len < 0 || (offset + len) > obuf.Length || (offset + len) < 0)
            {
                throw new global::System.Exception();
            }
            else if (len == 0)
            {
                return 0;
            }
            
            int c = this.ReadByte();
            if (c == -1)
            {
                return -1;
            }
            
            obuf[offset] = ((byte)(c));
            int i = 1;
            try
            {
                for (; i < len; i++)
                {
                    c = this.ReadByte();
                    if (c == -1)
                    {
                        break;
                    }
                    
                    if (obuf != null)
                    {
                        obuf[(offset + i)] = ((byte)(c));
                    }
                }
            }
            catch (System.IO.IOException)
            {
            }

            return i;
        }
        
        /// <summary>
        /// Seeking and CanSeek apply to the open file only, not to a position across the whole
        /// sequence.
        /// </summary>
        public override long Seek(long position)
        {
            return this.inner.Seek(position);
        }
        
        public override int Available()
        {
            if (this.multiFile && this.inner.Available() == 0)
            {
                this.OpenNextFile(this.fileName);
            }
            
            if (this.inner != null)
            {
                return this.inner.Available();
            }

            return 0;
        }
        
        public override void Close()
        {
            if (this.inner != null)
            {
                this.inner.Close();
            }
        }
        
        public override bool CanSeek()
        {
            return this.inner.CanSeek();
        }
        
        /// <summary>
        /// Returns the next index to use, or, after the sequence ends, the number of numbered files
        /// that were opened.
        /// </summary>
        public int GetFileIndex()
        {
            return this.fileIndex;
        }
    }
}
