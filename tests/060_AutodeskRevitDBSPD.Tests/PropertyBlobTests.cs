/*
 * Checks the internal property-blob accessor, which returns an unmanaged copy of an appearance
 * asset's blob that the caller must free. CopyOut turns that copy into a managed array. The tests
 * cover a small blob, a blob larger than the accessor's first buffer, and assets that yield
 * nothing.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;
using Autodesk.Revit.DB.SPD;
using Autodesk.Revit.DB.Visual;
using Xunit;

public class PropertyBlobTests
{
    private static byte[] CopyOut(Asset asset, out int size)
    {
        IntPtr p = RevitAPIInternalAcess.GetPropertyBlobBuffer(asset, out size);
        // A zero pointer means there is no blob; the last test expects size to be 0 in that case.
        if (p == IntPtr.Zero) return null;
        // FreeHGlobal runs in finally, so the unmanaged buffer is released even if the copy
        // throws.
        try { byte[] b = new byte[size]; Marshal.Copy(p, b, 0, size); return b; }
        finally { Marshal.FreeHGlobal(p); }
    }

    [Fact]
    public void AppearanceBlobIsCopiedOut()
    {
        var asset = new Asset("Tree", AssetType.Appearance) { PropertyBlob = new byte[] { 1, 2, 3, 4, 5 } };
        Assert.Equal(new byte[] { 1, 2, 3, 4, 5 }, CopyOut(asset, out int size));
        Assert.Equal(5, size);
    }

    [Fact]
    public void BlobAboveTheFirstBufferIsCopiedAfterOneRetry()
    {
        // Byte values vary with position, so a truncated or shifted copy after the retry would
        // fail the comparison.
        byte[] big = Enumerable.Range(0, 300000).Select(i => (byte)(i % 251)).ToArray();
        var asset = new Asset("Person", AssetType.Appearance) { PropertyBlob = big };
        Assert.Equal(big, CopyOut(asset, out int size));
        Assert.Equal(300000, size);
    }

    [Fact]
    public void OtherAssetKindOrNoBlobGivesNothing()
    {
        var material = new Asset("Car", AssetType.RenderingMaterial) { PropertyBlob = new byte[] { 9 } };
        Assert.Null(CopyOut(material, out int size1));
        Assert.Equal(0, size1);
        Assert.Null(CopyOut(new Asset("Empty", AssetType.Appearance), out int size2));
        Assert.Equal(0, size2);
    }
}
