/*
 * Keeps high-score lists and recent-score rows for one options string in a binary file,
 * <gameFolder>/<gameName>.dat, which it shares with records for other option strings. The file
 * starts with four Int32 header fields: version, rows of last scores, entries per list and record
 * count. One record per options string follows, holding the string, a list count, each list's date
 * and value pairs, then the last-score grid. The constructor scans for the record that matches its
 * options string and remembers its offset in position. update then overwrites that record in
 * place, or appends a new one and raises the record count; in between, callers change the arrays
 * through the add and clear methods.
 */
using System.IO;

namespace DalbeTro
{
//-----------------------------------------------------------------------------------------------
//   Statistics
//-----------------------------------------------------------------------------------------------
// Dependancies
//
// Files
//  <gameFolder>/<gameName>.dat
//-----------------------------------------------------------------------------------------------

public class statistics
	{
	/// <summary>
	/// Byte offset of the record count: version, numLastScores and numScoresPerList come first as
	/// three 4-byte ints, so 3 × 4 = 12.
	/// </summary>
	private const int numOptionsPosition = 12;
	public string options;
	/// <summary>
	/// Offset of this object's record in the file, or -1 when it has none yet and update must
	/// append.
	/// </summary>
	public long position;
	public int numOptions;
	public int[,] lastScores;
	public listStruct[,] lists;
	private int version;
	/// <summary>
	/// Static, so every instance reads and writes the file named by the most recently constructed
	/// one.
	/// </summary>
	private static string statisticsFileName;

	//-----------------------------------------------------------------------------------------------
  	//constructor
  	//-----------------------------------------------------------------------------------------------
	public statistics(int optionsVersion, string optionsValue,
		int numLastScoresDefault, int numListsDefault, int numScoresPerListDefault)
		{

		//Initialize statistics by reading the statistics file
		statisticsFileName = Path.Combine(common.gameFolder, common.gameName) + ".dat";
		options = optionsValue;
		version = optionsVersion;
		int numLastScores = numLastScoresDefault;
		int numScoresPerList = numScoresPerListDefault;
		numOptions = 0;
		// With no file the scan is skipped and the defaults below are used.
		if (File.Exists(statisticsFileName))
		  {
		  FileStream myStream = new FileStream(statisticsFileName, FileMode.Open, FileAccess.Read);
		  BinaryReader myReader = new BinaryReader(myStream);
		  try
		     {
		     int storedVersion = myReader.ReadInt32();
		     // A file of another version is deleted and the defaults are used, so the next update
		     // creates a new file.
		     if (version != storedVersion)
		         {
		         myReader.Close();
		         myStream.Close();
		         File.Delete(statisticsFileName);
		         }
		     else
		         {
		         numLastScores = myReader.ReadInt32();
		         numScoresPerList = myReader.ReadInt32();
		         numOptions = myReader.ReadInt32();
		         for (int optionNum = 0; optionNum < numOptions; optionNum++)
		            {
		            // The offset is taken before ReadString so that, if this record matches,
		            // position points at its start for update to overwrite.
		            position = myStream.Position;
		            if (optionsValue == myReader.ReadString())
		               {
		               int numLists = myReader.ReadInt32();
		               // Lists take their count from the record and their length from the file
		               // header, not from the constructor arguments.
		               lists = new listStruct[numLists, numScoresPerList];
		               for (int j = 0; j <= lists.GetUpperBound(0); j++)
		                  for (int k = 0; k <= lists.GetUpperBound(1); k++)
		                     {
		                     lists[j, k].date = myReader.ReadInt32();
		                     lists[j, k].value = myReader.ReadInt32();
		                     }
		               lastScores = new int[numLastScores, numLists];
		               for (int j = 0; j <= lastScores.GetUpperBound(0); j++)
		                  for (int k = 0; k <= lastScores.GetUpperBound(1); k++)
		                     lastScores[j, k] = myReader.ReadInt32();
		               myReader.Close();
		               myStream.Close();
		               // Returning here keeps position at the matching record, so update rewrites
		               // it in place.
		               return;
		               }
		            int storedNumLists = myReader.ReadInt32();
		            // Skips a record that does not match: lists hold two ints per entry and last
		            // scores one int per cell, at 4 bytes each. With 10 last-score rows, 2 lists
		            // and 5 entries per list, that is 4 × (10 × 2 + 2 × 2 × 5) = 160 bytes.
		            myStream.Position += 4 * (numLastScores * storedNumLists + 2 * storedNumLists * numScoresPerList);
		            }
		         myReader.Close();
		         myStream.Close();
		         }
		     }
		  catch
		     {
		     // A truncated or corrupt file falls back to defaults and is deleted, as a file of
		     // another version is, so update writes a new file instead of adding to the broken one.
		     myReader.Close();
		     myStream.Close();
		     File.Delete(statisticsFileName);
		     numLastScores = numLastScoresDefault;
		     numScoresPerList = numScoresPerListDefault;
		     numOptions = 0;
		     }
		  }

		//Initialize not found, initialize to default storage size
		position = -1;
		// Reached when the file is absent, of another version, corrupt or has no matching record.
		// Grid sizes use the header's counts when a file was read, else the defaults, and position
		// -1 makes update append.
		lastScores = new int[numLastScores, numListsDefault];
		lists = new listStruct[numListsDefault, numScoresPerList];
		clear();
		}
	//-----------------------------------------------------------------------------------------------
	//Update - Replace the options with the new options. Save everything in the file
	//-----------------------------------------------------------------------------------------------
    public void update()
	//-----------------------------------------------------------------------------------------------
		{
		//Open current statistics file if not open
		FileStream myStream;
		BinaryWriter myWriter;
		if (File.Exists(statisticsFileName))
			{
			// The options string and grid sizes were read from the record at position, so the
			// rewritten bytes fill the same span. Without a record, the new one goes at the end of
			// the file.
			if (position >= 0)
				{
				 myStream = new FileStream(statisticsFileName, FileMode.Open, FileAccess.Write);
				 myStream.Position = position;
				 }
			else
				{
				myStream = new FileStream(statisticsFileName, FileMode.Open, FileAccess.Write);
				myStream.Position = myStream.Length;
				}
			myWriter = new BinaryWriter(myStream);
			}

		//Create statistics file
		else
			{
			// A new file gets its header with the current record count, which is raised to the
			// real value once the record is written.
			myStream = new FileStream(statisticsFileName, FileMode.CreateNew, FileAccess.Write);
			myWriter = new BinaryWriter(myStream);
		   myWriter.Write(version);
		   myWriter.Write(lastScores.GetUpperBound(0) + 1);
		   myWriter.Write(lists.GetUpperBound(1) + 1);
		   myWriter.Write(numOptions);
		   position = -1;
		   }

		//Write the data
		long startPosition = myStream.Position;
		// The layout matches what the constructor reads back: options string, list count, date and
		// value pairs, then last scores.
		myWriter.Write(options);
      myWriter.Write(lists.GetUpperBound(0) + 1);
		for (int j = 0; j <= lists.GetUpperBound(0); j++)
			for (int k = 0; k <= lists.GetUpperBound(1); k++)
				{
				myWriter.Write(lists[j, k].date);
				myWriter.Write(lists[j, k].value);
				}
		for (int j = 0; j <= lastScores.GetUpperBound(0); j++)
			for (int k = 0; k <= lastScores.GetUpperBound(1); k++)
				myWriter.Write(lastScores[j, k]);

      //Update options count
      if (this.position < 0)
         {
         // Only a newly appended record raises the count, whose 4 bytes at offset 12 are rewritten
         // after seeking back.
         numOptions++;
         myStream.Position = numOptionsPosition;
         myWriter.Write(numOptions);
         }

      myWriter.Close();
      myStream.Close();

		//Save position for next time
	   this.position = startPosition;
		}
	//-----------------------------------------------------------------------------------------------
	//Clear - clears all last scores
	//-----------------------------------------------------------------------------------------------
    public void clear()
	//-----------------------------------------------------------------------------------------------
		{
	   // -1 marks an unused last-score cell, and date 0 marks an empty score slot that
	   // addHighScore and addLowScore fill first.
	   for (int j = 0; j <= lastScores.GetUpperBound(0); j++)
	   for (int k = 0; k <= lastScores.GetUpperBound(1); k++)
			lastScores[j, k] = -1;
	   for (int j = 0; j <= lists.GetUpperBound(0); j++)
	   for (int k = 0; k <= lists.GetUpperBound(1); k++)
			{
		   lists[j, k].date = 0;
		   lists[j, k].value = 0;
		   }
		}
	//-----------------------------------------------------------------------------------------------
	//ClearAll - clears everything on in statistics
	//-----------------------------------------------------------------------------------------------
    public void clearAll()
	//-----------------------------------------------------------------------------------------------
		{
		// Removes the records for every options string, not just this one, so the next update
		// writes a fresh file holding this record alone.
		if (File.Exists(statisticsFileName))
			File.Delete(statisticsFileName);
		position = -1;
		numOptions = 0;
		clear();
		}
	//-----------------------------------------------------------------------------------------------
	//AddLastScores - Add a list of scores to last scores
	//-----------------------------------------------------------------------------------------------
    public void addLastScore(int[] values)
    //		int values	 -	Values to add
	//-----------------------------------------------------------------------------------------------
		{
		// Rows move down one, starting at the bottom so that no row is overwritten before it is
		// copied, and the oldest row falls off. values needs at least one entry per list.
		for (int j = lastScores.GetUpperBound(0); j >0; j--)
			for (int k = 0; k <= lastScores.GetUpperBound(1); k++)
				lastScores[j, k] = lastScores[j - 1, k];
		for (int k = 0; k <= lastScores.GetUpperBound(1); k++)
			lastScores[0, k] = values[k];
		
		}
	//-----------------------------------------------------------------------------------------------
	//AddHighScore - Add a high score to score list
	//
	//Returns - true high score
	//-----------------------------------------------------------------------------------------------
    public bool addHighScore(int listNum, int date, int value)
    //		int date	 -	Date to add
    //		int value	 -	Value to add
	//-----------------------------------------------------------------------------------------------
		{
		// Finds the first slot whose value is not higher than the new one, or the first empty
		// slot, so a tie puts the new score above the old one. For example, values 90, 70, 50 and
		// a new 70 give 90, 70 (new), 70, and the 50 is dropped. The result is false only when
		// every slot has a non-zero date and a higher value.
		for (int j = 0; j <= lists.GetUpperBound(1); j++)
			if (value >= lists[listNum, j].value || lists[listNum, j].date == 0)
				{
				for (int k = lists.GetUpperBound(1); k > j; k--)
					{
					lists[listNum, k].date = lists[listNum, k - 1].date;
					lists[listNum, k].value = lists[listNum, k - 1].value;
					}
				lists[listNum, j].date = date;
				lists[listNum, j].value = value;
				return true;
				}  
		return false;
		}
	//-----------------------------------------------------------------------------------------------
	//AddLowScore - Add a low score to score list
	//
	//Returns - true low score
	//-----------------------------------------------------------------------------------------------
    public bool addLowScore(int listNum, int date, int value)
    //		int date	 -	Date to add
    //		int value	 -	Value to add
	//-----------------------------------------------------------------------------------------------
		{
		// Mirror of addHighScore for lists where lower is better: the new score goes before the
		// first value not lower than it, or into the first empty slot, and the last entry drops
		// off.
		for (int j = 0; j <= lists.GetUpperBound(1); j++)
			if (value <= lists[listNum, j].value || lists[listNum, j].date == 0)
				{
				for (int k = lists.GetUpperBound(1); k > j; k--)
					{
					lists[listNum, k].date = lists[listNum, k - 1].date;
					lists[listNum, k].value = lists[listNum, k - 1].value;
					}
				lists[listNum, j].date = date;
				lists[listNum, j].value = value;
				return true;
				}  
		return false;
		}
	//-----------------------------------------------------------------------------------------------
	//ListStruct - List of high scores
	//-----------------------------------------------------------------------------------------------
	public struct listStruct
        {
        public int date;
        public int value;

		//------------------------------------------------------------------------------------------
		//DateString - get a date string from date value
		//
		//Returns - date string
		public string dateString()
        //------------------------------------------------------------------------------------------
            {
            // Digits above the sixth give the year, the fifth and sixth from the right the month,
            // and the last two the day; the third and fourth are not read. For example, 7110004
            // gives year 7, month 11 and day 4, each padded to two digits.
            int year = date / 1000000;
            int month = (date % 1000000) / 10000;
            int day = date % 100;
            return (year.ToString("00") + "/" + month.ToString("00") + "/" + day.ToString("00"));
            }
        }
	}
}
