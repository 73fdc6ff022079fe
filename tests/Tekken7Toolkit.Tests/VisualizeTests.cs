/*
 * Builds a synthetic uasset in a temp file and checks several things: the C-like and plain text
 * that VisualizeGenerator produces from it, the magic check, and the HTML page that
 * InsertCodePrettifier builds from the files in web.
 */
using System;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using Tekken7Toolkit.Assistance;
using Tekken7Toolkit.IO;
using Xunit;

public class VisualizeTests
{
    /// <summary>
    /// Writes the value as 4 bytes in BitConverter's byte order, the same order UassetFile reads.
    /// </summary>
    static void Put(byte[] data, int offset, uint value)
    {
        BitConverter.GetBytes(value).CopyTo(data, offset);
    }

    // A header and a name table of "Mesh" and "Skin01" at 0xC0.
    static string MakeUasset(uint magic)
    {
        var data = new byte[0xE0];
        Put(data, 0x00, magic);
        Put(data, 0x04, 0xFFFFFFF9);
        Put(data, 0x18, 0x1234);
        Encoding.ASCII.GetBytes("None").CopyTo(data, 0x20);
        // The table holds 2 entries starting at 0xC0. The first is length 5 with Mesh at 0xC4, its
        // terminator at 0xC8, and its value at 0xC9. The second starts at 0xCD: length 7, Skin01
        // at 0xD1, terminator at 0xD7, value at 0xD8. The table ends at 0xDC.
        Put(data, 0x29, 2);
        Put(data, 0x2D, 0xC0);
        // The value at 0xA5 equals the data length, 0xE0 = 224.
        Put(data, 0xA5, 0xE0);
        Put(data, 0xC0, 5);
        Encoding.ASCII.GetBytes("Mesh").CopyTo(data, 0xC4);
        Put(data, 0xC9, 0x11223344);
        Put(data, 0xCD, 7);
        Encoding.ASCII.GetBytes("Skin01").CopyTo(data, 0xD1);
        Put(data, 0xD8, 0x55667788);

        string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".uasset");
        File.WriteAllBytes(path, data);
        return path;
    }

    [Fact]
    public void CLikeShowsTheHeaderAndNames()
    {
        var code = VisualizeGenerator.GeneratePseudoForUassetFile(new UassetFile(MakeUasset(0x9E2A83C1)), PseudoType.CLike);

        // The version prints as hex, then its bytes in file order, then the offset that the
        // Version pair keeps as its key.
        Assert.Contains("#define uasset_version FFFFFFF9 // AOB: F9 FF FF FF ; offset: 0x00000004", code);
        Assert.Contains("readonly string packageGroup = \"None\";", code);
        Assert.Contains("readonly unsigned int fileSize1 = 0x1234;", code);
        Assert.Contains("{ 0x05, \"Mesh\", 0x11223344 }, // index: 0 ; offset: 0x000000C0", code);
        Assert.Contains("{ 0x07, \"Skin01\", 0x55667788 }, // index: 1 ; offset: 0x000000CD", code);
        // The output ends with the offset after the last entry, 0xDC.
        Assert.EndsWith("UNK_DATA OFFSET = 0x000000DC", code);
    }

    [Fact]
    public void PlainNumbersTheNamesFromOne()
    {
        var code = VisualizeGenerator.GeneratePseudoForUassetFile(new UassetFile(MakeUasset(0x9E2A83C1)), PseudoType.Plain);

        Assert.Contains("Uasset file size: 224 bytes", code);
        Assert.Contains("1. Length: 0x05 Name: \"Mesh\" Unk: 0x11223344 Offset: 0x000000C0", code);
        Assert.Contains("2. Length: 0x07 Name: \"Skin01\" Unk: 0x55667788 Offset: 0x000000CD", code);
    }

    [Fact]
    public void AnotherMagicIsNoUasset()
    {
        // Any magic other than 0x9E2A83C1 throws before the header is parsed.
        Assert.Throws<InvalidDataException>(() => new UassetFile(MakeUasset(0x12345678)));
    }

    [Fact]
    public void InsertCodePrettifierInlinesWhatIsInWebAndSkipsTheRest()
    {
        // The build puts run_prettify.js and prettify.css in web/; functionality.js is not there.
        var page = VisualizeGenerator.InsertCodePrettifier("int a;", Path.Combine("web", "prettify.css"));

        Assert.Contains("<meta charset=\"UTF-8\">" + Environment.NewLine + "<script>" + Environment.NewLine + File.ReadAllText(Path.Combine("web", "run_prettify.js")), page);
        // A "</script>" inside the inlined script would end it early and show the rest as text.
        Assert.Single(Regex.Matches(page, "</script>"));
        Assert.Contains("<style>" + Environment.NewLine + File.ReadAllText(Path.Combine("web", "prettify.css")), page);
        Assert.Contains("<pre class=\"prettyprint\" id=\"code\">" + Environment.NewLine + "int a;", page);
    }
}
