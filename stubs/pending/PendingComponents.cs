// PLACEHOLDER, not part of the product: the licence providers in HelperFunctions.cs (CBFSExtraValues) and
// callback.TorbeLor.cs (FUSEExtraValues) cast to the public CBFS and FUSE classes, whose files wait for their
// cores to be joined. These two declarations let those files (and with them TorbeLorException and
// TorbeLor.CheckLicense, which CBCache needs) compile meanwhile. Delete this file, and its Compile Include
// line in 002_callback/callback.TorbeLor.csproj, when CBFS.cs and FUSE.cs come into the build.
namespace callback.TorbeLor
{
	internal class CBFS
	{
		public string RuntimeLicense { get; set; }
	}

	internal class FUSE
	{
		public string RuntimeLicense { get; set; }
	}
}
