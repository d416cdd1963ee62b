using System;
using System.Text;
using System.Net.Sockets;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Diagnostics;

namespace callback.TorbeLor
{
	using CbfsInterop;

	/// <summary>
	/// Implements the <see cref="LicenseProvider" /> for the <see cref="FUSE" /> class.
	/// </summary>
	internal class FUSEExtraValues : LicenseProvider {
		/// <summary>
		/// Gets a license for the instance if one is available.
		/// </summary>
		public override License GetLicense(LicenseContext context, Type type,
		                                   object instance, bool allowExceptions) {
			// Null means no licence was found; the Runtime branch replaces it only when a saved
			// key exists.
			License lic = null;
			// Without a context there is nowhere to read or store a key, so no licence is
			// returned.
			if (context == null) {
				return null;
			}
			// At run time the key comes from the context's saved licence data; in any other mode
			// the key flows the other way, from the instance into the context.
			if (context.UsageMode == LicenseUsageMode.Runtime) {
				String key = null;
				try {
					// Any failure while reading the saved key is swallowed and treated as no key.
					key = context.GetSavedLicenseKey(type, null);
				}
				catch { }
				if (key != null) {
					// The key is stored with a trailing NUL byte in the default encoding, so the
					// blob holds one byte more than the key's encoded length.
					lic = new LicenseKeyBlob(Encoding.Default.GetBytes(key + '\0'));
					((callback.TorbeLor.FUSE) instance).RuntimeLicense = key;
				}
				if (lic != null) {
					return lic;
				}
			}
			// Reached when no saved key was found at run time, or in any other usage mode; the
			// instance is assumed to be a FUSE.
			if (lic == null) {
				String key = null;
				key = ((callback.TorbeLor.FUSE) instance).RuntimeLicense;
				if (key != null) {
					// Saves the instance's key into the context so it can be read back later in
					// the Runtime branch.
					context.SetSavedLicenseKey(type, key);
				}
			}
			// A blob with no key data is returned whenever the Runtime branch did not return
			// early.
			return new LicenseKeyBlob(null);
		}
	}

	/// <summary>
	/// The TorbeLor class is used to ensure the TorbeLor component is properly licensed.
	/// </summary>
	[ComVisible(false)]
	[Browsable(false)]
	[EditorBrowsable(EditorBrowsableState.Never)]
	public class TorbeLor
	{
		/// <summary>
		/// Ensures that the component is properly licensed before use.
		/// </summary>
		public static void CheckLicense(string plat)
		{
			int code = 0;
			string props = null;
			try {
				// A null plat throws here; the catch below then handles it like a failed
				// validation.
				LicenseManager.UseCorePackage = plat.Equals("nugetcore");
				LicenseManager.Validate(0, null, ref code, ref props, false);
			}
			catch (Exception) {
				// The numeric code becomes a letter, for example 0 gives 'A' and 2 gives 'C'.
				char codeChar = (char)('A' + code);
				// Only OK opens the page; Cancel or closing the dialog returns without throwing,
				// so the caller continues.
				if ((DialogResult)LicenseManager.ShowMessage(
					System.String.Format("A valid license must be installed before using this product. Click OK below to visit our site and obtain trial keys. [Code {0}: NodeId: {1}]", codeChar, MachineIdentity.GetNodeId()),
					"CBFS Connect 2026 .NET Edition",
					DialogButtons.OKCancel) == DialogResult.OK)
				{
					string props2 = "prod=" + LicenseManager.ProductCode;
					// The platform parameter is added only when plat is non-empty.
					if (!System.String.IsNullOrEmpty(plat))
						props2 += "&a=" + plat;
					props2 += "&code=" + codeChar + "&bld=9749&nodeid=" + MachineIdentity.GetNodeId() + "&sno=" + props;
					string url = "http://licensing.vendor.example/lic/?" + props2;
					// UseShellExecute is required on .NET Core to open a URL in the default
					// browser instead of running it as an executable.
					Process.Start(new ProcessStartInfo(url) { UseShellExecute = true });
				}
			}
		}
	}
}
