/*
 * Checks that SwapFiles writes a copy with both occurrences of Alpha replaced by Bravo, a name of
 * the same length.
 */
using System;
using System.IO;
using System.Text;
using Tekken7Toolkit.Native;
using Xunit;

public class UassetRenamerTests
{
    [Fact]
    public void SwapReplacesTheAssetNameOnlyWhenTheLengthsMatch()
    {
        string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
        Directory.CreateDirectory(folder);
        string file = Path.Combine(folder, "Alpha.uasset");
        File.WriteAllBytes(file, Encoding.ASCII.GetBytes("\u0001/Game/Alpha\0..Alpha\0end"));

        Assert.True(UassetRenamer.SwapFiles(file, Path.Combine(folder, "Bravo.uasset"), Path.Combine(folder, "new.uasset")));
        Assert.Equal("\u0001/Game/Bravo\0..Bravo\0end", Encoding.ASCII.GetString(File.ReadAllBytes(Path.Combine(folder, "new.uasset"))));

        // Charlie is longer than Alpha, so the swap is refused and no output file is written.
        Assert.False(UassetRenamer.SwapFiles(file, Path.Combine(folder, "Charlie.uasset"), Path.Combine(folder, "other.uasset")));
        Assert.False(File.Exists(Path.Combine(folder, "other.uasset")));
    }
}
