using System.ComponentModel;
using System.Text;

namespace CbfsInterop
{
    /// <summary>A licence that holds the runtime key bytes a licence provider read (zero-terminated).</summary>
    internal class LicenseKeyBlob : License
    {
        private byte[] key;

        public LicenseKeyBlob(byte[] key)
        {
            this.key = key;
        }

        public override string LicenseKey => key == null ? null : Encoding.Default.GetString(key).TrimEnd('\0');

        public override void Dispose()
        {
            key = null;
        }
    }
}
