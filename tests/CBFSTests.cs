using callback.TorbeLor;
using Xunit;

namespace callback.Tests;

public class CBFSTests
{
    /// <summary>CBFS's core runs on Windows only: creating the component here reports the core's refusal.</summary>
    [Fact]
    public void CreatingCbfsOnLinuxGivesTheCoreRefusal()
    {
        var ex = Assert.Throws<TorbeLorException>(() => new CBFS());
        Assert.Equal("Fatal error: CBFS is not available on Linux", ex.Message);
        Assert.Equal(-1, ex.Code);
        Assert.Equal("CBFS", ex.Source);
        // The refused core is finalized without a native object or a context handle to release.
        GC.Collect();
        GC.WaitForPendingFinalizers();
    }
}
