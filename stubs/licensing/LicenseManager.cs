// STAND-IN for the maker's licence manager, which TorbeLor.CheckLicense (callback/TorbeLor/callback.TorbeLor.cs)
// calls and which is not in the files. It is not the real licensing: it knows no key and refuses every
// validation, and where the real one would show a dialog it writes the message to the standard error
// and answers Cancel, since no one is there to answer. It has only the members CheckLicense calls.
using System;
using System.ComponentModel;

namespace CbfsInterop
{
	internal static class LicenseManager
	{
		public static bool UseCorePackage;

		public static string ProductCode;

		/// <summary>Always refuses: no key passes this stand-in.</summary>
		public static void Validate(int product, object instance, ref int code, ref string props, bool quiet)
		{
			throw new LicenseException(null, instance, "No valid license is installed.");
		}

		/// <summary>Shows the message on the standard error and answers Cancel.</summary>
		public static int ShowMessage(string text, string caption, DialogButtons buttons)
		{
			Console.Error.WriteLine(caption + ": " + text);
			return (int)DialogResult.Cancel;
		}
	}
}
