/*
 * Tests ttInstaller from start to finish. Each test copies a kit of files into a fresh temporary
 * TargetDir and runs AfterInstall through a nested host, as the example host does. It then checks
 * the ActiveSync folder that the install writes, the file counts in the cabinet headers, and the
 * log of a stub application manager. The constructor and Dispose clear the HKLM app-paths key and
 * the stub's log so that no registration carries over between tests, and these tests need write
 * access to HKLM.
 */
using System;
using System.Collections;
using System.Configuration.Install;
using System.IO;
using System.Linq;
using Microsoft.Win32;
using Xunit;

namespace SolleLin.Tests
{
    public class ttInstallerTests : IDisposable
    {
        /// <summary>
        /// This is the HKLM app-paths entry for ceappmgr.exe. Only the third test creates it, to
        /// point at the stub; every other test runs with it absent.
        /// </summary>
        const string appManagerKey = @"Software\microsoft\windows\currentversion\app paths\ceappmgr.exe";
        /// <summary>
        /// Climbs five folders up from the test assembly's folder to the root that the data, stubs
        /// and game paths below are relative to.
        /// </summary>
        static readonly string root = Path.GetFullPath(Path.Combine(Path.GetDirectoryName(typeof(ttInstallerTests).Assembly.Location), "../../../../.."));
        static readonly string appManager = Path.Combine(root, "stubs/ceappmgr/bin/Debug/net48/ceappmgr.exe");
        /// <summary>
        /// The stub writes its log beside its own executable, so the third test reads it from
        /// there.
        /// </summary>
        static readonly string appManagerLog = Path.Combine(Path.GetDirectoryName(appManager), "ceappmgr.log");
        /// <summary>
        /// xUnit builds a new instance for each test, so each test gets its own unique empty
        /// folder.
        /// </summary>
        readonly string targetDir = Path.Combine(Path.GetTempPath(), "ttInstaller" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Saved so that Dispose can put the working directory back if an install changes it.
        /// </summary>
        readonly string startDir = Directory.GetCurrentDirectory();

        /// <summary>The setup program's part, as the example host does it.</summary>
        class host : ttInstaller
        {
            public void install(string targetDir)
            {
                // Context must be set before OnAfterInstall runs, because the installer reads
                // TargetDir from Context.Parameters.
                Context = new InstallContext();
                Context.Parameters["TargetDir"] = targetDir;
                OnAfterInstall(new Hashtable());
            }
        }

        public ttInstallerTests()
        {
            Directory.CreateDirectory(targetDir);
            // Passing false makes a missing key a no-op rather than an exception.
            Registry.LocalMachine.DeleteSubKeyTree(appManagerKey, false);
            File.Delete(appManagerLog);
        }

        public void Dispose()
        {
            Directory.SetCurrentDirectory(startDir);
            Registry.LocalMachine.DeleteSubKeyTree(appManagerKey, false);
            Directory.Delete(targetDir, true);
        }

        void kit(params string[] files)
        {
            // Copies flat into TargetDir by file name, so two sources with the same name make
            // File.Copy throw.
            foreach (string file in files)
                File.Copy(file, Path.Combine(targetDir, Path.GetFileName(file)));
        }

        void dictionariesKit()
        {
            kit(Directory.GetFiles(Path.Combine(root, "data/dictionaries")).Concat(new[] { Path.Combine(root, "data/words.def") }).ToArray());
        }

        /// <summary>The number of files a cabinet holds (its CFHEADER's cFiles); 0 for a file that is no cabinet.</summary>
        static int cabinetFiles(string cab)
        {
            byte[] header = File.ReadAllBytes(cab);
            // Requires the "MSCF" signature and more than 30 bytes, then reads the little-endian
            // UInt16 at offset 28. For example, a file holding "an old bundle" yields 0.
            return header.Length > 30 && header[0] == 'M' && header[1] == 'S' && header[2] == 'C' && header[3] == 'F' ? BitConverter.ToUInt16(header, 28) : 0;
        }

        string syncFolder(string bundle) { return Path.Combine(targetDir, "Microsoft ActiveSync", "DalbeTro " + bundle); }

        [Fact]
        public void theDictionariesBundleIsTwoCabinetsAndItsINIInTheSyncFolder()
        {
            dictionariesKit();
            new host().install(targetDir);
            string folder = syncFolder("Dictionaries");
            Assert.Equal(7, cabinetFiles(Path.Combine(folder, "DalbeTro_Dictionaries_PocketPC.CAB")));
            Assert.Equal(7, cabinetFiles(Path.Combine(folder, "DalbeTro_Dictionaries_PocketPC.WM2003.CAB")));
            Assert.Contains("Component=DalbeTro Dictionaries", File.ReadAllText(Path.Combine(folder, "DalbeTro Dictionaries.INI")));
            // The dictionaries install must leave this staging folder empty. Directory.GetFiles
            // would throw if the folder were missing.
            string temp = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "DalbeTro", "Temp");
            Assert.Empty(Directory.GetFiles(temp));
        }

        [Fact]
        public void theSoftwareBundleHoldsTheGamesTheirSoundsAndHelp()
        {
            foreach (string game in new[] { "Bobbage/bin/Debug/net48/Bobbage.exe", "Bobzee/bin/Debug/net48/Bobzee.exe", "FreeDict/bin/Debug/net48/FreeDict.exe",
                "Hangman/bin/Debug/net48/Hangman.exe", "Scramble/bin/Debug/net48/Scramble.exe", "stubs/placeholders/Bobble.exe", "stubs/placeholders/DalbeTroBobble.htm",
                "data/ReadMe.rtf", "data/Standard7.dct" })
                kit(Path.Combine(root, game));
            kit(new[] { "badResult", "clockTick", "goodResult", "letterClick", "milestone", "startGame", "timeExpired", "victory" }.Select(s => Path.Combine(root, "data", s + ".wav")).ToArray());
            kit(new[] { "Bobbage", "Bobzee", "Hangman", "Scramble" }.Select(g => Path.Combine(root, "data", "DalbeTro" + g + ".htm")).ToArray());
            new host().install(targetDir);
            string folder = syncFolder("Software");
            Assert.Equal(22, cabinetFiles(Path.Combine(folder, "DalbeTro_Software_PocketPC.CAB")));
            Assert.Equal(22, cabinetFiles(Path.Combine(folder, "DalbeTro_Software_PocketPC.WM2003.CAB")));
            Assert.True(File.Exists(Path.Combine(folder, "DalbeTro Software.INI")));
            // Here the software install must leave no staging folder behind at all.
            Assert.False(Directory.Exists(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "DalbeTro", "Temp")));
        }

        [Fact]
        public void theRegisteredApplicationManagerGetsTheINIAndWithoutOneTheInstallEndsQuietly()
        {
            dictionariesKit();
            new host().install(targetDir);
            // With no app-paths entry, the install finishes without throwing and the stub is never
            // started.
            Assert.False(File.Exists(appManagerLog));

            Registry.LocalMachine.CreateSubKey(appManagerKey).SetValue(null, appManager);
            new host().install(targetDir);
            // The stub logs the component name, a colon, and both cabinet names joined by a comma.
            Assert.Equal("DalbeTro Dictionaries: DalbeTro_Dictionaries_PocketPC.CAB,DalbeTro_Dictionaries_PocketPC.WM2003.CAB", File.ReadAllText(appManagerLog).Trim());
        }

        [Fact]
        public void aSecondInstallReplacesTheBundle()
        {
            dictionariesKit();
            new host().install(targetDir);
            string cab = Path.Combine(syncFolder("Dictionaries"), "DalbeTro_Dictionaries_PocketPC.CAB");
            // Overwrites the cabinet with non-cabinet text, so a count of 7 proves that the second
            // install wrote a new file.
            File.WriteAllText(cab, "an old bundle");
            new host().install(targetDir);
            Assert.Equal(7, cabinetFiles(cab));
        }
    }
}
