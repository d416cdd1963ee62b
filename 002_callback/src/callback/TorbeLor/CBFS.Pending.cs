namespace callback.TorbeLor
{
  // TEMPORARY, delete when CBFS.cs joins the build: HelperFunctions.cs (shared by every part 2
  // component for TorbeLorException) holds CBFSExtraValues, which names CBFS.RuntimeLicense. Until
  // CBFS.cs is built this piece lets that file compile; it is not the component.
  internal partial class CBFS
  {
    public string RuntimeLicense { get; set; }
  }
}
