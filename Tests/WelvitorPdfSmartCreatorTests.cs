/*
 * Exercises the smart creator end to end against real files in a temp folder. The tests cover a
 * PDF written beside its source, refusal of a missing file and of a non-path object, progress
 * reports and cancellation from a handler, and options that succeed only while a creation runs.
 * They also check that the native logging path in the registry is put back after a creation.
 * Output names such as letter.pdf cannot collide, because each test uses its own random folder.
 */
using System.Collections.Generic;
using System.IO;
using Microsoft.Win32;
using Welvitor.PdfCommon.Net.Constants;
using Welvitor.PdfCommon.Net.Constants.Creator;
using Welvitor.PdfCommon.Net.Enums;
using Welvitor.PdfCommon.Net.Enums.Creator;
using Xunit;

namespace Welvitor.PdfCreator.Smart.Tests
{
    public class WelvitorPdfSmartCreatorTests
    {
        /// <summary>
        /// xUnit builds a new class instance for every test, so this initializer makes a fresh
        /// folder per test method. Nothing deletes it afterwards.
        /// </summary>
        private readonly string _folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;

        private string WriteFile(string name, string text)
        {
            var path = Path.Combine(_folder, name);
            File.WriteAllText(path, text);
            return path;
        }

        [Fact]
        public void CreateWritesThePdfBesideTheSourceAndRefusesAMissingFile()
        {
            var creator = new WelvitorPdfSmartCreator(Path.Combine(_folder, "creator.log"));

            Assert.Equal(CreationResult.Success, creator.Create(WriteFile("letter.txt", "Dear reader")));
            Assert.StartsWith("%PDF-", File.ReadAllText(Path.Combine(_folder, "letter.pdf")));

            // A missing source gives BadData with the engine-creation message, on the same creator
            // that has just succeeded.
            Assert.Equal(CreationResult.BadData, creator.Create(Path.Combine(_folder, "missing.txt")));
            Assert.Equal("API: CreateEngine() - invalid arguments.", creator.LastErrorDescription);
            // Disposing twice must not throw.
            creator.Dispose();
            creator.Dispose();
        }

        [Fact]
        public void CreateFromADocumentObjectIsRefused()
        {
            using (var creator = new WelvitorPdfSmartCreator(Path.Combine(_folder, "creator.log")))
            {
                // A plain object is not a path, so the result is Fail rather than BadData.
                Assert.Equal(CreationResult.Fail, creator.Create(new object()));
                Assert.Equal("API: CreateEngine() - failed.", creator.LastErrorDescription);
            }
        }

        [Fact]
        public void ProgressIsReportedAndAHandlerCanStopTheCreation()
        {
            var source = WriteFile("long.txt", new string('x', 10000));
            var reported = new List<int>();
            using (var creator = new WelvitorPdfSmartCreator(Path.Combine(_folder, "creator.log")))
            {
                // Integer division truncates each percentage, so the 10000-character source gives
                // 40, 81 and then 100 when Progress reaches ProgressMax.
                creator.ProgressChanged += (sender, e) => reported.Add(e.Progress * 100 / e.ProgressMax);
                Assert.Equal(CreationResult.Success, creator.Create(source));
                Assert.Equal(new[] { 40, 81, 100 }, reported);

                // The first run's PDF is deleted so that the later File.Exists check proves the
                // canceled run wrote nothing.
                File.Delete(Path.Combine(_folder, "long.pdf"));
                // Both handlers now run, and setting StopProgress from a handler turns the result
                // into Canceled.
                creator.ProgressChanged += (sender, e) => e.StopProgress = true;
                Assert.Equal(CreationResult.Canceled, creator.Create(source));
                Assert.False(File.Exists(Path.Combine(_folder, "long.pdf")));
            }
        }

        [Fact]
        public void SettingsAndOptionsReachTheEngineBeforePrint()
        {
            var optionFile = WriteFile("options.ini", "Author=Ann\n");
            using (var creator = new WelvitorPdfSmartCreator(Path.Combine(_folder, "creator.log")))
            {
                // Outside a creation both calls give BadData, while the same calls made from the
                // progress handler below succeed.
                Assert.Equal(EngineState.BadData, creator.SetOption(PrinterOptions.SaveAsType, 1));
                Assert.Equal(EngineState.BadData, creator.PDFCreatorLoadOptionFile(optionFile));

                // These properties reach the engine during creation and appear in the PDF text as
                // numbers.
                creator.SaveAsType = SaveAsType.PdfA;
                creator.OpenPageMode = OpenPageMode.Outline;
                creator.PDFTargetFolderType = PDFTargetFolderType.OriginalFileFolder;
                creator.CreateBookmarks = NativeVariantBoolean.False;
                var states = new List<EngineState>();
                creator.ProgressChanged += (sender, e) =>
                {
                    // The assertion expects exactly three states, so this handler runs once for
                    // this short source.
                    states.Add(creator.SetOption(new NativeConstant<string>("Subject"), "Minutes"));
                    states.Add(creator.PDFCreatorLoadOptionFile(optionFile));
                    // A missing option file still gives BadData while a creation is running.
                    states.Add(creator.PDFCreatorLoadOptionFile(Path.Combine(_folder, "missing.ini")));
                };
                Assert.Equal(CreationResult.Success, creator.Create(WriteFile("minutes.txt", "Minutes")));
                Assert.Equal(new[] { EngineState.Success, EngineState.Success, EngineState.BadData }, states.ToArray());
            }

            var info = File.ReadAllText(Path.Combine(_folder, "minutes.pdf"));
            // The options appear in this order: the four properties, then DetectLinks, which this
            // test never sets, then Subject and Author from the handler's calls.
            Assert.Contains("/SaveAsType (1) /OpenPageMode (1) /PDFTargetFolderType (3) /CreateBookmarks (0) /DetectLinks (-1) /Subject (Minutes) /Author (Ann)", info);
        }

        [Fact]
        public void NativeLoggingPathIsSetAndPutBackAfterACreation()
        {
            // Each read opens the key anew: under Mono, closing one key object for a path drops
            // the values that other open key objects for it hold.
            const string key = "HKEY_CURRENT_USER\\Software\\WELVITOR\\PRO";
            // A known earlier value lets the test check that a creation puts it back.
            Registry.SetValue(key, "PluginLog", "earlier.log");
            using (var creator = new WelvitorPdfSmartCreator(Path.Combine(_folder, "creator.log")))
            {
                Assert.Equal(CreationResult.Success, creator.Create(WriteFile("page.txt", "Page")));
                Assert.Equal("earlier.log", Registry.GetValue(key, "PluginLog", null));

                // EnableNativeLogging returns the previous path and writes the new one, which
                // remains in the registry after the test.
                Assert.Equal("earlier.log", creator.EnableNativeLogging("other.log"));
                Assert.Equal("other.log", Registry.GetValue(key, "PluginLog", null));
            }
        }
    }
}
