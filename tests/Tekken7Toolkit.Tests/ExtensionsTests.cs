/*
 * xUnit tests for the Extensions helpers and the ContextMenuItems control. Each test builds its
 * input in memory or in a fresh temp folder and checks the result.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Tekken7Toolkit;
using Tekken7Toolkit.Controls;
using Xunit;

public class ExtensionsTests
{
    [Fact]
    public void LocateAndPatternAtFindEveryMatch()
    {
        // Matches may overlap: in {1,1,1}, the pattern {1,1} is found at 0 and at 1.
        Assert.Equal(new[] { 0, 1 }, new byte[] { 1, 1, 1 }.Locate(new byte[] { 1, 1 }));
        Assert.Empty(new byte[] { 1, 2, 3 }.Locate(new byte[] { 3, 4 }));
        // PatternAt reports the same start offsets as uint: {1,2} occurs at 0 and 2.
        Assert.Equal(new uint[] { 0, 2 }, Extensions.PatternAt(new byte[] { 1, 2, 1, 2 }, new byte[] { 1, 2 }));
    }

    [Fact]
    public void IsStringHexOnlyTakesHexWithOrWithout0x()
    {
        Assert.True(Extensions.IsStringHexOnly("0xDEAD"));
        Assert.True(Extensions.IsStringHexOnly("beef"));
        Assert.False(Extensions.IsStringHexOnly("0xBEEG"));
        // A bare 0x prefix with no digits is not hex.
        Assert.False(Extensions.IsStringHexOnly("0x"));
    }

    [Fact]
    public void GenerateASCIIStringsLengthyDropsSingleCharacters()
    {
        var data = new byte[] { (byte)'A', 0, (byte)'B', (byte)'C', 0, 0 };

        var any = Extensions.GenerateASCIIStringsFromByteArray(data, StringGenerationMethod.Any);
        var lengthy = Extensions.GenerateASCIIStringsFromByteArray(data, StringGenerationMethod.Lengthy);

        // Strings split at zero bytes and are keyed by their start offset: "A" at 0, "BC" at 2.
        // The Lengthy method keeps only "BC".
        Assert.Equal(new[] { "A", "BC" }, any.Select(p => p.Value));
        Assert.Equal(new uint[] { 0, 2 }, any.Select(p => p.Key));
        Assert.Equal(new[] { "BC" }, lengthy.Select(p => p.Value));
    }

    [Fact]
    public void GetByteRangePastTheEndIsNull()
    {
        var bytes = new byte[] { 1, 2, 3, 4 };
        // The end index is exclusive, so 1 to 3 gives {2,3}; an end past the array gives null
        // instead of throwing.
        Assert.Equal(new byte[] { 2, 3 }, Extensions.GetByteRange(bytes, 1, 3));
        Assert.Null(Extensions.GetByteRange(bytes, 1, 5));
    }

    [Fact]
    public void ResizeBitmapGivesTheNewSize()
    {
        using (var bmp = new Bitmap(4, 4))
        using (var resized = Extensions.ResizeBitmap(bmp, 2, 3))
        {
            Assert.Equal(new Size(2, 3), resized.Size);
        }
    }

    [Fact]
    public void AttachEventToControlChildrenAttachesOnlyTheChosenEvent()
    {
        var panel = new Panel();
        var button = new Button();
        panel.Controls.Add(button);
        int clicks = 0;

        // A MouseEnter handler must not fire on a click, so the count stays 0 until a Click
        // handler is attached.
        Extensions.AttachEventToControlChildren(panel, (s, e) => clicks++, ControlEventType.MouseEnter);
        button.PerformClick();
        Assert.Equal(0, clicks);

        Extensions.AttachEventToControlChildren(panel, (s, e) => clicks++, ControlEventType.Click);
        button.PerformClick();
        Assert.Equal(1, clicks);
    }

    [Fact]
    public void ContextMenuItemRunsItsHandler()
    {
        var items = new ContextMenuItems();
        bool ran = false;

        items.AddMenuItem("Open", (s, e) => ran = true, Shortcut.CtrlO);
        items.MenuItems[0].PerformClick();

        Assert.True(ran);
        Assert.Equal(Shortcut.CtrlO, items.MenuItems[0].Shortcut);
    }

    [Fact]
    public void GenerateFolderPathFromFileNameMakesTheFolder()
    {
        string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString(), "sub");

        // The file's folder is created, including its missing parent, and the call reports true.
        Assert.True(Extensions.GenerateFolderPathFromFileName(Path.Combine(folder, "file.uasset")));
        Assert.True(Directory.Exists(folder));
    }
}
