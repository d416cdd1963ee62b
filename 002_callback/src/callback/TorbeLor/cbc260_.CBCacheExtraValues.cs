/*
 * Supplies license keys for CBCache. At runtime it reads a saved key from the license context,
 * hands the key to the component, and returns it wrapped with a trailing NUL in the default
 * encoding. If no saved key is found, or outside runtime, it copies the component's own key into
 * the context when there is one and returns a blob built from null.
 */
using System;
using System.Text;
using System.ComponentModel;

namespace callback.TorbeLor {
	internal class CBCacheExtraValues : System.ComponentModel.LicenseProvider {

    public override System.ComponentModel.License GetLicense(System.ComponentModel.LicenseContext context, System.Type type, object instance, bool allowExceptions)
    {
			CbfsInterop.LicenseKeyBlob __License = null;
			if (context == null)
				return null;
			if ((context.UsageMode == LicenseUsageMode.Runtime))
			{
				string key = null;
        // Any exception from reading the saved key is swallowed, leaving the key null so the code
        // falls through to the component's own key.
        try { key = context.GetSavedLicenseKey(type, null);
        } catch (Exception __e) { }
				if (key != null)
				{
					__License = new CbfsInterop.LicenseKeyBlob(System.Text.Encoding.Default.GetBytes(key + '\0'));
    			((CBCache)instance).RuntimeLicense = key;
				}
				if (__License != null) return __License;
			}
			if (__License == null)
			{
				string key = null;
				key = ((CBCache)instance).RuntimeLicense;
				if (key != null)
				{
					context.SetSavedLicenseKey(type, key);
				}
			}
			return new CbfsInterop.LicenseKeyBlob(null);
		}
	}
}
