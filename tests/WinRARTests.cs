/*
 * Checks a round trip through the WinRAR class. Compress replaces data.txt with data.rar in the
 * same folder, and UnCompress of that archive brings back data.txt with its original text.
 */
using System;
using System.IO;
using Microsoft.Win32;
using UniversalProject;
using Xunit;

namespace UniversalProject.Tests
{
    public class WinRARTests
    {
        [Fact]
        public void Compress_ThenUnCompress_GivesTheFileBack()
        {
            // Registered as WinRAR's installer would; the tests' MONO_REGISTRY_PATH keeps it in the checkout.
            string stub = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../stubs/WinRAR.exe"));
            // The App Paths entry is written before the WinRAR object is made, so anything it
            // reads from that key at construction or later sees this executable path.
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\App Paths\WinRAR.exe"))
                key.SetValue("", stub);
            string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(folder);
            string file = Path.Combine(folder, "data.txt");
            File.WriteAllText(file, "7E 01 A5");
            WinRAR rar = new WinRAR();

            rar.Compress(file);
            Assert.False(File.Exists(file));
            Assert.True(File.Exists(Path.Combine(folder, "data.rar")));

            rar.UnCompress(Path.Combine(folder, "data.rar"));
            Assert.Equal("7E 01 A5", File.ReadAllText(file));
            Directory.Delete(folder, true);
        }
    }
}
