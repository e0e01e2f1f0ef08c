/*
 * Runs as an installer step and, once the install succeeds, packs files from the install folder
 * and embedded resources into Windows Mobile CAB files and hands them to the device application
 * manager. The AfterInstall handler fixes the shared static state (working directory,
 * tempDirectory, ASDir) that every helper relies on. It then picks the game or word-list bundle,
 * and makeSoftwareCABs or makeDictionariesCABs copies, extracts, runs cabwiz twice, moves the
 * results to ASDir and cleans up. launchWMInstall then starts the application manager on the INI
 * moved there.
 */
using System;
using System.ComponentModel;
using System.Configuration.Install;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

namespace SolleLin
{
    /// <summary>
    /// RunInstaller(true) lets the install tooling find and instantiate this class, so the
    /// constructor's event hookup runs during setup.
    /// </summary>
    [RunInstaller(true)]
    public class ttInstaller : Installer
    {
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Computed once when the type is first used; its Temp subfolder is the staging area for
        /// every CAB build.
        /// </summary>
        private static string localAppDirectory = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),"DalbeTro");
        /// <summary>
        /// Stays null until the AfterInstall handler sets it, so every helper that combines paths
        /// with it must run after that point.
        /// </summary>
        private static string tempDirectory;
        /// <summary>
        /// Set in the AfterInstall handler and read later by both CAB builders and by
        /// launchWMInstall.
        /// </summary>
        private static string ASDir;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }

        public ttInstaller()
        {
            // The CAB work hangs off AfterInstall rather than Install, so it only starts once the
            // base install has finished.
            AfterInstall += new InstallEventHandler(ttInstaller_AfterInstall);
            InitializeComponent();
        }

        private void ttInstaller_AfterInstall(object sender, InstallEventArgs e)
		{
			// If the install context carries no TargetDir, this is null and the next call throws,
			// before any folder is made.
			string currentDir = Context.Parameters["TargetDir"];

			// set default working directory to location of the install process
			// cabwiz hates attempting to run omni-directionally - need to create CAB file in working directory of cabwiz.exe file
			Directory.SetCurrentDirectory(currentDir);
			// Bobble.exe beside the installer marks the game bundle; without it the run is treated
			// as a word-list bundle. This test must agree with the one in launchWMInstall and with
			// the choice of CAB builder.
			// The full path: the sync folder is named the same from the temp folder (deleteFile) and
			// from the application manager's working folder, also where ProgramFiles is empty.
			ASDir = Path.GetFullPath(Path.Combine(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles),"Microsoft ActiveSync"),File.Exists("Bobble.exe") ? "DalbeTro Software" : "DalbeTro Dictionaries"));

			if (!Directory.Exists(localAppDirectory))
			{
				Directory.CreateDirectory(localAppDirectory);
			}

			// This must come before any copyFile, extract or deleteFile call, since they all build
			// paths from tempDirectory.
			tempDirectory = Path.Combine(localAppDirectory,"Temp");
			if (!Directory.Exists(tempDirectory))
			{
				Directory.CreateDirectory(tempDirectory);
			}

			if (!File.Exists("Bobble.exe"))
			{
				makeDictionariesCABs();
			}
			else
			{
				makeSoftwareCABs();
			}
			
			launchWMInstall();
		}

		/// <summary>
		/// Clears any old staged copy first, then copies from the working folder, or from its
		/// parent when the file is absent. For example, ReadMe.rtf missing from TargetDir is taken
		/// from ..\ReadMe.rtf. The first branch can skip overwrite because the staged copy was just
		/// deleted. A file found in neither place makes File.Copy throw out of the handler.
		/// </summary>
		private static void copyFile(string fileName)
		{
			deleteFile(fileName);

			if (!File.Exists(fileName))
			{
				File.Copy(Path.Combine("..",fileName),Path.Combine(tempDirectory,fileName));
			}
			else
			{
				File.Copy(fileName,Path.Combine(tempDirectory,fileName),true);
			}
		}

		private static void moveToASDir(string fileName, string ASDir)
		{
			// ASDir is a full path, so Path.Combine inside deleteFile returns it unchanged and the
			// old copy in ASDir, not in the staging folder, is removed.
			deleteFile(Path.Combine(ASDir,fileName));
			// A file cabwiz did not produce is skipped silently, leaving ASDir without it.
			if (File.Exists(Path.Combine(tempDirectory,fileName)))
			{
				File.Copy(Path.Combine(tempDirectory,fileName),Path.Combine(ASDir,fileName));
				File.Delete(Path.Combine(tempDirectory,fileName));
			}
		}

		/// <summary>
		/// Relative names resolve inside the staging folder. A rooted name is used as is, because
		/// Path.Combine returns a rooted second argument unchanged.
		/// </summary>
		private static void deleteFile(string fileName)
		{
			if (File.Exists(Path.Combine(tempDirectory,fileName)))
			{
				File.Delete(Path.Combine(tempDirectory,fileName));
			}
		}

		/// <summary>
		/// Uses the same rule as deleteFile: relative names are looked up in the staging folder.
		/// </summary>
		private static bool fileExists(string fileName)
		{
			return File.Exists(Path.Combine(tempDirectory,fileName));
		}

		/// <summary>
		/// Stages everything the cabwiz input file lists into the staging folder, because cabwiz
		/// runs with that folder as its working directory. It then builds two CABs, publishes them
		/// with the INI to ASDir, and removes the staging folder.
		/// </summary>
		private static void makeSoftwareCABs()
		{
			// copy files
			copyFile("badResult.wav");
			copyFile("clockTick.wav");
			copyFile("goodResult.wav");
			copyFile("letterClick.wav");
			copyFile("milestone.wav");
			copyFile("startGame.wav");
			copyFile("timeExpired.wav");
			copyFile("victory.wav");
			copyFile("ReadMe.rtf");
			copyFile("Standard7.dct");
			copyFile("DalbeTroBobbage.htm");
			copyFile("DalbeTroBobble.htm");
			copyFile("DalbeTroBobzee.htm");
			copyFile("DalbeTroHangman.htm");
			copyFile("DalbeTroScramble.htm");
			copyFile("Bobbage.exe");
			copyFile("Bobble.exe");
			copyFile("Bobzee.exe");
			copyFile("FreeDict.exe");
			copyFile("Hangman.exe");
			copyFile("Scramble.exe");
			
			// These come from resources embedded in this assembly, not from the install folder.
			extractBinaryFile("Setup.DLL");
			extractTextFile("DalbeTro Bobbage.txt");
			extractTextFile("DalbeTro Bobble.txt");
			extractTextFile("DalbeTro Bobzee.txt");
			extractTextFile("DalbeTro Hangman.txt");
			extractTextFile("DalbeTro Scramble.txt");
			
			extractTextFile("cabwiz.ddf");
			extractBinaryFile("cabwiz.exe");
			extractBinaryFile("makecab.exe");
			extractTextFile("DalbeTro_Software_PocketPC.txt");extractTextFile("DalbeTro Software.INI");

			// Clears CABs from an earlier run so that moveToASDir can only publish output made
			// now.
			deleteFile("DalbeTro_Software_PocketPC.CAB");
			deleteFile("DalbeTro_Software_PocketPC.WM2003.CAB");

			// run cabwiz
			string cabwizExecutable = Path.Combine(tempDirectory,"cabwiz.exe");
			ProcessStartInfo psi = new ProcessStartInfo(cabwizExecutable);
			psi.WorkingDirectory = tempDirectory;
			psi.CreateNoWindow = true;
			// Nothing reads cabwiz's output, so it is not redirected: a full pipe would stall it.
			psi.RedirectStandardError = false;
			psi.RedirectStandardOutput = false;
			psi.UseShellExecute = false;

			// Each run is waited for so its CAB exists before the move. The catch only covers
			// failure to start or wait; a run that starts but produces nothing shows no message.
			psi.Arguments = "DalbeTro_Software_PocketPC.txt /compress";
			try{System.Diagnostics.Process.Start(psi).WaitForExit();}
			catch{MessageBox.Show("Failed to create Windows Mobile CAB file.  Contact DalbeTro for support.");}

			psi.Arguments = "DalbeTro_Software_PocketPC.txt /platform WM2003";
			try{System.Diagnostics.Process.Start(psi).WaitForExit();}
			catch{MessageBox.Show("Failed to create Windows Mobile 2003 CAB file.  Contact DalbeTro for support.");}

			// create ActiveSync directory if it doesn't exist
			if (!Directory.Exists(ASDir))
			{
				Directory.CreateDirectory(ASDir);
			}
			// move generated CAB file to ActiveSync directory
			moveToASDir("DalbeTro Software.INI",ASDir);
			moveToASDir("DalbeTro_Software_PocketPC.CAB",ASDir);
			moveToASDir("DalbeTro_Software_PocketPC.WM2003.CAB",ASDir);

			// cleanup
			deleteFile("badResult.wav");
			deleteFile("clockTick.wav");
			deleteFile("goodResult.wav");
			deleteFile("letterClick.wav");
			deleteFile("milestone.wav");
			deleteFile("startGame.wav");
			deleteFile("timeExpired.wav");
			deleteFile("victory.wav");
			deleteFile("Bobbage.exe");
			deleteFile("Bobble.exe");
			deleteFile("Bobzee.exe");
			deleteFile("FreeDict.exe");
			deleteFile("Hangman.exe");
			deleteFile("Scramble.exe");
			deleteFile("Setup.DLL");
			deleteFile("cabwiz.ddf");
			deleteFile("cabwiz.exe");
			deleteFile("makecab.exe");
			deleteFile("DalbeTro_Software_PocketPC.txt");
			deleteFile("Standard7.dct");
			deleteFile("ReadMe.rtf");
			deleteFile("DalbeTro Bobbage.txt");
			deleteFile("DalbeTro Bobble.txt");
			deleteFile("DalbeTro Bobzee.txt");
			deleteFile("DalbeTro Hangman.txt");
			deleteFile("DalbeTro Scramble.txt");
			deleteFile("DalbeTroBobbage.htm");
			deleteFile("DalbeTroBobble.htm");
			deleteFile("DalbeTroBobzee.htm");
			deleteFile("DalbeTroHangman.htm");
			deleteFile("DalbeTroScramble.htm");
			// Only this builder removes the Temp folder itself. The dictionaries builder deletes
			// its staged files but leaves the folder in place.
			Directory.Delete(tempDirectory,true);
		}

		/// <summary>
		/// Same pipeline as makeSoftwareCABs with the word-list files. It needs no Setup.DLL or
		/// per-game text files.
		/// </summary>
		private static void makeDictionariesCABs()
		{
			// copy files
			copyFile("Easy.dct");
			copyFile("Hard.dct");
			copyFile("Medium.dct");
			copyFile("Standard.dct");
			copyFile("UKEnglish.dct");
			copyFile("WordNet.dct");
			copyFile("words.def");

			extractTextFile("cabwiz.ddf");
			extractBinaryFile("cabwiz.exe");
			extractBinaryFile("makecab.exe");
			extractTextFile("DalbeTro_Dictionaries_PocketPC.txt");
			extractTextFile("DalbeTro Dictionaries.INI");
			
			deleteFile("DalbeTro_Dictionaries_PocketPC.CAB");
			deleteFile("DalbeTro_Dictionaries_PocketPC.WM2003.CAB");
			
			string cabwizExecutable = Path.Combine(tempDirectory,"cabwiz.exe");
			ProcessStartInfo psi = new ProcessStartInfo(cabwizExecutable);
			psi.WorkingDirectory = tempDirectory;
			psi.CreateNoWindow = true;
			// Nothing reads cabwiz's output, so it is not redirected: a full pipe would stall it.
			psi.RedirectStandardError = false;
			psi.RedirectStandardOutput = false;
			psi.UseShellExecute = false;

			// run cabwiz
			psi.Arguments = "DalbeTro_Dictionaries_PocketPC.txt /compress";
			try{System.Diagnostics.Process.Start(psi).WaitForExit();}
			catch{MessageBox.Show("Failed to create Windows Mobile CAB file.  Contact DalbeTro for support.");}

			psi.Arguments = "DalbeTro_Dictionaries_PocketPC.txt /platform WM2003";
			try{System.Diagnostics.Process.Start(psi).WaitForExit();}
			catch{MessageBox.Show("Failed to create Windows Mobile 2003 CAB file.  Contact DalbeTro for support.");}
			
			// create ActiveSync directory if it doesn't exist
			if (!Directory.Exists(ASDir))
			{
				Directory.CreateDirectory(ASDir);
			}
			// move generated CAB file to ActiveSync directory
			moveToASDir("DalbeTro Dictionaries.INI",ASDir);
			moveToASDir("DalbeTro_Dictionaries_PocketPC.CAB",ASDir);
			moveToASDir("DalbeTro_Dictionaries_PocketPC.WM2003.CAB",ASDir);
			
			// cleanup
			deleteFile("Easy.dct");
			deleteFile("Hard.dct");
			deleteFile("Medium.dct");
			deleteFile("Standard.dct");
			deleteFile("UKEnglish.dct");
			deleteFile("WordNet.dct");
			deleteFile("words.def");
			deleteFile("cabwiz.ddf");
			deleteFile("cabwiz.exe");
			deleteFile("makecab.exe");
			deleteFile("DalbeTro_Dictionaries_PocketPC.txt");
		}

		private static void extractTextFile (string sourceFile)
		{
			// The resource name and the staged file name are the same here.
			extractTextFile(sourceFile,sourceFile);
		}
		
		private static void extractTextFile (string sourceFile, string targetFile) {
			Assembly localAssembly = Assembly.GetExecutingAssembly();

			// Resources are looked up as "SolleLin." plus the file name, so an embedded file must
			// use exactly the name passed in.
			Stream textFileStream = localAssembly.GetManifestResourceStream("SolleLin." + sourceFile);
			StreamReader textFileReader = new StreamReader(textFileStream);
			// FileMode.Create overwrites any staged file of the same name.
			FileStream targetFileStream = new FileStream(Path.Combine(tempDirectory,targetFile), FileMode.Create);
			StreamWriter targetWriter = new StreamWriter(targetFileStream);

			int bufferSize = 32000;
			char[] buffer = new char[bufferSize];
			// StreamReader decodes the resource, and StreamWriter writes it back out as UTF-8.
			int charsRead = textFileReader.Read(buffer,0,bufferSize);
			// Copies in chunks of at most 32000 characters until Read returns 0 at the end of the
			// resource.
			while (charsRead > 0)
			{
				targetWriter.Write(buffer,0,charsRead);
				charsRead = textFileReader.Read(buffer,0,bufferSize);
			}
			
			textFileReader.Close();
			// Closing the writer flushes its buffer; the last chunk would otherwise not reach the
			// file.
			targetWriter.Close();
		}
			
		private static void extractBinaryFile (string sourceFile)
		{
			extractBinaryFile(sourceFile,sourceFile);
		}
		
		/// <summary>
		/// Copies bytes unchanged, which executables and the DLL need. The text path would
		/// re-encode them.
		/// </summary>
		private static void extractBinaryFile (string sourceFile, string targetFile) {
			Assembly localAssembly;
			Stream binaryFileStream;
			BinaryReader binaryFileReader;
			FileStream targetFileStream;
			BinaryWriter targetWriter;

			int bufferSize = 32000;
			byte[] buffer = new byte[bufferSize];

			localAssembly = Assembly.GetExecutingAssembly();
			binaryFileStream = localAssembly.GetManifestResourceStream("SolleLin." + sourceFile);
			binaryFileReader = new BinaryReader(binaryFileStream);
			targetFileStream = new FileStream(Path.Combine(tempDirectory,targetFile), FileMode.Create);
			targetWriter = new BinaryWriter(targetFileStream);

			int bytesRead = binaryFileReader.Read(buffer,0,bufferSize);
			while (bytesRead > 0)
			{
				targetWriter.Write(buffer,0,bytesRead);
				bytesRead = binaryFileReader.Read(buffer,0,bufferSize);
			}

			binaryFileReader.Close();
			targetWriter.Close();
		}

		private void launchWMInstall()
		{
			string AppMgrExe;
			ProcessStartInfo psi; 
			Microsoft.Win32.RegistryKey aRegKey;
			
			// The application manager is found through its App Paths entry. When it is not
			// registered, the method returns with no message.
			aRegKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"Software\microsoft\windows\currentversion\app paths\ceappmgr.exe"); 
			if (aRegKey == null)
			{
				return;
			}
			// The null name reads the key's default value. A missing value becomes an empty
			// string, which File.Exists rejects.
			AppMgrExe = Convert.ToString(aRegKey.GetValue(null));
			aRegKey.Close();
			
			if (File.Exists(AppMgrExe))
			{
				psi = new ProcessStartInfo(AppMgrExe); 
				// The INI was moved to ASDir.
				psi.WorkingDirectory = ASDir;
				// The path is quoted because it contains spaces, for example "...\Microsoft
				// ActiveSync\DalbeTro Software\DalbeTro Software.INI". The Bobble.exe test sees
				// the working folder set to TargetDir, so it picks the same INI the builder moved.
				psi.Arguments = "\"" + Path.Combine(ASDir,"DalbeTro " + (File.Exists("Bobble.exe") ? "Software" : "Dictionaries") + ".INI") + "\""; 
				psi.UseShellExecute = false; 
				psi.CreateNoWindow = true;
				// Waits for the application manager to exit. Only a failure to start or wait
				// triggers the message about finishing from the Start menu.
				try{System.Diagnostics.Process.Start(psi).WaitForExit();}
				catch{MessageBox.Show("WARNING - installation was aborted to your Windows Mobile device.  To complete the installation, please run 'Install DalbeTro Software to Windows Mobile device' from the 'Start' menu, and approve access if you receive any security prompts.");}
			}
		}
	}
}
