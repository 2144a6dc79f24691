/*
 * Drives LogRecordAndSave against a RichTextBox hosted in a real form. The tests cover lines shown
 * with a time stamp, a port name and a direction tag, and the colours of their parts. They also
 * cover the line limit that clears the box, replacement within the last line, and the copying of
 * each shown line to a log file. xUnit creates a new instance for each test, so the constructor
 * builds a fresh form and temporary folder for every test, and Dispose removes both afterwards.
 */
using System;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using UniversalProject;
using Xunit;

// Mono's Windows Forms can fail to open the display when two test classes start it at once.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace UniversalProject.Tests
{
    public class LogRecordAndSaveTests : IDisposable
    {
        const string Stamp = "2026-12-13 10:00:00 000";
        readonly Form form = new Form();
        readonly RichTextBox box = new RichTextBox();
        /// <summary>
        /// The random name under the temp path gives each test instance a folder of its own.
        /// </summary>
        readonly string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());

        public LogRecordAndSaveTests()
        {
            form.Controls.Add(box);
            // CreateControl creates the window handles of the form and its child box before any
            // text or colour is applied.
            form.CreateControl();
            Directory.CreateDirectory(folder);
        }

        public void Dispose()
        {
            form.Dispose();
            Directory.Delete(folder, true);
        }

        // The log file stays open for writing while it is read.
        static string ReadLog(string path)
        {
            using (StreamReader reader = new StreamReader(new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
                return reader.ReadToEnd();
        }

        [Fact]
        public void ShowDetailData_ShowsColouredLinesAndWritesThemToTheFile()
        {
            string path = Path.Combine(folder, "log.txt");
            LogRecordAndSave log = new LogRecordAndSave(box, path, 10);

            log.ShowDetailData(new byte[] { 0x7E, 0xA5 }, "COM1", LogRecordAndSave.Option.Rx, Stamp);
            string line = log.ShowDetailData("text", "COM2", "Xx", Color.Green, Stamp);

            // Expected layout: the bracketed stamp and tag, then the port right-aligned in 20
            // columns, then ": ", then the bytes as spaced upper-case hex with a trailing space.
            string header = "[" + Stamp + " Rx]" + "COM1".PadLeft(20) + ": ";
            string rxLine = header + "7E A5 ";
            Assert.Equal(rxLine, box.Lines[0]);
            Assert.Equal("[" + Stamp + " Xx]" + "COM2".PadLeft(20) + ": text", line);
            // The header is expected in gray and the five characters "7E A5" after it in blue.
            // ToArgb compares only the channel values, because Color equality also weighs whether
            // a colour is a named one.
            box.Select(0, header.Length);
            Assert.Equal(Color.Gray.ToArgb(), box.SelectionColor.ToArgb());
            box.Select(header.Length, 5);
            Assert.Equal(Color.Blue.ToArgb(), box.SelectionColor.ToArgb());
            Assert.Equal(path, log.LogPath);
            // The writes are asynchronous and may land in either order.
            Assert.True(SpinWait.SpinUntil(() =>
            {
                string text = ReadLog(path);
                return text.Contains(rxLine + Environment.NewLine) && text.Contains(line + Environment.NewLine);
            }, 5000));

            // Once CloseLogFile has run, SaveLogToTextFile must add nothing to the file.
            log.CloseLogFile();
            log.SaveLogToTextFile("after close");
            Assert.DoesNotContain("after close", ReadLog(path));
        }

        [Fact]
        public void ShowDetailData_EmptiesTheBoxPastItsLineCount()
        {
            LogRecordAndSave log = new LogRecordAndSave(box, null, 2);
            log.ShowDetailData("1", "", LogRecordAndSave.Option.Tx, Stamp);
            log.ShowDetailData("2", "", LogRecordAndSave.Option.Tx, Stamp);
            log.ShowDetailData("3", "", LogRecordAndSave.Option.Tx, Stamp);
            Assert.Equal(2, box.Lines.Length);
            Assert.EndsWith(": 3", box.Lines[0]);
        }

        [Fact]
        public void ShowReplaceTheLastMatchFunction_ReplacesInTheLastLineOnly()
        {
            LogRecordAndSave log = new LogRecordAndSave(box, null, 10);
            log.ShowDetailData("ok", "", LogRecordAndSave.Option.Te, Stamp);
            // Trace: replacing "ok" with "fine" rewrites the only line. An empty search string
            // then adds "ok ok" as a new last line. The final replacement of "ok" with "done"
            // changes both matches in that new line and leaves ": fine" above it.
            log.ShowReplaceTheLastMatchFunction("ok", "fine");
            log.ShowReplaceTheLastMatchFunction("", "ok ok");
            log.ShowReplaceTheLastMatchFunction("ok", "done");
            Assert.EndsWith(": fine", box.Lines[0]);
            Assert.Equal("done done", box.Lines[1]);
            // The replacements keep the gray of the header's first character.
            box.Select(0, 1);
            Assert.Equal(Color.Gray, box.SelectionColor);
        }

        [Fact]
        public void CreatNewLogFile_ThrowsForAMissingFolderAndSkipsShortPaths()
        {
            // A three-character path is not used as a log file: LogPath stays null, and no file
            // named abc appears in the working directory.
            LogRecordAndSave log = new LogRecordAndSave(box, "abc", 10);
            Assert.Null(log.LogPath);
            Assert.False(File.Exists("abc"));
            // Assert.Throws matches the exact type, so a missing parent folder must raise
            // System.Exception itself, not a subtype.
            Assert.Throws<Exception>(() => log.CreatNewLogFile(Path.Combine(folder, "none", "log.txt")));
        }
    }
}
