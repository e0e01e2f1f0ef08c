/*
 * Keeps one auto-save text file, <gameFolder>/<gameName>.sav, behind static read and write
 * streams. It also offers helpers that turn a line into hex text by XOR with a key, and back
 * again. The inputOpen and outputOpen flags are the only record of which stream is live: openRead
 * will not start while writing, and openWrite and openAppend do nothing while reading. A caller
 * must therefore finish one direction with closeRead or closeWrite before starting the other.
 * Reading is openRead, then read until it returns false, then closeRead; writing is openWrite or
 * openAppend, then write or writeNoFlush, then flush or closeWrite. The file name comes from
 * common.gameFolder and common.gameName, which MainRun sets, and common.playSound stays silent
 * while inputOpen is true.
 */
namespace DalbeTro
{
using System;
using System.IO;

//-----------------------------------------------------------------------------------------------
//   Autosave
//-----------------------------------------------------------------------------------------------
//Dependancies
// Files - <gameFolder>/<gameName>.sav
// Classes - StreamReader, StreamWriter
//-----------------------------------------------------------------------------------------------
/// <summary>
/// Encrypted auto-save functions
/// </summary>
internal struct autoSave
	{
	/// <summary>
	/// Null until the first openRead that finds the file, and used only while inputOpen is true.
	/// </summary>
	private static StreamReader input;
	private static StreamWriter output;
	/// <summary>
	/// Set true only after a StreamReader is created and cleared by closeRead, so this flag, not
	/// whether input is non-null, tells whether input may be used.
	/// </summary>
	public static bool inputOpen = false;
	public static bool outputOpen = false;
	//-----------------------------------------------------------------------------------------------
	//CloseRead - close auto save file
	//-----------------------------------------------------------------------------------------------
	public static void closeRead()
	//-----------------------------------------------------------------------------------------------
		{
		// Close runs only on a live reader, but the flag is cleared either way, so calling
		// closeRead twice or before any open does nothing more.
		if(inputOpen)
			input.Close();
		inputOpen = false;
		}

	//-----------------------------------------------------------------------------------------------
	//CloseWrite - close auto save file
	//-----------------------------------------------------------------------------------------------
	public static void closeWrite()
	//-----------------------------------------------------------------------------------------------
		{
		if (outputOpen)
    	output.Close();
		outputOpen = false;
		}

	//-----------------------------------------------------------------------------------------------
	//Decrypt - decrypt a line
	//-----------------------------------------------------------------------------------------------
	public static string decrypt(string encryptedLine, int key)
	//		string encryptedLine	Line to decrypt
	//		int key					Key to decrypt with
	//-----------------------------------------------------------------------------------------------
		{
		string decryptedLine = "";
		// Two hex digits make one character, so the loop steps by 2; an odd-length or non-hex
		// string makes Substring or Parse throw. For example, with key 3 the pair "42" parses to
		// 66, and 66 ^ 3 is 65, giving 'A'.
		for (int i=0; i<encryptedLine.Length; i+=2)
			{
			int theChar = Int32.Parse(encryptedLine.Substring(i, 2), System.Globalization.NumberStyles.HexNumber) ^ key;
			decryptedLine += ((char)theChar).ToString();
			}
		return decryptedLine;
		}
	//-----------------------------------------------------------------------------------------------
	//Delete - Delete the auto save file
	//-----------------------------------------------------------------------------------------------
	public static void delete()
	//-----------------------------------------------------------------------------------------------
		{
		string fileName = Path.Combine(common.gameFolder, common.gameName) + ".sav";
		// Both streams are closed before the delete because an open handle on the file can make
		// File.Delete fail; a missing file is simply left alone.
		if (inputOpen) closeRead();
		if (outputOpen) closeWrite();
		if (File.Exists(fileName))
			File.Delete(fileName);
		}

	//-----------------------------------------------------------------------------------------------
	//Encrypt - encrypt a line
	//-----------------------------------------------------------------------------------------------
	public static string encrypt(string line, int key)
	//		string line	Line to encrypt
	//		int key	Key to encrypt with
	//-----------------------------------------------------------------------------------------------
		{
		string encryptedLine = "";
		for (int i=0; i<line.Length; i++)
        	encryptedLine += (line[i] ^ key).ToString("X2");
		return encryptedLine;
		}
	//-----------------------------------------------------------------------------------------------
	//Flush - flush autosave 
	//-----------------------------------------------------------------------------------------------
	public static void flush()
	//-----------------------------------------------------------------------------------------------
		{
		if (autoSave.outputOpen)
			autoSave.output.Flush();
		}

	//-----------------------------------------------------------------------------------------------
	//OpenAppend - append to the encrypted autosave file
	//-----------------------------------------------------------------------------------------------
	public static void openAppend()
	//-----------------------------------------------------------------------------------------------
		{
		string fileName = Path.Combine(common.gameFolder, common.gameName) + ".sav";
		// Returns without opening while a read is under way, leaving outputOpen false. The true
		// argument makes the writer add to the end of an existing file, or create it.
		if (inputOpen) return;
		output = new StreamWriter(fileName, true);
		outputOpen = true;
		}

	//-----------------------------------------------------------------------------------------------
	//OpenRead - open encrypted the autosave file for read
	//-----------------------------------------------------------------------------------------------
	public static bool openRead()
	//-----------------------------------------------------------------------------------------------
   	{
		string fileName = Path.Combine(common.gameFolder, common.gameName) + ".sav";
		// Refuses while writing. Otherwise any earlier reader is closed so that reading starts
		// again at the top of the file, and false comes back when no save file exists.
		if (outputOpen) return false;
		closeRead();
		if (!File.Exists(fileName)) return false;
		input = new StreamReader(fileName);
		inputOpen = true;
		return true;
		}

	//-----------------------------------------------------------------------------------------------
	//OpenWrite - open encrypted the autosave file for write
	//-----------------------------------------------------------------------------------------------
	public static void openWrite()
	//-----------------------------------------------------------------------------------------------
   	{
		string fileName = Path.Combine(common.gameFolder, common.gameName) + ".sav";
		if (inputOpen) return;
		// The false argument truncates an existing file, so a new save replaces the old one.
		output = new StreamWriter(fileName, false);
		outputOpen = true;
		}

	//-----------------------------------------------------------------------------------------------
	//Read - open encrypted read from autosave file
	//-----------------------------------------------------------------------------------------------
	public static bool read(out string line)
	//-----------------------------------------------------------------------------------------------
		{
		// Returns false with an empty line both when nothing is open and at end of file (Peek
		// gives -1), so a caller's loop ends the same way in either case.
		if (!inputOpen)
			{
			line = "";
			return false;
			}
		else if (input.Peek() >= 0)
			{
			// The line comes back exactly as stored; read does not call decrypt.
			line = autoSave.input.ReadLine();
			return true;
			}
       	else
			{
			line = "";
			return false;
			}
		}

	//-----------------------------------------------------------------------------------------------
	//Write - write line to autosave file
	//-----------------------------------------------------------------------------------------------
	public static void write(string line)
	//		string line	Line to write
	//-----------------------------------------------------------------------------------------------
		{
		if (outputOpen)
			{
			output.WriteLine(line);
			// Flushing after each line puts it on disk at once. writeNoFlush skips this for
			// batches that end with flush or closeWrite.
			output.Flush();
			}
		}

	//-----------------------------------------------------------------------------------------------
	//WriteNoFlush - Write line to autosave file without flushing
	//-----------------------------------------------------------------------------------------------
	public static void writeNoFlush(string line)
	//		string line	Line to write
	//-----------------------------------------------------------------------------------------------
		{
		if (outputOpen)
			output.WriteLine(line);
		}
	}
}
