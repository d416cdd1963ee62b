using System;
using System.Text;
using System.ComponentModel;

namespace callback.TorbeLor
{
	using CbfsInterop;

	/// <summary>
	/// Implements the <see cref="LicenseProvider" /> for the <see cref="NFS" /> class.
	/// </summary>
	internal class NFSExtraValues : LicenseProvider {
		/// <summary>
		/// Gets a license for the instance if one is available.
		/// </summary>
		public override License GetLicense(LicenseContext context, Type type,
		                                   object instance, bool allowExceptions) {
			License lic = null;
			if (context == null) {
				return null;
			}
			// At run time the key comes from the context's saved licence data; in any other mode
			// the key flows the other way, from the instance into the context.
			if (context.UsageMode == LicenseUsageMode.Runtime) {
				String key = null;
				try {
					key = context.GetSavedLicenseKey(type, null);
				}
				catch { }
				if (key != null) {
					lic = new LicenseKeyBlob(Encoding.Default.GetBytes(key + '\0'));
					((callback.TorbeLor.NFS) instance).RuntimeLicense = key;
				}
				if (lic != null) {
					return lic;
				}
			}
			if (lic == null) {
				String key = null;
				key = ((callback.TorbeLor.NFS) instance).RuntimeLicense;
				if (key != null) {
					context.SetSavedLicenseKey(type, key);
				}
			}
			return new LicenseKeyBlob(null);
		}
	}
}
