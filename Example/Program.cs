/*
 * Runs a smart creator over each path given on the command line and prints its progress and one
 * result line per file. With no arguments it prints usage and exits with 1. Each file gets its own
 * creator, which is disposed before the next one starts, and all of them write to one shared log
 * file in the temp folder.
 */
using System;
using System.IO;
using Welvitor.PdfCommon.Net.Enums.Creator;

namespace Welvitor.PdfCreator.Smart.Example
{
    /// <summary>
    /// Creates a PDF beside each file named on the command line.
    /// </summary>
    internal static class Program
    {
        private static int Main(string[] args)
        {
            if (args.Length == 0)
            {
                Console.WriteLine("Usage: mono Welvitor.PdfCreator.Smart.Example.exe FILE [FILE ...]");
                return 1;
            }

            var logFilePath = Path.Combine(Path.GetTempPath(), "WelvitorPdfCreator.log");
            foreach (var fileName in args)
            {
                using (var creator = new WelvitorPdfSmartCreator(logFilePath))
                {
                    creator.ProgressChanged += (sender, e) => Console.WriteLine("{0}: {1} {2} of {3}", fileName, e.StatusText, e.Progress, e.ProgressMax);
                    var result = creator.Create(fileName);
                    // The success format has no {2}, so the error description is passed on but
                    // only printed for other results.
                    Console.WriteLine(result == CreationResult.Success ? "{0}: {1}" : "{0}: {1}, {2}", fileName, result, creator.LastErrorDescription);
                }
            }

            return 0;
        }
    }
}
