/*
 * Checks that NVCompress writes DDS files whose FourCC matches the chosen compression, using a
 * small PNG saved to a fresh temp folder.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Text;
using Tekken7Toolkit.External;
using Xunit;

public class NVCompressTests
{
    static string FourCC(string dds)
    {
        // The pixel format's FourCC sits at byte 84 of a DDS file: after the 4-byte magic and 80
        // bytes of header.
        return Encoding.ASCII.GetString(File.ReadAllBytes(dds), 84, 4);
    }

    [Fact]
    public void PngCompressesToDxt1AndDxt5()
    {
        string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
        Directory.CreateDirectory(folder);
        string png = Path.Combine(folder, "texture.png");
        using (var bmp = new Bitmap(8, 8))
        {
            bmp.SetPixel(1, 1, Color.Red);
            bmp.Save(png, ImageFormat.Png);
        }

        NVCompress.GenerateDXT1ForFile(png, Path.Combine(folder, "dxt1.dds"));
        NVCompress.GenerateDXT5ForFile(png, Path.Combine(folder, "dxt5.dds"));

        Assert.Equal("DXT1", FourCC(Path.Combine(folder, "dxt1.dds")));
        Assert.Equal("DXT5", FourCC(Path.Combine(folder, "dxt5.dds")));
    }
}
