/*
 * Opens a file for writing and stores the stream in the base class's Stream property; every
 * constructor funnels into the three-argument one.
 */
namespace App.Output {

	internal class FileWriter : WriterBase {

		internal FileWriter(FileOpener e) : this(e.GetPath(), false) {
		}

		internal FileWriter(FileOpener e, bool i) : this(e.GetFullPath(), i) {
		}

		internal FileWriter(string e) : this(e, false) {

		}

		/// <summary>
		/// Defaults to FileShare.None, so no other handle can open the file while this writer holds
		/// it.
		/// </summary>
		internal FileWriter(string e, bool i) : this(e, i, System.IO.FileShare.None) {
		}

		internal FileWriter(string e, bool i, System.IO.FileShare j) {
			try {
				// True i appends to an existing file; false creates the file or truncates it.
				this.Stream = FileOpener.Open(e, i ? System.IO.FileMode.Append : System.IO.FileMode.Create,
						System.IO.FileAccess.Write, j);
			}catch(System.Exception k) {
				// Any failure, whatever its type, surfaces as IOException with the original
				// message and inner exception.
				throw new System.IO.IOException(k.Message, k);
			}
		}
	}
}
