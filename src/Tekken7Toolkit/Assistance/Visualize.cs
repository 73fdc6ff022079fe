/*
 * Renders a parsed uasset file as text for display. GeneratePseudoForUassetFile turns the header
 * values, the file size fields and the collection table into either C-like pseudo code or a plain
 * listing. InsertCodePrettifier wraps any text in a standalone HTML page that inlines scripts and
 * a stylesheet read from disk. The two methods are independent, and a caller can pass the first
 * one's output to the second. InsertComment and InsertDefine are the formatting helpers that
 * produce C-style comment and #define text.
 */
using System;
using System.Text;
using System.IO;
using mshtml;
using System.Windows.Forms;
using Tekken7Toolkit.IO;

namespace Tekken7Toolkit.Assistance
{
    /// <summary>
    /// Selects the output form of GeneratePseudoForUassetFile; None yields an empty string.
    /// </summary>
    public enum PseudoType
    {
        None,
        CLike,
        Plain,
    }
    public static class VisualizeGenerator
    {
        /// <summary>
        /// Looks up the head files relative to the current working directory and appends each part
        /// only if its file exists, so a missing file just drops that script or style. content goes
        /// into the pre element verbatim, with the prettyprint class and the code id.
        /// </summary>
        public static string InsertCodePrettifier(string content, string css_path)
        {
            var code = new StringBuilder();
            code.AppendLine("<html>");
            code.AppendLine("<head>");
            code.AppendLine("<meta charset=\"UTF-8\">");
            // css_path is inlined only when the web directory exists, even though css_path itself
            // can point anywhere.
            if (Directory.Exists("web"))
            {
                if (File.Exists(Path.Combine("web", "functionality.js")))
                {
                    code.AppendLine("<script>");
                    code.AppendLine(File.ReadAllText(Path.Combine("web", "functionality.js")));
                    code.AppendLine("</script>");
                }
                if (File.Exists(Path.Combine("web", "run_prettify.js")))
                {
                    code.AppendLine("<script>");
                    code.AppendLine(File.ReadAllText(Path.Combine("web", "run_prettify.js")));
                    code.AppendLine("</script>");
                }
                if (File.Exists(css_path))
                {
                    code.AppendLine("<style>");
                    code.AppendLine(File.ReadAllText(css_path));
                    code.AppendLine("</style>");
                }
            }
            code.AppendLine("</head>");
            code.AppendLine("<body>");
            code.AppendLine("<pre class=\"prettyprint\" id=\"code\">");
            code.AppendLine(content);
            code.AppendLine("</pre>");
            code.AppendLine("</body>");
            code.AppendLine("</html>");
            return code.ToString();
        }
        /// <summary>
        /// Reads only values already parsed into uassetFile and never touches the file on disk.
        /// Both branches end with Append, so the result has no trailing newline.
        /// </summary>
        public static string GeneratePseudoForUassetFile(UassetFile uassetFile, PseudoType pseudoType)
        {
            StringBuilder code = new StringBuilder();
            switch (pseudoType)
            {
                case PseudoType.None:
                    break;
                case PseudoType.CLike:
                    code.AppendLine(InsertComment(uassetFile.FileName));
                    code.AppendLine("/*");
                    code.AppendLine("ATTENTION:");
                    code.AppendLine("This is a C-like pseudo code to visualize how the uasset file looks like.");
                    code.AppendLine("This is not a decompiled code from the uasset file but just a visual tool so you can have a better understanding of what's going on inside this file.");
                    code.AppendLine("You can modify some values here and save the file with the modified values.");
                    code.AppendLine("*/");
                    code.AppendLine("");
                    code.AppendLine(InsertComment("Header information"));
                    // InsertDefine adds no 0x prefix, so magic appears as bare hex digits. The
                    // define and its comment share one line because Append comes before
                    // AppendLine. BitConverter.GetBytes follows the host byte order, so on
                    // little-endian machines the AOB lists the lowest byte first.
                    code.Append(InsertDefine("magic", UassetFile.MAGIC.ToString("X2")));
                    code.Append(" ");
                    code.AppendLine(InsertComment("AOB: " + Extensions.GetAOBString(BitConverter.GetBytes(UassetFile.MAGIC)) + "; offset: 0x" + 0x00.ToString("X8")));
                    // Version carries its file offset in Key and its value in Value. The offsets
                    // shown for the other header fields below are fixed literals, not read from
                    // uassetFile.
                    code.Append(InsertDefine("uasset_version", uassetFile.Version.Value.ToString("X2")));
                    code.Append(" ");
                    code.AppendLine(InsertComment("AOB: " + Extensions.GetAOBString(BitConverter.GetBytes(uassetFile.Version.Value)) + "; offset: 0x" + uassetFile.Version.Key.ToString("X8")));
                    code.AppendLine("");
                    code.AppendLine(InsertComment("length is the collection string length + the null terminated byte 0x00 (?)"));
                    code.AppendLine(InsertComment("name is the collection name"));
                    code.AppendLine(InsertComment("unk is not known at the moment"));
                    // Written as literal text to describe the tuple layout of the initializer
                    // below: length, name and unk, in that order.
                    code.AppendLine("#define uassetCollection collection[unsigned int length, string name, unsigned int unk];");
                    code.AppendLine("");
                    // The offset in this comment is part of the literal text and is not computed.
                    code.AppendLine("readonly string packageGroup = \"" + uassetFile.PackageGroup + "\"; " + InsertComment("this is usually set to \"None\". ; offset: 0x20"));
                    code.AppendLine("");
                    // A FileSize1 of 4096 gives 'readonly unsigned int fileSize1 = 0x1000; // file
                    // size in bytes - decimal: 4096 ; offset: 0x00000018'. AppendLine("") then
                    // ends the line.
                    code.Append("readonly unsigned int fileSize1 = 0x" + uassetFile.FileSize1.ToString("X") + "; ");
                    code.Append(InsertComment("file size in bytes - decimal: " + uassetFile.FileSize1 + " ; offset: 0x" + 0x18.ToString("X8")));
                    code.AppendLine("");
                    code.Append("readonly unsigned int fileSize2 = 0x" + uassetFile.FileSize2.ToString("X") + "; ");
                    code.Append(InsertComment("file size in bytes - decimal: " + uassetFile.FileSize2 + " ; offset: 0x" + 0x3D.ToString("X8")));
                    code.AppendLine("");
                    code.Append("readonly unsigned int fileSize3 = 0x" + uassetFile.FileSize3.ToString("X") + "; ");
                    code.Append(InsertComment("file size in bytes - decimal: " + uassetFile.FileSize3 + " ; offset: 0x" + 0x45.ToString("X8")));
                    code.AppendLine("");
                    code.Append("readonly unsigned int fileSize4 = 0x" + uassetFile.FileSize4.ToString("X") + "; ");
                    code.Append(InsertComment("file size in bytes - decimal: " + uassetFile.FileSize4 + " ; offset: 0x" + 0x51.ToString("X8")));
                    code.AppendLine("");
                    code.Append("readonly unsigned int fileSize5 = 0x" + uassetFile.FileSize5.ToString("X") + "; ");
                    code.Append(InsertComment("file size in bytes - decimal: " + uassetFile.FileSize5 + " ; offset: 0x" + 0xA1.ToString("X8")));
                    code.AppendLine("");
                    code.Append("readonly unsigned int fileSize6 = 0x" + uassetFile.FileSize6.ToString("X") + "; ");
                    code.Append(InsertComment("file size in bytes - decimal: " + uassetFile.FileSize6 + " ; offset: 0x" + 0xA5.ToString("X8")));
                    code.AppendLine("");
                    code.Append("readonly unsigned int fileSize7 = 0x" + uassetFile.FileSize7.ToString("X") + "; ");
                    code.Append(InsertComment("file size in bytes - decimal: " + uassetFile.FileSize7 + " ; offset: 0x" + 0xB9.ToString("X8")));
                    code.AppendLine("");
                    code.AppendLine("");
                    code.AppendLine("uassetCollection[] collections = {");
                    // i is zero-based here. A collection with Length 5, Name "Item", Unk 0 and
                    // Offset 0x1A0 prints as '    { 0x05, "Item", 0x00000000 }, // index: 0 ;
                    // offset: 0x000001A0'.
                    for (int i = 0; i < uassetFile.Collections.Length; i++)
                    {
                        var col = uassetFile.Collections[i];
                        code.Append("    { " + string.Format("0x{0:X2}, \"{1}\", 0x{2:X8}", col.Length, col.Name, col.Unk) + " }, ");
                        code.AppendLine(InsertComment("index: " + i + " ; offset: 0x" + col.Offset.ToString("X8")));
                    }
                    code.AppendLine("};");
                    code.AppendLine("");
                    code.Append("UNK_DATA OFFSET = 0x" + uassetFile.UnknownDataOffset.ToString("X8"));
                    break;
                // Plain mode reports FileSize6 as the file size and numbers collections from 1,
                // while CLike numbers them from 0.
                case PseudoType.Plain:
                    code.AppendLine("File name: " + uassetFile.FileName);
                    code.AppendLine("");
                    code.AppendLine("Uasset Version: 0x" + uassetFile.Version.Value.ToString("X8"));
                    code.AppendLine("Package Group: " + uassetFile.PackageGroup);
                    code.AppendLine("Uasset file size: " + uassetFile.FileSize6 + " bytes");
                    code.AppendLine("");
                    code.AppendLine("Collections:");
                    for (int i = 0; i < uassetFile.Collections.Length; i++)
                    {
                        var col = uassetFile.Collections[i];
                        code.AppendLine(string.Format("{0}. Length: 0x{1:X2} Name: \"{2}\" Unk: 0x{3:X8} Offset: 0x{4:X8}", i + 1, col.Length, col.Name, col.Unk, col.Offset));
                    }
                    code.Append("UNK_DATA OFFSET = 0x" + uassetFile.UnknownDataOffset.ToString("X8"));
                    break;
            }
            return code.ToString();
        }

        /// <summary>
        /// Prefixes the text with "// " and adds no newline, so callers decide where lines break.
        /// </summary>
        static string InsertComment(string comment)
        {
            return string.Format("// {0}", comment);
        }
        /// <summary>
        /// Produces "#define name value", with the value inserted as given and no newline.
        /// </summary>
        static string InsertDefine(string varName, string value)
        {
            return string.Format("#define {0} {1}", varName, value);
        }
    }
}
