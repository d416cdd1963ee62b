// PLACEHOLDER, not part of the product: the licence provider in callback.TorbeLor.cs (FUSEExtraValues) casts to
// the public FUSE class, whose file waits for its core to be joined. This declaration lets that file (and with it
// TorbeLor.CheckLicense) compile meanwhile. Delete this file, and its Compile Include
// line in 002_callback/callback.TorbeLor.csproj, when FUSE.cs comes into the build.
namespace callback.TorbeLor
{
	internal class FUSE
	{
		public string RuntimeLicense { get; set; }
	}
}
