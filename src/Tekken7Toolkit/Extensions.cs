/*
 * Helpers for image, WinForms and binary-data work: resizing and recolouring bitmaps, attaching
 * one handler to a control's children, and searching, slicing and decoding byte arrays. Locate
 * returns every offset where a byte pattern occurs, using IsEmptyLocate and IsMatch; PatternAt
 * yields the same offsets lazily while printing progress. ReadUntilTerminationAndGetEndOffset
 * builds on GetBytesFromByteArray to read a zero-terminated run and report where the next data
 * starts. GenerateASCIIStringsFromByteArray walks a buffer once and collects printable runs with
 * their start offsets. The colour methods derive lightness, hue and saturation from RGB.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Drawing;
using System.Drawing.Imaging;
using System.Text;
using Tekken7Toolkit.Types;
using System.Security;
using Tekken7Toolkit.Management;
using System.Windows.Forms;
using System.Text.RegularExpressions;

namespace Tekken7Toolkit
{
    public static class Extensions
    {
        // Minimum ASCII value => "%"
        public const byte ASCII_MIN = 25;
        // Maximum ASCII value => "€"
        public const byte ASCII_MAX = 128;
        /// <summary>
        /// Terminator compared against each data byte; the sbyte and byte values are both promoted
        /// to int, so this matches a zero byte.
        /// </summary>
        public const sbyte NULL_TERMINATED = 0;

        /// <summary>
        /// Resizes a Bitmap to the specified width and height.
        /// </summary>
        /// <param name="bmp">Bmp.</param>
        /// <param name="width">Width.</param>
        /// <param name="height">Height.</param>
        public static Bitmap ResizeBitmap(Bitmap bmp, int width, int height)
        {
            // The caller owns the returned bitmap; the source bitmap is left as it was and is not
            // disposed here.
            Bitmap result = new Bitmap(width, height);
            using (Graphics g = Graphics.FromImage(result))
            {
                // Stretches the whole source into width by height, so the aspect ratio is not
                // kept.
                g.DrawImage(bmp, 0, 0, width, height);
            }

            return result;
        }


        public static bool GenerateFolderPathFromFileName(string fileName)
        {
            // A relative name is resolved against the current directory before its directory part
            // is taken.
            string dirName = Path.GetDirectoryName(Path.GetFullPath(fileName));
            string dirPath = Path.GetFullPath(dirName);

            // Creates any missing parent folders too, and does nothing if the folder already
            // exists; failures throw, so the method only ever returns true.
            Directory.CreateDirectory(dirPath);

            return true;
        }

        /// <summary>
        /// Attaches a click event to each control within a given control.
        /// </summary>
        /// <param name="control">Control.</param>
        /// <param name="e">E.</param>
        public static void AttachClickEventToControlChildren(Control control, EventHandler e)
        {
            // Only direct children get the handler, not their nested controls; calling this twice
            // attaches the handler twice.
            for (int i = 0; i < control.Controls.Count; i++)
            {
                control.Controls[i].Click += e;
            }
        }

        /// <summary>
        /// Attaches an event to each control within a given control based on EventType
        /// </summary>
        /// <param name="control">Control.</param>
        /// <param name="e">E.</param>
        /// <param name="cet"> Specifies which event to attach. </param>
        public static void AttachEventToControlChildren(Control control, EventHandler e, ControlEventType cet)
        {
            for (int i = 0; i < control.Controls.Count; i++)
            {
                // A ControlEventType value with no case here attaches nothing.
                switch (cet)
                {
                    case ControlEventType.Click:
                        control.Controls[i].Click += e;
                        break;
                    case ControlEventType.MouseHover:
                        control.Controls[i].MouseHover += e;
                        break;
                    case ControlEventType.MouseLeave:
                        control.Controls[i].MouseLeave += e;
                        break;
                    case ControlEventType.MouseEnter:
                        control.Controls[i].MouseEnter += e;
                        break;
                }
            }
        }

        /// <summary>
        /// Shared empty result for Locate, so a search with no match allocates nothing; callers
        /// must not write into it.
        /// </summary>
        private static readonly int[] Empty = new int[0];

        private static bool IsEmptyLocate(byte[] array, byte[] candidate)
        {
            // A candidate longer than the array can never match, so it is treated like an empty
            // input.
            return array == null
                || candidate == null
                || array.Length == 0
                || candidate.Length == 0
                || candidate.Length > array.Length;
        }

        private static bool IsMatch(byte[] array, int position, byte[] candidate)
        {
            // Keeps the comparison inside the array when position is near the end.
            if (candidate.Length > (array.Length - position))
                return false;

            for (var i = 0; i < candidate.Length; i++)
                if (array[position + i] != candidate[i])
                    return false;

            return true;
        }

        public static int[] Locate(this byte[] self, byte[] candidate)
        {
            if (IsEmptyLocate(self, candidate))
                return Empty;

            var list = new List<int>();

            // Every start position is tested, so overlapping matches are all reported: searching
            // AA AA in AA AA AA gives offsets 0 and 1.
            for (int i = 0; i < self.Length; i++)
            {
                if (IsMatch(self, i, candidate))
                    list.Add(i);
            }

            return list.Count == 0 ? Empty : list.ToArray();
        }

        public static IEnumerable<uint> PatternAt(byte[] source, byte[] pattern)
        {
            for (uint i = 0; i < source.Length; i++)
            {
                // Prints progress at offsets 0, 255, 510 and so on; the carriage return rewrites
                // the same console line.
                if (i % 255 == 0)
                {
                    Console.Write("\r{0} bytes out of {1} bytes scanned   ", i, source.Length);
                }

                // Near the end Take returns fewer bytes than the pattern holds, so SequenceEqual
                // fails there and no partial match is yielded.
                if (source.Skip((int)i).Take(pattern.Length).SequenceEqual(pattern))
                {
                    Console.WriteLine("");
                    yield return i;
                }
            }
        }
        /// <summary>
        /// Reads the first four bytes as an unsigned integer in the machine's byte order. A result
        /// of 0 comes both from arrays shorter than four bytes and from data starting with four
        /// zero bytes.
        /// </summary>
        public static uint GetMagicNumber(byte[] data)
        {
            if (data.Length < 4)
            {
                return 0;
            }
            return BitConverter.ToUInt32(data, 0);
        }

        public static byte[] GetBytesFromByteArray(byte[] bytes, uint start, uint length)
        {
            byte[] ret = new byte[length];
            // Throws if start plus length runs past the end of bytes.
            Buffer.BlockCopy(bytes, (int)start, ret, 0, (int)length);

            return ret;
        }

        /// <summary>
        /// offset1 is inclusive and offset2 exclusive: offsets 4 and 8 copy bytes 4 to 7.
        /// </summary>
        public static byte[] GetByteRange(byte[] bytes, uint offset1, uint offset2)
        {
            // An offset equal to the array length is allowed, since it marks the end of the last
            // byte.
            if (bytes.Length < offset1 || bytes.Length < offset2)
                return null;

            var bytelength = offset2 - offset1;

            var buffer = new byte[bytelength];
            Array.Copy(bytes, offset1, buffer, 0, bytelength);

            return buffer;
        }

        public static DataPair<byte[], uint> ReadUntilTerminationAndGetEndOffset(byte[] bytes, uint start)
        {
            uint current = start;
            uint length = 0;

            // No bounds check: when no zero byte follows start, the index runs past the end and
            // throws.
            while (bytes[current] != NULL_TERMINATED)
            {
                current++;
                length++;
            }

            // The second value is the offset just past the terminator: for A B 0 at start 0 it
            // returns the two bytes and 3.
            return new DataPair<byte[], uint>(GetBytesFromByteArray(bytes, start, length), current + 1);
        }

        public static string GetAOBString(byte[] bytes)
        {
            // 0xDE 0xAD

            StringBuilder sb = new StringBuilder();

            for (int i = 0; i < bytes.Length; i++)
            {
                // Each byte becomes two uppercase hex digits and a space, so DE AD gives "DE AD "
                // with a trailing space.
                sb.Append(String.Format("{0} ", bytes[i].ToString("X2")));
            }

            return sb.ToString();
        }

        public static bool IsStringHexOnly(string text)
        {
            // Every "0x" is removed, so "0x1F0x2A" passes as "1F2A"; spaces, an uppercase "0X" or
            // an empty string fail the pattern.
            string hexstring = text.Replace("0x", "");

            return Regex.IsMatch(hexstring, @"\A\b[0-9a-fA-F]+\b\Z");
        }

        /// <summary>
        /// Generates ASCII strings from a byte array. Returns data pairs containing the generated ASCII string and the offset of the string start. 
        /// </summary>
        /// <param name="data">Byte arrays to generate ASCII strings from.</param>
        public static DataPair<uint, string>[] GenerateASCIIStringsFromByteArray(byte[] data, StringGenerationMethod sgm)
        {
            Debug.PrefixLog("Extensions.GetASCIIStringsFromByteArray", "Generating a list of strings");
            var ret = new List<DataPair<uint, string>>();

            uint cur = 0;

            while (cur < data.Length)
            {
                // A run starts at a byte strictly between ASCII_MIN and ASCII_MAX, that is 26
                // through 127.
                if (data[cur] > ASCII_MIN && data[cur] < ASCII_MAX)
                {
                    uint k = cur;

                    // Store bytes here
                    List<byte> bytes = new List<byte>();

                    // The run ends at a zero byte, a byte outside that range, or the last index;
                    // the final byte of data is never added, so a run starting there yields an
                    // empty string.
                    while (data[k] != NULL_TERMINATED && data[k] > ASCII_MIN && data[k] < ASCII_MAX && k < data.Length - 1)
                    {
                        bytes.Add(data[k]);
                        k++;
                    }

                    bool shouldStore = false;
                    string ascii = Encoding.ASCII.GetString(bytes.ToArray());

                    // Lengthy drops runs of one character or none; Any and any other value keep
                    // every run, empty ones included.
                    switch (sgm)
                    {
                        case StringGenerationMethod.Any:
                            shouldStore = true;

                            break;
                        case StringGenerationMethod.Lengthy:
                            shouldStore = ascii.Length > 1;

                            break;
                        default:
                            shouldStore = true;

                            break;
                    }

                    // Try to weed out useless letters or one symbol length strings
                    if (shouldStore)
                    {
                        ret.Add(new DataPair<uint, string>(cur, ascii));

                        Console.Write("\rFound {0} possible strings   ", ret.Count);
                    }

                    // Setting cur to the stopping byte and then incrementing skips that byte,
                    // since it cannot start a run: for A B 0 C D 0 this yields (0, "AB") and (3,
                    // "CD").
                    cur = k;
                }
                cur++;
            }
            // Ends the progress line written with carriage returns above.
            Console.WriteLine("");
            return ret.ToArray();
        }
    }

    static class ColorExtensions
    {
        public static Image ColorReplace(
     this Image inputImage,
     int tolerance,
     Color oldColor,
    Color NewColor)
        {
            // Draws the input onto a new bitmap so the input image is never changed and pixels can
            // be read and set one at a time.
            Bitmap image = new System.Drawing.Bitmap(inputImage.Width, inputImage.Height);
            using (Graphics g = Graphics.FromImage(image))
            {
                g.DrawImage(inputImage, 0, 0);
            }

            for (int y = 0; y < image.Height; ++y)
            {
                for (int x = 0; x < image.Width; ++x)
                {
                    // The comparisons are strict, so each channel must lie less than tolerance
                    // away from oldColor; a tolerance of 0 matches no pixel.
                    Color pixel = image.GetPixel(x, y);

                    // Check if pixel is colour
                    if ((pixel.R > (oldColor.R - tolerance) && pixel.R < (oldColor.R + tolerance)) &&
                        (pixel.G > (oldColor.G - tolerance) && pixel.G < (oldColor.G + tolerance)) &&
                        (pixel.B > (oldColor.B - tolerance) && pixel.B < (oldColor.B + tolerance)))
                    {
                        // Get (old colour) - (pixel found colour)
                        int hr = oldColor.R - pixel.R;
                        int hg = oldColor.G - pixel.G;
                        int hb = oldColor.B - pixel.B;
                        // New colour RGB
                        if (pixel.R > oldColor.R)
                            hr = NewColor.R + hr;
                        else
                            hr = NewColor.R - hr;

                        // Both branches give NewColor minus the distance from oldColor: with old R
                        // 100 and new R 200, a pixel R of 110 or 90 gives 190. Clamping keeps
                        // every channel within 0 to 255, which Color.FromArgb requires.
                        if (hr > 255)
                            hr = 255;

                        if (hr < 0)
                            hr = 0;

                        if (pixel.G > oldColor.G)
                            hg = NewColor.G + hg;
                        else
                            hg = NewColor.G - hg;

                        if (hg > 255)
                            hg = 255;

                        if (hg < 0)
                            hg = 0;

                        if (pixel.B > oldColor.B)
                            hb = NewColor.B + hb;
                        else
                            hb = NewColor.B - hb;

                        if (hb > 255)
                            hb = 255;

                        if (hb < 0)
                            hb = 0;

                        // The three-argument FromArgb sets alpha to 255, so replaced pixels lose
                        // any transparency they had.
                        image.SetPixel(x, y, Color.FromArgb(hr, hg, hb));
                    }
                }
            }
            // The caller owns the new bitmap returned here.
            return image;
        }

        public static float GetBrightness(this Color color)
        {
            // returns the average value of the maxmimum and minimum values
            // amongst the three R, G and B parameters
            // divided by 255 to normalize it between 0 and 1

            float nR = (float)color.R / 255;
            // Lightness is the mean of the largest and smallest channel, each scaled to 0..1: pure
            // red (255, 0, 0) gives (1 + 0) / 2 = 0.5.
            float nG = (float)color.G / 255;
            float nB = (float)color.B / 255;
            float max = nR, min = nR;

            if (nG > max)
                max = nG;
            if (nB > max)
                max = nB;

            if (nG < min)
                min = nG;
            if (nB < min)
                min = nB;

            return (max + min) / 2;
        }

        public static float GetHue(this Color color)
        {
            // returns the Hue, or the dominant wavelength
            // of value between 0 and 360 degrees, where red
            // is zero, inhibition with green and blue is
            // represented between 0 and 360, and as it is
            // a circle, it is also designated as 0 for the
            // value 360...

            if (color.R == color.G && color.G == color.B) // Shadow (grayscale)
                return 0;

            // The grayscale case has already returned, so fDelta below is never zero.
            float nR = (float)color.R / 255;
            float nG = (float)color.G / 255;
            float nB = (float)color.B / 255;
            float fDelta = 0;
            float fMax = nR;
            float fMin = nR;

            if (nG > fMax)
                fMax = nG;
            if (nB > fMax)
                fMax = nB;
            if (nG < fMin)
                fMin = nG;
            if (nB < fMin)
                fMin = nB;

            fDelta = fMax - fMin;

            float fHUE = 0;

            // The branches give sixths of the colour wheel: green (0, 255, 0) takes the second
            // branch, 2 * 60 = 120 degrees.
            if (nR == fMax)
                fHUE = (nG - nB) / fDelta;
            else if (nG == fMax)
                fHUE = 2 + ((nB - nR) / fDelta);
            else if (nB == fMax)
                fHUE = 4 + ((nR - nG) / fDelta);

            fHUE *= 60;

            // The red branch can go negative: (255, 0, 128) gives about -0.5 * 60 = -30, wrapped
            // to 330.
            if (fHUE < 0)
                fHUE += 360;

            return fHUE;
        }

        public static float GetSaturation(this Color color)
        {
            // returns the saturation value between 0 and 1

            float fSaturation = 0;
            float nR = (float)color.R / 255;
            float nG = (float)color.G / 255;
            float nB = (float)color.B / 255;
            float fMax = nR, fMin = nR;

            if (nG > fMax)
                fMax = nG;
            if (nB > fMax)
                fMax = nB;
            if (nG < fMin)
                fMin = nG;
            if (nB < fMin)
                fMin = nB;

            // Equal max and min would make the formulas below divide by zero for black, so grays
            // return 0 first.
            if (fMax == fMin) // Shadow (grayscale)
                return fSaturation;

            float nTemp = (fMax + fMin) / 2;

            // Lightness decides the denominator: pure red has max 1 and min 0, lightness 0.5, so
            // saturation is 1 / 1 = 1.
            if (nTemp <= 0.5)
                fSaturation = (fMax - fMin) / (fMax + fMin);
            else
                fSaturation = (fMax - fMin) / (2 - fMax - fMin);
            return fSaturation;
        }
    }
}
