/*
 * Converts image files by running the nvcompress executable from a relative bin directory. The two
 * Generate methods pass fixed option sets for BC1 and BC3 output without mipmaps. ExecuteNV blocks
 * until the tool's standard output closes and then echoes that output to the console.
 */
using System;
using System.IO;
using System.Diagnostics;
using Tekken7Toolkit.IO;
using Tekken7Toolkit.Native;

namespace Tekken7Toolkit.External
{
    public static class NVCompress
    {
        static string NVCompressPath
        {
            get
            {
                return Path.Combine("bin", "nvcompress.exe");
            }
        }
        static bool NVCompressExists()
        {
            return File.Exists(NVCompressPath);
        }
        // should be .dds output files
        public static void ExecuteNV(string options, string infile, string outfile)
        {
            // If the executable is missing, the call only logs and returns, so no output file is
            // produced and no error reaches the caller.
            if (!NVCompressExists())
            {
                Console.WriteLine("{0} is missing.", NVCompressPath);
                return;
            }
            var nvProcess = new Process();
            nvProcess.StartInfo.FileName = NVCompressPath;
            // Only the two paths are quoted; options goes in unquoted so it can hold several
            // switches.
            nvProcess.StartInfo.Arguments = string.Format("{0} \"{1}\" \"{2}\"", options, infile, outfile);
            nvProcess.StartInfo.UseShellExecute = false;
            nvProcess.StartInfo.RedirectStandardOutput = true;
            nvProcess.Start();
            var output = nvProcess.StandardOutput.ReadToEnd();
            Console.WriteLine(output);
            nvProcess.Dispose();
        }
        // Process the files using compressing to dxt1
        public static void GenerateDXT1ForFile(string filePath, string outFile)
        {
            ExecuteNV("-color -nomips -clamp -bc1", filePath, outFile);
        }
        public static void GenerateDXT5ForFile(string filePath, string outFile)
        {
            ExecuteNV("-color -nomips -clamp -bc3", filePath, outFile);
        }
    }
}
