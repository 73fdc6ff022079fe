/*
 * Command-line entry point that dispatches on the first argument, compared case-insensitively.
 * With no arguments, it checks for an update and either opens the update form or prints usage.
 * "view" parses a uasset and prints it as an HTML page; "dxt1" and "dxt5" compress an image to
 * DDS; "swap" writes a renamed copy of an asset. An unknown command or a wrong argument count
 * prints usage and exits with 1.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Tekken7Toolkit.Assistance;
using Tekken7Toolkit.External;
using Tekken7Toolkit.Forms;
using Tekken7Toolkit.IO;
using Tekken7Toolkit.Management;
using Tekken7Toolkit.Native;

namespace Tekken7Toolkit
{
    static class Program
    {
        [STAThread]
        static int Main(string[] args)
        {
            string command = args.Length > 0 ? args[0].ToLowerInvariant() : null;
            PseudoType pseudoType = PseudoType.CLike;

            if (command == null)
            {
                Application.EnableVisualStyles();
                if (VersionControl.CheckForUpdate())
                    Application.Run(new UpdateForm());
                else
                    PrintUsage();
                return 0;
            }
            // With two arguments, pseudoType stays CLike. With three, Enum.TryParse must succeed
            // ignoring case, so an unknown style name falls through to usage.
            if (command == "view" && (args.Length == 2 || (args.Length == 3 && Enum.TryParse(args[2], true, out pseudoType))))
            {
                try
                {
                    var uassetFile = new UassetFile(args[1]);
                    Console.WriteLine(VisualizeGenerator.InsertCodePrettifier(VisualizeGenerator.GeneratePseudoForUassetFile(uassetFile, pseudoType), Path.Combine("web", "prettify.css")));
                    return 0;
                }
                catch (Exception ex)
                {
                    // Any failure, such as a file whose magic does not match, prints only its
                    // message and exits with 1.
                    Console.Error.WriteLine(ex.Message);
                    return 1;
                }
            }
            if ((command == "dxt1" || command == "dxt5") && args.Length == 3)
            {
                if (command == "dxt1")
                    NVCompress.GenerateDXT1ForFile(args[1], args[2]);
                else
                    NVCompress.GenerateDXT5ForFile(args[1], args[2]);
                return 0;
            }
            if (command == "swap" && args.Length == 4)
            {
                // The exit code follows whether the swap succeeded.
                bool swapped = UassetRenamer.SwapFiles(args[1], args[2], args[3]);
                Console.WriteLine(swapped ? "Swapped {0} into the place of {1}: {2}" : "Could not swap {0} into the place of {1}.", args[1], args[2], args[3]);
                return swapped ? 0 : 1;
            }

            PrintUsage();
            return 1;
        }

        static void PrintUsage()
        {
            Console.WriteLine("Tekken7Toolkit.exe view FILE.uasset [CLike|Plain|None]");
            Console.WriteLine("Tekken7Toolkit.exe dxt1 IMAGE OUT.dds");
            Console.WriteLine("Tekken7Toolkit.exe dxt5 IMAGE OUT.dds");
            Console.WriteLine("Tekken7Toolkit.exe swap FILE TARGET NEWFILE");
        }
    }
}
