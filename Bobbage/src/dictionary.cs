/*
 * Holds a word list of up to 16 lowercase letters per word in packed form and drives the modal
 * window that edits it. The first two letters of a word select one of 26 x 26 slots in dictIndex.
 * That slot holds the dictArray position of a block: a count of 32-bit ints, then that prefix's
 * entries, each storing the remaining letters five bits apiece in one to three ints. addWord,
 * removeWord and reduceWordSize keep the blocks packed end to end by shifting the tail of
 * dictArray and then lowering or raising every dictIndex value past the change. check, the
 * length-count and indexed-lookup methods and the editor's tree only read the store.
 * readBinaryDictionary and writeBinaryDictionary move dictIndex and dictArray[0..dictMax] to and
 * from .dct files, and readTextFile and writeTextFile import and export one word per line. The
 * editor handlers all assume openEditor has created myDictionaryEditor.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;


namespace DalbeTro
{
	/// <summary>
	/// Every member is static, so the struct serves only as a holder for one shared dictionary and
	/// its editor; instances carry no state.
	/// </summary>
	struct dictionary
	{
		#region Constants

		// dictionary words are packed five bits per letter into 32-bit words
		static readonly int[] wordMasks = new int[]{0, 0, 0, 
			0x3e000000, 0x3ff00000, 0x3fff8000, 0x3ffffc00, 0x3fffffe0, 0x3fffffff};

		// the index of a given word in the dictionary points to a (32-bit) word
		// that contains the number of (32-bit) words for all the words starting
		// with the same two letters
		// used in the words array are words 1 through number of words
		// the high bit of the words is 0 for one (full) word, 1 for two (partial) words,
		// and - is reserved - for three (partial) words, so words can be 1..3 32-bit words long
		const Int32 extraWordMask = unchecked((Int32)0x80000000);
		/// <summary>
		/// Clears only the continuation flag and keeps the six letter fields of an int. The flag is
		/// the sign bit, which is why decodeWord and dictArrayWords test for it with &gt;= 0.
		/// </summary>
		const Int32 notExtraWordMask = ~extraWordMask;

		/// <summary>
		/// Five-bit field mask. Letter codes run from 1 to 26 and 0 marks the end of a word, so a
		/// zero field after shifting stops decoding.
		/// </summary>
		const int chMask = 31;
		/// <summary>
		/// Shift of the first packed letter, which is the word's third letter overall. Each later
		/// letter sits five bits lower, down to shift 0 for the sixth, which leaves bit 31 free for
		/// the continuation flag.
		/// </summary>
		const int ch3Shift = 25;
		const int ch4Shift = 20;
		const int ch5Shift = 15;
		const int ch6Shift = 10;
		const int ch7Shift = 5;
		/// <summary>
		/// 96, so 'a' codes as 1 and 'z' as 26; for example 't' - ascBase = 20.
		/// </summary>
		const int ascBase = 'a' - 1;
		/// <summary>
		/// Size in ints of a fresh dictArray, the step by which addWord grows it, and the spare
		/// room readBinaryDictionary leaves past the loaded data.
		/// </summary>
		const int dictAllocUnit = 25000;
		#endregion
		#region Variables

		// dictIndex is a two dimensional array of 26 x 26 indexes, each index
		// pointing to a list of all the words starting with the corresponding
		// two letter prefix
		static int[,] dictIndex = new int[26, 26];
		public static ttButton addButton;
		/// <summary>
		/// Set by edits and by switching dictionaries. openEditor clears it before showing the
		/// editor and afterwards uses it to decide whether to warn that a running game is
		/// unaffected.
		/// </summary>
		static bool changed;

		public static ttButton defineButton;

		/// <summary>
		/// Packed storage for all blocks. Only positions 0 through dictMax hold data; the rest is
		/// growth room.
		/// </summary>
		public static int[] dictArray;
		/// <summary>
		/// Longest word readTextFile imports and reduceWordSize keeps; it is saved in the .dct
		/// header and read back from it.
		/// </summary>
		public static int dictMaxWordSize = 16;
		/// <summary>
		/// Index of the last used int in dictArray. -1 means nothing is stored, which initialize
		/// treats as a failed load and update as nothing to save.
		/// </summary>
		static int dictMax;
		/// <summary>
		/// Full path of the loaded .dct file, or dictionaryFileUnnamed. Save writes to it directly;
		/// Save As replaces it.
		/// </summary>
		public static string dictionaryFileName;
		/// <summary>
		/// Result of loading words.def in initialize. When false, the define button is greyed and
		/// define_Click only shows a message.
		/// </summary>
		public static bool definitionsFilePresent = false;
		static string dictionaryFileUnnamed = "<unnamed>";

		public static string justBobDictionaryFileName;
		/// <summary>
		/// Folder searched after the game folder for .dct files, and the place where words.def and
		/// Save As files go. It equals gameFolder unless a PDA registry entry points at a folder
		/// that holds .dct files.
		/// </summary>
		public static string dictionariesFolder = "";

		/// <summary>
		/// Created by openEditor. Every editor handler and helper, such as clearStatus,
		/// dereferences it.
		/// </summary>
		static dictionaryEditor myDictionaryEditor;

		/// <summary>
		/// Count of words, not of ints. It is stored in the file header and adjusted by each add
		/// and remove.
		/// </summary>
		public static int numberOfWords;
		public static int maxWordSize = 16;
		public static int minWordSize = 3;

		/// <summary>
		/// Marks unsaved changes. update prompts to save only while it is set; Save, Save As and
		/// update clear it.
		/// </summary>
		public static bool modified = false;
		/// <summary>
		/// Set while wordListAfterSelect copies a tree word into the text box, so the
		/// newWordChanged call this triggers neither clears the status nor scrolls.
		/// </summary>
		static bool ignoreNewWord = false;

		public static ttButton removeButton;

		// last word appended at the end of the dictionary array
		static bool lastWordAtEnd = false;
		/// <summary>
		/// Prefix indexes of the last word placed at the very end of dictArray. addWord's append
		/// path needs the new word to share this prefix.
		/// </summary>
		static int lasti;
		static int lastj;
		/// <summary>
		/// Text of that last word. A new word with the same prefix that compares greater can go
		/// straight after it.
		/// </summary>
		static myString lastWord = new myString(256);

		/// <summary>
		/// One encoding buffer reused by every call to check.
		/// </summary>
		static dictWordClass chkDictWord = new dictWordClass();

		#endregion

		#region Method called when dictionary class activated to force game window to top

		/// <summary>
		/// Hides the game's main window while this window is active. openEditor and menuExit_Click
		/// make it visible again.
		/// </summary>
		public static void activated()
		{
			common.gameMainWindow.Visible = false;
		}
		#endregion

		#region Method addWord called to add word to the dictionary

		/// <summary>
		/// Stores word in packed form and returns false only when it is already present. A new
		/// prefix gets a fresh block appended after dictMax. A word greater than the last one
		/// appended to the block at the array's end is appended directly. Otherwise the block is
		/// scanned for the insert point and the rest of dictArray shifts up. The word needs two
		/// lowercase letters a to z first, because they index dictIndex directly.
		/// </summary>
		public static bool addWord(myString word)
		{
			int[] newDictArray;
			int i, j, k;
			int index;
			int newIndex;
			dictWordClass dictWord = new dictWordClass();

			// expand dictionary if necessary
			if (dictArray.Length - dictMax < 10)
			{
				// The array grows by dictAllocUnit once dictArray.Length - dictMax drops below 10.
				// One insert needs at most four ints: a count slot plus a three-int entry.
				newDictArray = new int[dictArray.Length + dictAllocUnit];
				// BlockCopy counts bytes, hence Length * 4. The whole old array is copied,
				// including unused room past dictMax.
				Buffer.BlockCopy(dictArray, 0, newDictArray, 0, dictArray.Length*4);
				dictArray = newDictArray;
			}

			// Sets i and j to the first two letters as 0-25 and packs the rest into dictWord.
			// Example: 'dog' gives i = 3, j = 14 and the single int 15 << 25 = 0x1E000000.
			encodeWord(word, out i, out j, dictWord);

			// first word for prefix...
			if (dictIndex[i, j] == -1)
			{
				// The new block starts right after the current last int, so blocks sit in the
				// order their prefixes first appeared, not alphabetically. Example on an empty
				// dictionary (dictMax -1): 'dog' gives dictIndex[3, 14] = 0, dictArray[0] = 1,
				// dictArray[1] = 0x1E000000 and dictMax = 1.
				dictIndex[i, j] = ++dictMax;
				dictArray[dictMax] = dictWord.length;

				for (index = 0; index < dictWord.length; index++)
					dictArray[++dictMax] = dictWord[index];

				numberOfWords++;
				// The block just made is last in dictArray, so the next word with this prefix may
				// take the append path below.
				lastWordAtEnd = true;
				lasti = i;
				lastj = j;
				lastWord.copy(word);
			}
			// last word for prefix...
			else if (lastWordAtEnd && lasti == i && lastj == j && word > lastWord)
			{
				// No duplicate check or shift is needed here. The block ends at dictMax and the
				// word sorts after its largest entry, so the entry goes at dictMax + 1 and only
				// the count grows.
				dictArray[dictIndex[i, j]] += dictWord.length;
				for (index = 0; index < dictWord.length; index++)
					dictArray[++dictMax] = dictWord[index];

				numberOfWords++;
				lastWord.copy(word);
			}
			else
			{
				// find word to be inserted before (newIndex)
				// return if word is already in dictionary
				index = dictIndex[i, j];
				// insertedWords is the block's count of ints, not of words. oldEnd is the first
				// position past the block and serves as the insert point when no entry is larger.
				int insertedWords = dictArray[index];
				int oldEnd = index + insertedWords + 1;
				newIndex = oldEnd;
				// Steps one entry at a time, each one to three ints as dictArrayWords reads from
				// the continuation flags. It stops at the first entry the new word sorts before.
				for (k = 1; k <= insertedWords; k += dictArrayWords(index + k))
				{
					// don't add the word if it's already there... return false...
					if (dictWord.equal(index + k))
						return false;
					if (dictWord.lessThan(index + k))
					{
						newIndex = index + k;
						break;
					}
				}

				// When the insert point is not past the last used int, every int from newIndex to
				// dictMax moves up by the entry's length. That also moves later blocks, and the
				// block is no longer known to be last.
				if (newIndex <= dictMax)
				{
					Buffer.BlockCopy(dictArray,  4 * newIndex, dictArray, 4 * (newIndex + dictWord.length), 
						4 * (1 + dictMax - newIndex));
					lastWordAtEnd = false;
				}
				else
				{
					// Nothing follows, so the word is now the largest entry of the block at the
					// end of dictArray. Later, greater words of this prefix can take the append
					// path.
					lastWordAtEnd = true;
					lasti = i;
					lastj = j;
					lastWord.copy(word);
				}
				for (k = 0; k < dictWord.length; k++)
					dictArray[newIndex + k] = dictWord[k];

				// The count slot sits before newIndex, so the shift did not move it; it grows by
				// the entry's size in ints.
				dictArray[index] += dictWord.length;
				dictMax += dictWord.length;
				numberOfWords++;

				// if the word was inserted in the middle of the dictionary
				// the indexes to prefixes must be adjusted
				if (dictMax > dictIndex[i, j] + dictArray[index])
				{
					// i and j are reused as loop variables here; the test above still read the
					// block's own start. Only blocks starting after this one moved. Example: with
					// blocks at 0 (count 2) and 3, inserting a one-int entry at 3 moves the second
					// block to 4.
					for (i = 0; i < 26; i++)
						for (j = 0; j < 26; j++)
							if (dictIndex[i, j] > index)
								dictIndex[i, j] += dictWord.length;
				}
			}

			// modified triggers the save prompt, changed triggers the in-game notice, and
			// countWordsByLength forces a recount of lengths.
			modified = true;
			changed = true;
			countWordsByLength = true;
			return true;
		}

		#endregion
		#region Method check called to determine if word is in dictionary, or word is start of other words

		/// <summary>
		/// Reports whether word is stored and, through startsWords, whether a longer entry begins
		/// with it. A nonzero startsIndex resumes the scan at that dictArray position inside the
		/// word's block. On return it holds the position of the first longer entry found, or 0, so
		/// a caller extending a word letter by letter can pass it back. The word needs two
		/// lowercase letters a to z for the lookup.
		/// </summary>
		public static bool check(myString word, out bool startsWords, ref int startsIndex)
		{
			int index;
			int i, j;
			int endIndex;
			bool found = false;
			startsWords = false;

			encodeWord(word, out i, out j, chkDictWord);

			// if there are any words starting with these two letters...
			if (dictIndex[i, j] != -1)
			{
				index = dictIndex[i, j];
				// j is reused: it briefly holds the block's int count and is then overwritten with
				// the scan start below.
				j = dictArray[index];
				// A two-letter word encodes as the single int 0. That sorts before every other
				// entry, so it can only be the first entry. Longer words start with these two
				// letters unless that word is all the block holds.
				if (word.length == 2)
				{
					startsWords = dictArray[index] != 1 || dictArray[index + 1] != 0;
					startsIndex = 0;
					return dictArray[index + 1] == 0;
				}

				// A resumed position is meaningful only for a word in the same block whose earlier
				// letters match the call that returned it.
				if (startsIndex != 0)
					j = startsIndex;
				else
					j = index + 1;
				// endIndex is the block's last int, so the scan never leaves this prefix's block.
				endIndex = index + dictArray[index];

				for (i = j; i <= endIndex; i += dictArrayWords(i))
				{
					// An exact match sets found but keeps scanning, because the entries right
					// after it may be longer words that start with it.
					if (chkDictWord.equal(i))
					{
						found = true;
						continue;
					}
					// Reaching an entry that begins with the word ends the scan. Its position is
					// handed back so a later call can start there.
					if (chkDictWord.starts(word.length, i))
					{
						startsWords = true;
						startsIndex = i;
						return found;
					}
					// Once the word sorts before an entry, later entries are larger still and
					// cannot match or extend it.
					if (chkDictWord.lessThan(i))
					{
						startsIndex = 0;
						return found;
					}
				}
			}

			// Reached for an unused prefix, or when the block ends without a longer entry. found
			// may still be true from an exact match at the block's end.
			startsIndex = 0;
			return found;
		}
		#endregion
		#region Methods clearDictionary and clearStatus

		/// <summary>
		/// Leaves an empty dictionary: every prefix unused, a fresh array of dictAllocUnit ints, no
		/// words and the length counts marked stale. readBinaryDictionary and initialize rely on
		/// dictMax being -1 afterwards to detect that nothing loaded.
		/// </summary>
		static void clearDictionary()
		{
			for (int i = 0; i < 26; i++)
				for (int j = 0; j < 26; j++)
					dictIndex[i, j] = -1;

			dictArray = new int[dictAllocUnit];
			numberOfWords = 0;
			dictMax = -1;	// indicating no words
			countWordsByLength = true;
			// The append fast path of addWord refers to the last block of the old words.
			lastWordAtEnd = false;
		}

		/// <summary>
		/// Empties the two status labels, writing Text only when a label is not already empty. It
		/// needs the editor to exist.
		/// </summary>
		static void clearStatus()
		{
			if (myDictionaryEditor.statusWord.Text.Length != 0)
				myDictionaryEditor.statusWord.Text = "";
			if (myDictionaryEditor.statusAction.Text.Length != 0)
				myDictionaryEditor.statusAction.Text = "";
		}
		#endregion
		#region Method decodeWord

		/// <summary>
		/// Rebuilds into word the entry that starts at dictArray[k] for prefix (i, j). It returns
		/// the entry's size in ints (1 to 3) so callers can step to the next entry. Letters come
		/// out five bits at a time from the top field down; a zero field ends the word, and a clear
		/// sign bit means no further int follows. Example: prefix (2, 0) with entry 20 &lt;&lt; 25
		/// gives 'cat' and returns 1.
		/// </summary>
		static int decodeWord(int i, int j, int k, myString word)
		{
			int retVal = 0;
			int wordFragment;

			// first two letters of words stored as indexes into 26x26 array of indexes
			word[0] = (char)(i + 'a');
			word[1] = (char)(j + 'a');
			word.length = 2;

			// retVal is incremented as each int is taken, so every early return reports the
			// entry's true size.
			wordFragment = dictArray[k + retVal++];

			// 1st letter
			i = (wordFragment >> ch3Shift) & chMask;
			if (i == 0) return retVal;
			word.append((char)(i + ascBase));
			// 2nd letter
			i = (wordFragment >> ch4Shift) & chMask;
			if (i == 0) return retVal;
			word.append((char)(i + ascBase));
			// 3rd letter
			i = (wordFragment >> ch5Shift) & chMask;
			if (i == 0) return retVal;
			word.append((char)(i + ascBase));
			// 4th letter
			i = (wordFragment >> ch6Shift) & chMask;
			if (i == 0) return retVal;
			word.append((char)(i + ascBase));
			// 5th letter
			i = (wordFragment >> ch7Shift) & chMask;
			if (i == 0) return retVal;
			word.append((char)(i + ascBase));
			// 6th letter
			i = wordFragment & chMask;
			if (i == 0) return retVal;
			word.append((char)(i + ascBase));

			// if high bit isn't set in first word (case of fitting it all into one 32-bit word)
			// there are no more words in the 32-bit word
			if (wordFragment >= 0) return retVal;
			// Bit 31 set on the first int means letters 9 to 14 sit in the next int.
			wordFragment = dictArray[k + retVal++];

			// 1st letter
			i = (wordFragment >> ch3Shift) & chMask;
			if (i == 0) return retVal;
			word.append((char)(i + ascBase));
			// 2nd letter
			i = (wordFragment >> ch4Shift) & chMask;
			if (i == 0) return retVal;
			word.append((char)(i + ascBase));
			// 3rd letter
			i = (wordFragment >> ch5Shift) & chMask;
			if (i == 0) return retVal;
			word.append((char)(i + ascBase));
			// 4th letter
			i = (wordFragment >> ch6Shift) & chMask;
			if (i == 0) return retVal;
			word.append((char)(i + ascBase));
			// 5th letter
			i = (wordFragment >> ch7Shift) & chMask;
			if (i == 0) return retVal;
			word.append((char)(i + ascBase));
			// 6th letter
			i = wordFragment & chMask;
			if (i == 0) return retVal;
			word.append((char)(i + ascBase));

			// if high bit isn't set in second word (case of fitting it all into 32-bit words)
			// there are no more words in the 32-bit words
			if (wordFragment >= 0) return retVal;
			// The third int holds only letters 15 and 16, in its top two fields; encodeWord never
			// writes more.
			wordFragment = dictArray[k + retVal++];

			// 1st letter
			i = (wordFragment >> ch3Shift) & chMask;
			if (i == 0) return retVal;
			word.append((char)(i + ascBase));
			// 2nd letter
			i = (wordFragment >> ch4Shift) & chMask;
			if (i == 0) return retVal;
			word.append((char)(i + ascBase));
			return retVal;
		}
		#endregion
		#region Method called when definition requested

		/// <summary>
		/// Looks up the text box's word through wordNet. The editor's focus timer is paused during
		/// the lookup and restarted only if it had been running.
		/// </summary>
		public static void define_Click(object sender) 
		{
			if (definitionsFilePresent)
			{
				myDictionaryEditor.disableInputPanel();
				string word = myDictionaryEditor.newWord.Text;
				if (word.Length >= 2)
				{
					bool focusTimerEnabled;
					focusTimerEnabled = myDictionaryEditor.focusTimer.Enabled;
					if (focusTimerEnabled) myDictionaryEditor.focusTimer.Enabled = false;
					if (!wordNet.displayDefinition(word, myDictionaryEditor))
					{
						myDictionaryEditor.statusWord.Text = "definition";
						myDictionaryEditor.statusAction.Text = "not available";
					}
					if (focusTimerEnabled)
						myDictionaryEditor.focusTimer.Enabled = true;
				}
			}
			else
			{
				// Without a definitions file the button only explains where to get one, and no
				// lookup is attempted.
				MessageBox.Show("Word definitions file is not present.  Download & install the Dictionaries kit from " +
					"downloads.example or the online store where you purchased the game.");
			}
		}
		#endregion
		#region Method dictArrayWords determines how many words in dictionary for subset of two letter dictionary entry

		/// <summary>
		/// Size in ints of the entry starting at dictArray[i], read from the continuation flags. A
		/// non-negative first int ends the entry; otherwise the second int is checked, and a third
		/// int is assumed without testing it. i must point at an entry's first int.
		/// </summary>
		static int dictArrayWords(int i)
		{
			if (dictArray[i] >= 0) return 1;
			if (dictArray[i + 1] >= 0) return 2;
			return 3;
		}
		#endregion
		#region Method encodeWord

		/// <summary>
		/// Splits word into prefix indexes i and j (letter minus 'a', 0-25) and packs the remaining
		/// letters into dictWord.words, setting dictWord.length to the number of ints. Each letter
		/// is stored as letter - 96 in a five-bit field: letters 3-8 go in the first int, 9-14 in
		/// the second, 15-16 in the third. An int's sign bit is set when another int follows.
		/// Letters past the sixteenth are not encoded.
		/// </summary>
		static void encodeWord(myString word, out int i, out int j, dictWordClass dictWord)
		{
			int wordFragment;
			int len = word.length;
			i = word[0] - 'a';
			j = word[1] - 'a';
			// A word of up to two letters stores nothing past its prefix and becomes the single
			// int 0, which check relies on to recognise it.
			if (len <= 2) 
			{
				dictWord.words[0] = 0;
				dictWord.length = 1;
				return;
			}

			wordFragment = (word[2] - ascBase) << ch3Shift;
			if (len == 3)
			{
				dictWord.words[0] = wordFragment;
				dictWord.length = 1;
				return;
			}
			wordFragment |= (word[3] - ascBase) << ch4Shift;
			if (len == 4)
			{
				dictWord.words[0] = wordFragment;
				dictWord.length = 1;
				return;
			}
			wordFragment |= (word[4] - ascBase) << ch5Shift;
			if (len == 5)
			{
				dictWord.words[0] = wordFragment;
				dictWord.length = 1;
				return;
			}
			wordFragment |= (word[5] - ascBase) << ch6Shift;
			if (len == 6)
			{
				dictWord.words[0] = wordFragment;
				dictWord.length = 1;
				return;
			}
			wordFragment |= (word[6] - ascBase) << ch7Shift;
			if (len == 7)
			{
				dictWord.words[0] = wordFragment;
				dictWord.length = 1;
				return;
			}

			// The eighth letter takes the lowest field, so an eight-letter word fills the first
			// int exactly and carries no flag.
			wordFragment |= (word[7] - ascBase);
			if (len == 8) 
			{
				dictWord.words[0] = wordFragment;
				dictWord.length = 1;
				return;
			}
			// Nine or more letters: the first int is marked as continued, and the second int
			// starts with the ninth letter in its top field.
			wordFragment |= extraWordMask;
			dictWord.words[0] = wordFragment;
			wordFragment = (word[8] - ascBase) << ch3Shift;
			if (len == 9)
			{
				dictWord.words[1] = wordFragment;
				dictWord.length = 2;
				return;
			}
			wordFragment |= (word[9] - ascBase) << ch4Shift;
			if (len == 10)
			{
				dictWord.words[1] = wordFragment;
				dictWord.length = 2;
				return;
			}
			wordFragment |= (word[10] - ascBase) << ch5Shift;
			if (len == 11)
			{
				dictWord.words[1] = wordFragment;
				dictWord.length = 2;
				return;
			}
			wordFragment |= (word[11] - ascBase) << ch6Shift;
			if (len == 12)
			{
				dictWord.words[1] = wordFragment;
				dictWord.length = 2;
				return;
			}
			wordFragment |= (word[12] - ascBase) << ch7Shift;
			if (len == 13)
			{
				dictWord.words[1] = wordFragment;
				dictWord.length = 2;
				return;
			}
			wordFragment |= (word[13] - ascBase);
			if (len == 14)
			{
				dictWord.words[1] = wordFragment;
				dictWord.length = 2;
				return;
			}
			// Fifteen or more letters: the second int is flagged too, and the third int gets
			// letters 15 and 16 only.
			wordFragment |= extraWordMask;
			dictWord.words[1] = wordFragment;
			wordFragment = (word[14] - ascBase) << ch3Shift;
			if (len == 15)
			{
				dictWord.words[2] = wordFragment;
				dictWord.length = 3;
				return;
			}
			wordFragment |= (word[15] - ascBase) << ch4Shift;
			dictWord.words[2] = wordFragment;
			dictWord.length = 3;
		}
		#endregion
		#region Method fixWord

		/// <summary>
		/// Compacts word in place to its letters, lowercasing A-Z and dropping everything else.
		/// wordLength never passes i, so no unread character is overwritten. Example: "O'Neil"
		/// becomes "oneil".
		/// </summary>
		static void fixWord(myString word)
		{
			int i;
			int wordLength = 0;
			for (i = 0; i < word.length; i++)
			{
				if (word[i] >= 'a' && word[i] <= 'z')
					word[wordLength++] = word[i];
				if (word[i] >= 'A' && word[i] <= 'Z')
					word[wordLength++] = (char)(word[i] - 'A' + 'a');
			}
			word.length = wordLength;
		}
		#endregion
		#region Method getDictionaryNames

		/// <summary>
		/// Lists .dct file names without extension: the game folder first, then dictionariesFolder
		/// when it is a different folder. GetUpperBound(0) + 1 is each array's length, so an empty
		/// result means no files were found.
		/// </summary>
		public static myString[] getDictionaryNames()
		{
			myString[] dictionaryName;
			string[] dictionaryFileName;
			string[] dictionariesFolderFileName;
			int i;

			if (dictionariesFolder == common.gameFolder)
			{
				dictionaryFileName = Directory.GetFiles(dictionariesFolder, "*.dct");
				dictionaryName = new myString[1 + dictionaryFileName.GetUpperBound(0)];
				for (i = 0; i <= dictionaryFileName.GetUpperBound(0); i++)
					dictionaryName[i] = new myString(Path.GetFileNameWithoutExtension(dictionaryFileName[i]));
			}
			else
			{
				int len = 0;
				dictionaryFileName = Directory.GetFiles(common.gameFolder, "*.dct");
				dictionariesFolderFileName = Directory.GetFiles(dictionariesFolder, "*.dct");
				dictionaryName = new myString[1 + dictionaryFileName.GetUpperBound(0) + 1 + dictionariesFolderFileName.GetUpperBound(0)];
				for (i = 0; i <= dictionaryFileName.GetUpperBound(0); i++)
					dictionaryName[len++] = new myString(Path.GetFileNameWithoutExtension(dictionaryFileName[i]));
				for (i = 0; i <= dictionariesFolderFileName.GetUpperBound(0); i++)
					dictionaryName[len++] = new myString(Path.GetFileNameWithoutExtension(dictionariesFolderFileName[i]));
			}
			return dictionaryName;
		}
		#endregion
		#region Method initialize for dictionary

		/// <summary>
		/// Prepares the dictionary at startup. It picks the dictionaries folder, loads the
		/// dictionary named in options or else the first listed .dct that yields any words, and
		/// then loads words.def. On a PDA it also advances the status window as it goes.
		/// </summary>
		public static void initialize()
		{
			myString[] dictionaryName;
			int i;
			string regDir;

			if (common.platform.PDA)
				common.statusWindow.Refresh();

			dictionariesFolder = common.gameFolder;

			// for PocketPC, check registry for location of dictionaries
			if (common.platform.PDA)
			{
				// The second registry location is consulted only when the first has no value.
				// Either one is kept only if that folder holds at least one .dct file.
				regDir = common.getRegValue(@"Software\DalbeTro_Dictionaries", "InstallDir");
				if (regDir == null)
					regDir = common.getRegValue(@"Software\DalbeTro\", "Dictionaries");
				if (regDir != null)
				{
					dictionariesFolder = regDir;
					string[] testFiles;
					testFiles = Directory.GetFiles(dictionariesFolder, "*.dct");
					if (testFiles.Length == 0)
						dictionariesFolder = common.gameFolder;
				}
			}
			// get JustBob dictionary location
			justBobDictionaryFileName = Path.Combine(Path.GetDirectoryName(common.gameFolder), @"JustBob\Dictionary.dat");

			// read dictionary as specified in options
			readBinaryDictionary(options.dictionaryName, out dictionaryFileName);

			// if the selected dictionary wasn't found, use the first one available
			if (dictMax == -1)
			{
				// dictMax stays -1 if the named file is missing, unreadable, of an unsupported
				// version or empty. Each listed name is then tried in turn, and the first that
				// loads becomes the options choice.
				dictionaryName = getDictionaryNames();
				for (i = 0; i <= dictionaryName.GetUpperBound(0); i++)
				{
					readBinaryDictionary(dictionaryName[i].toString(), out dictionaryFileName);
					if (dictMax != -1)
					{
						options.dictionaryName = dictionaryName[i].toString();
						break;
					}
				}
				// The loop finished without a break, so nothing loaded. With no files at all the
				// bound is -1, so this holds at once.
				if (i > dictionaryName.GetUpperBound(0))
				{
					MessageBox.Show("WARNING -- no dictionary found!");
					dictionaryFileName = dictionaryFileUnnamed;
				}
			}

			if (common.platform.PDA)
			{
				common.statusWindow.progressBar.Value += 10;
				common.statusWindow.Refresh();
			}

			string definitionsFileName;
			definitionsFileName = Path.Combine(dictionariesFolder, "words.def");
			// words.def is looked for only in dictionariesFolder; the result decides whether
			// definitions can be shown.
			definitionsFilePresent = wordNet.readDefinitionsFile(definitionsFileName);

			if (common.platform.PDA)
			{
				common.statusWindow.status.Text = "";
				common.statusWindow.Refresh();
			}
		}
		#endregion
		#region Method initializeDisplay before dictionary displayed

		/// <summary>
		/// Resets the editor's controls to the loaded dictionary. Trial versions lose the save and
		/// export menu items; the text box and status are emptied, the word count shown, the prefix
		/// tree rebuilt, and the dictionary name shown without folder or extension.
		/// </summary>
		static void initializeDisplay()
		{
			if (registration.trialVersion)
			{
				myDictionaryEditor.menuSave.Enabled = false;
				myDictionaryEditor.menuSaveAs.Enabled = false;
				myDictionaryEditor.menuExport.Enabled = false;
			}
			myDictionaryEditor.wordList.Nodes.Clear();
			myDictionaryEditor.newWord.Text = "";
			myDictionaryEditor.wordCount.Text = numberOfWords.ToString() + " words";
			initWordList();
			myDictionaryEditor.statusWord.Text = "";
			myDictionaryEditor.statusAction.Text = "";
			if (dictionaryFileName == dictionaryFileUnnamed)
				myDictionaryEditor.dictionaryName.Text = dictionaryFileName;
			else
				myDictionaryEditor.dictionaryName.Text = Path.GetFileNameWithoutExtension(dictionaryFileName);
		}
		#endregion
		#region Method initializeUseDictionaries creates menu list

		/// <summary>
		/// Rebuilds the menu of available dictionaries. Each item's Click goes to
		/// useDictionaryClick, which loads the dictionary named by the item's text. The current
		/// file's item is checked, and the menu is disabled when no .dct files exist.
		/// </summary>
		static void initializeUseDictionaries()
		{
			myDictionaryEditor.menuUseDictionary.MenuItems.Clear();
			MenuItem menuItem;
			myString[] dictionaryName = getDictionaryNames();
			
			for (int i = 0; i <= dictionaryName.GetUpperBound(0); i++)
			{
				menuItem = new MenuItem();
				menuItem.Text = dictionaryName[i].toString();
				menuItem.Click += new System.EventHandler(useDictionaryClick);
				if (dictionaryFileName != dictionaryFileUnnamed)
					menuItem.Checked = menuItem.Text == Path.GetFileNameWithoutExtension(dictionaryFileName);
				myDictionaryEditor.menuUseDictionary.MenuItems.Add(menuItem);
			}
			myDictionaryEditor.menuUseDictionary.Enabled = myDictionaryEditor.menuUseDictionary.MenuItems.Count != 0;
		}
		#endregion
		#region Method initWordList

		/// <summary>
		/// Fills the tree with one top-level node per used prefix, from 'aa...' to 'zz...'. Each
		/// node gets a placeholder '?' child so the tree shows it as expandable; expandNode loads
		/// the real words only when the node opens. k counts the nodes added so the child goes on
		/// the right node.
		/// </summary>
		static void initWordList()
		{
			int i, j, k;
			char[] prefix = new char[5];
			Cursor.Current = Cursors.WaitCursor;
			myDictionaryEditor.wordList.BeginUpdate();
			myDictionaryEditor.wordList.Nodes.Clear();
			k = 0;
			prefix[2] = '.';
			prefix[3] = '.';
			prefix[4] = '.';

			// create list of words wordList
			for (i = 0; i <= 25; i++)
			{
				prefix[0] = (char)('a' + i);
				for (j = 0; j <= 25; j++)
				{
					if (dictIndex[i, j] != -1)
					{
						prefix[1] = (char)('a' + j);
						myDictionaryEditor.wordList.Nodes.Add(new string(prefix));
						myDictionaryEditor.wordList.Nodes[k++].Nodes.Add("?");
					}
				}
			}
			myDictionaryEditor.wordList.EndUpdate();
			Cursor.Current = Cursors.Default;
		}
		#endregion
		#region Method isReservedDictionaryName

		/// <summary>
		/// True for the names of the provided dictionaries, compared case-sensitively on the file
		/// name without folder or extension. update and menuSave use it to suggest saving under
		/// another name.
		/// </summary>
		static bool isReservedDictionaryName(string fileName)
		{
			string fileNameNoExt;
			fileNameNoExt = Path.GetFileNameWithoutExtension(fileName);

			return fileNameNoExt == "Easy6" || 
				fileNameNoExt == "Easy" ||
				fileNameNoExt == "Hard" ||
				fileNameNoExt == "Medium" ||
				fileNameNoExt == "Standard" ||
				fileNameNoExt == "UKEnglish" ||
				fileNameNoExt == "WordNet";
		}
		#endregion
		#region Method openEditor of dictionary

		/// <summary>
		/// Opens the editor as a modal dialog and returns when it closes; it does nothing in the
		/// gameHost and gameClient modes. The buttons are wrapped in ttButton and wired here, the
		/// Export item is removed from the File menu, and changed is reset so that afterwards it
		/// reflects only this session's edits.
		/// </summary>
		public static void openEditor()
		{
			if (common.gameMode == common.gameModes.gameHost || common.gameMode == common.gameModes.gameClient)
				return;

			myDictionaryEditor = new dictionaryEditor();
			myDictionaryEditor.BackColor = common.gameMainWindow.BackColor;
			colors.setFormForeColor(myDictionaryEditor, common.gameMainWindow.ForeColor);
			addButton = new ttButton(myDictionaryEditor.addButton);
			addButton.click += new ttButton.clickEventHandler(add_Click);
			removeButton = new ttButton(myDictionaryEditor.removeButton);
			removeButton.click += new ttButton.clickEventHandler(remove_Click);
			defineButton = new ttButton(myDictionaryEditor.defineButton);
			defineButton.click += new ttButton.clickEventHandler(define_Click);
			defineButton.hoverHelp = "Lookup word definition";
			if (!definitionsFilePresent)
			{
				defineButton.backColor = System.Drawing.Color.LightGray;
			}

			initializeDisplay();
			initializeUseDictionaries();
			myDictionaryEditor.menuFile.MenuItems.Remove(myDictionaryEditor.menuExport);
			changed = false;
			myDictionaryEditor.ShowDialog();

			// make game window visible again
			common.gameMainWindow.Visible = true;
			common.gameMainWindow.BringToFront();
			common.gameMainWindow.Refresh();

			if (changed && common.gameRunning)
				MessageBox.Show("Note changes made to the dictionary during a game will not affect the current game.", common.gameName);
			// ShowDialog has returned, but the closed form's text box can still be read. A word
			// longer than two letters is passed to the running game in lowercase.
			if (common.gameRunning && myDictionaryEditor.newWord.Text.Length > 2)
				game.dictionaryEditorExit(myDictionaryEditor.newWord.Text.ToLower());
		}
		#endregion
		#region Method called when new word changed

		/// <summary>
		/// Keeps the tree in step with typing. It clears the status and, once the text has at least
		/// two characters, scrolls to where the lowercased word would sort. Nothing happens while
		/// ignoreNewWord is set.
		/// </summary>
		public static void newWordChanged()
		{
			if (ignoreNewWord) return;
			clearStatus();
			if (myDictionaryEditor.newWord.Text.Length <= 1)
				return;
			scrollToWord(myDictionaryEditor.newWord.Text.ToLower());
		}
		#endregion
		#region Method readBinaryDictionary

		/// <summary>
		/// Replaces the dictionary with the file dictName.dct, looking in the game folder first and
		/// then in dictionariesFolder. fileName is set to the path tried last, even when no file
		/// exists. The dictionary is cleared first, so a missing file, an unsupported version or a
		/// read error all leave it empty with dictMax -1.
		/// </summary>
		public static void readBinaryDictionary(string dictName, out string fileName)
		{
			FileStream myFileStream = null;
			BinaryReader myFileReader;
			int formatVersion;
			byte[] bytes = new byte[100000];
			int byteArrayOffset;
			int byteArraySize;
			int numBytesToCopy;

			clearDictionary();
			fileName = Path.Combine(common.gameFolder, dictName + ".dct");
			if (!File.Exists(fileName))
				fileName = Path.Combine(dictionariesFolder, dictName + ".dct");

			if (File.Exists(fileName))
			{
				try
				{
					myFileStream = new FileStream(fileName, FileMode.Open, FileAccess.Read);
					myFileReader = new BinaryReader(myFileStream);
					formatVersion = myFileReader.ReadInt32();
					switch (formatVersion)
					{
						case 1:     // old version not supported
							MessageBox.Show("Older dictionary or incompatible file encountered, not supported.  An empty dictionary will be used.");
							break;
						case 2:     // upgrade from version 2 to version 3
						case 3:     // current version
							// Version 2 is read with the same layout as version 3. modified is set
							// so the next save rewrites the file, which writeBinaryDictionary
							// stamps as version 3.
							if (formatVersion == 2)
							{
								formatVersion = 3;
								modified = true;
								countWordsByLength = true;
							}
							// see structure at writeBinaryDictionary...
							// dictIndex
							dictMaxWordSize = myFileReader.ReadInt32();
							numberOfWords = myFileReader.ReadInt32();
							// 26 * 26 * 4 bytes fill the whole int[26, 26] row by row, with -1
							// marking unused prefixes.
							myFileReader.Read(bytes, 0, 26 * 26 * 4);
							Buffer.BlockCopy(bytes, 0, dictIndex, 0, 26 * 26 * 4);
							// dictArray
							dictMax = myFileReader.ReadInt32();
							// Leaves dictAllocUnit spare ints past the loaded data, so addWord has
							// room before it must grow the array.
							dictArray = new int[dictMax + dictAllocUnit];
							byteArrayOffset = 0;
							byteArraySize = bytes.Length;
							numBytesToCopy = 4 * (dictMax + 1);
							// Reads 4 * (dictMax + 1) bytes in chunks no larger than the
							// 100000-byte buffer. The remaining count drops by the full buffer
							// size each pass, so after the last partial chunk it reaches zero or
							// below. Example: dictMax 29999 needs 120000 bytes, read as 100000
							// then 20000.
							while (numBytesToCopy > 0)
							{
								if (numBytesToCopy < byteArraySize)
									byteArraySize = numBytesToCopy;
								myFileReader.Read(bytes, 0, byteArraySize);
								Buffer.BlockCopy(bytes, 0, dictArray, byteArrayOffset, byteArraySize);
								byteArrayOffset += byteArraySize;
								numBytesToCopy -= bytes.Length;
							}
							countWordsByLength = true;
							break;
						default:
							MessageBox.Show("An unsupported version of the dictionary file was found.  An empty dictionary will be used.");
							break;
					}
					myFileReader.Close();
					myFileStream.Close();
				}
				catch (Exception)
				{
					// Any exception closes the stream if it opened, then clears whatever was
					// partly loaded before reporting.
					if (myFileStream != null)
						myFileStream.Close();
					clearDictionary();
					MessageBox.Show("Error when reading dictionary file, dictionary has been cleared.");
				}
			}
		}
		#endregion
		#region Method readTextFile imports words from flat text file

		/// <summary>
		/// Merges words from a text file into the current dictionary through addWord, reading one
		/// byte per character. Lines end at CR or LF. Letters are lowercased, spaces and control
		/// characters are dropped, and any other character skips the whole line. A word is added
		/// only with 2 to dictMaxWordSize letters, and addWord ignores duplicates. Example: 'Ice
		/// Cream' adds 'icecream', while "don't" adds nothing.
		/// </summary>
		static void readTextFile(string fileName)
		{
			FileStream myFileStream;
			byte[] bytes = new byte[50000];
			myString word = new myString(256);
			char ch;
			int i;
			bool skipWord = false;
			long dictionaryFileNameLength;
			long onePercentLength;
			long nextUpdate;
			int n;
			long length = 0;

			if (File.Exists(fileName))
			{
				myFileStream = new FileStream(fileName, FileMode.Open, FileAccess.Read);
                myDictionaryEditor.newWord.Visible = false;
				myDictionaryEditor.progressBar.Minimum = 0;
				myDictionaryEditor.progressBar.Maximum = 100;
				myDictionaryEditor.progressBar.Value = 0;
				dictionaryFileNameLength = myFileStream.Length;
				// The progress bar moves in whole percents, and only after a word is added once
				// the bytes read pass the next threshold.
				onePercentLength = dictionaryFileNameLength/100;
				nextUpdate = onePercentLength;
				myDictionaryEditor.progressBar.Visible = true;

				while ((n = myFileStream.Read(bytes, 0, bytes.Length)) > 0)
				{
					for (i = 0; i < n; i++)
					{
						ch = (char)bytes[i];
						length += 1;
						if (ch == '\r' || ch == '\n')
						{
							// The second byte of a CR LF pair meets an empty word and lands in the
							// else branch. That branch is also what clears a skipped line's flag.
							if (!skipWord && word.length <= dictMaxWordSize && word.length >= 2)
							{
								addWord(word);
								if (length > nextUpdate)
								{
									myDictionaryEditor.progressBar.Value = (int)((100L * length) / dictionaryFileNameLength);
									nextUpdate += onePercentLength;
								}
							}
							else
							{
								skipWord = false;
							}
							word.length = 0;
						}
						else if (ch >= 'a' && ch <= 'z')
							word.append(ch);
						else if (ch >= 'A' && ch <= 'Z')
							word.append((char)(ch - 'A' + 'a'));
						else if (ch > ' ')
						{
							skipWord = true;
						}
					}
				}
				// A last word with no line ending after it is added here under the same rules.
				if (!skipWord && word.length <= dictMaxWordSize && word.length >= 2)
				{
					addWord(word);
				}
				myDictionaryEditor.progressBar.Value = 100;
				myFileStream.Close();
				myDictionaryEditor.progressBar.Visible = false;
				myDictionaryEditor.newWord.Visible = true;
				// The tree and count are rebuilt once at the end rather than after each word.
				initWordList();
				myDictionaryEditor.wordCount.Text = numberOfWords.ToString() + " words";
			}
			else
			{
				MessageBox.Show("File '" + fileName + "' not found.");
			}
		}
		#endregion
		#region Method reduceWordSize called when dictionary max word size decreased

		/// <summary>
		/// Removes every entry longer than dictMaxWordSize, which the caller has already lowered,
		/// one block at a time. Inside a block the rest of the block shifts down over each removed
		/// entry, and k stays put to read the entry that moved in. Afterwards the data past the
		/// block closes the gap, and every dictIndex value past the block is lowered by the same
		/// offset.
		/// </summary>
		static void reduceWordSize()
		{
			int i, j, k;
			int indexStart, indexEnd;
			int indexOffset;
			int numWords;
			int wordsLeft;
			myString word = new myString();

			// for each prefix
			for (i = 0; i < 26; i++)
			{
				for (j = 0; j < 26; j++)
				{
					indexStart = dictIndex[i, j];
					if (indexStart != -1)
					{
						numWords = dictArray[indexStart];
						indexEnd = indexStart + numWords + 1;
						indexOffset = 0;
						for (k = 1; k <= numWords; )
						{
							// wordsLeft is the entry's size in ints from decodeWord, not a count
							// of remaining words.
							wordsLeft = decodeWord(i, j, indexStart + k, word);
							if (word.length > dictMaxWordSize)
							{
								// Moves the block's later ints, from just after this entry to the
								// block's last int, down onto this entry's position.
								Buffer.BlockCopy(dictArray, 4 * (indexStart + k + wordsLeft), dictArray, 4 * (indexStart + k), 
									4 * (1 + numWords - (k + wordsLeft)));
								indexOffset += wordsLeft;
								numWords -= wordsLeft;
								numberOfWords--;
							}
							else
							{
								k += wordsLeft;
							}
						}
						if (indexOffset > 0)
						{
							// prefix is no longer used
							if (numWords == 0)
							{
								// An emptied block also gives up its count slot, so the offset
								// grows by one and the prefix becomes unused; the shift below then
								// moves the following data onto indexStart.
								indexOffset++;
								dictIndex[i, j] = -1;
							}
							else
							{
								dictArray[indexStart] = numWords;
							}
							// indexEnd is the first int past the old block, so the shift carries
							// everything from there to dictMax.
							Buffer.BlockCopy(dictArray, 4 * indexEnd, dictArray, 
								4 * (indexEnd - indexOffset), 4 * (1 + dictMax - indexEnd));
							dictMax -= indexOffset;

							// adjust all dictIndexes pointing past this prefix to point at new location...
							for (int x = 0; x < 26; x++)
								for (int y = 0; y < 26; y++)
									if (dictIndex[x, y] > indexStart)
										dictIndex[x, y] -= indexOffset;
						}
					}
				}
			}
		}
		#endregion
		#region Method removeWord called to remove word from dictionary

		/// <summary>
		/// Removes word and returns false when its prefix is unused or the word is absent. It
		/// expects 2 to 16 lowercase letters a to z, as remove_Click checks, because the prefix
		/// letters index dictIndex directly. A block left with no entries is removed together with
		/// its count slot. Otherwise the block closes over the entry, the rest of dictArray moves
		/// down, and every dictIndex value past the block drops by the ints removed.
		/// </summary>
		public static bool removeWord(string word)
		{
			int i, j;
			dictWordClass dictWord = new dictWordClass();
			int index;
			int numWords;
			int newIndex;
			int offset = 0;
			myString newWord = new myString(word);

			encodeWord(newWord, out i, out j, dictWord);

			// see if another word has the same prefix
			index = dictIndex[i, j];
			if (index == -1)
				return false;

			numWords = dictArray[index];
			newIndex = index + numWords + 1;

			// if the first word for all two letter pair...
			if (dictArrayWords(index + 1) == numWords)
			{
				// The first entry fills the whole block, so the block holds one word: either it
				// matches or the word is absent.
				if (!dictWord.equal(index + 1))
					return false;
				// offset counts the entry plus the count slot, and everything after the block
				// moves onto index. Example: a block at 10 with count 1 and a next block at 12
				// frees two ints, and that next block moves to 10.
				offset = dictArrayWords(index + 1) + 1;
				dictIndex[i, j] = -1;
				Buffer.BlockCopy(dictArray, 4 * (index + offset), dictArray, 4 * index, 4 * (1 + dictMax - newIndex));
			}
			// if multiple words for two letter pair...
			else
			{
				// i is reused as the int offset inside the block and steps one entry at a time.
				for (i = 1; i <= numWords; i += dictArrayWords(index + i))
				{
					if (dictWord.equal(index + i))
					{
						offset = dictArrayWords(index + i);
						// Closes the gap inside the block first; the count slot then drops by the
						// entry's size.
						Buffer.BlockCopy(dictArray, 4 * (index + i + offset), dictArray, 4 * (index + i), 
							4 * (1 + numWords - (offset + i)));
						dictArray[index] -= offset;
						break;
					}
				}
				// if word not found in dictionary...
				if (i > numWords)
				{
					return false;
				}
				// newIndex was computed before the count changed, so it still marks the first int
				// past the old block.
				Buffer.BlockCopy(dictArray, 4 * newIndex, dictArray, 4 * (newIndex - offset), 4 * (1 + dictMax - newIndex));
			}
			dictMax -= offset;
			numberOfWords--;

			// adjust location of all following prefixes...
			for (i = 0; i < 26; i++)
				for (j = 0; j < 26; j++)
					if (dictIndex[i, j] > index)
						dictIndex[i, j] -= offset;

			modified = true;
			changed = true;
			countWordsByLength = true;
			return true;
		}
		#endregion
		#region Method scrollToWord scrolls wordList so word is visible

		/// <summary>
		/// Brings word's place in the tree into view. It finds the node for the word's prefix,
		/// fills and opens it if closed, then selects the first child that sorts at or after word,
		/// or the last child if none does. The selection is cleared at once; a selection made by
		/// code is not from keyboard or mouse, so wordListAfterSelect ignores it. word needs at
		/// least two characters; invalid or unused prefixes are ignored.
		/// </summary>
		static void scrollToWord(string word)
		{
			int i;
			string prefix;
			int index1;
			int index2;

			index1 = word[0] - 'a';
			index2 = word[1] - 'a';
			if (index1 < 0 || index1 >= 26 || index2 < 0 || index2 >= 26 || dictIndex[index1, index2] == -1)
				return;

			prefix = word.Substring(0, 2) + "...";
			for (i = 0; i < myDictionaryEditor.wordList.Nodes.Count; i++)
				if (myDictionaryEditor.wordList.Nodes[i].Text == prefix)
					break;
			if (i == myDictionaryEditor.wordList.Nodes.Count)
				return;

			if (!myDictionaryEditor.wordList.Nodes[i].IsExpanded)
			{
				// expandNode swaps the placeholder for the prefix's words before Expand shows
				// them.
				expandNode(i);
				myDictionaryEditor.wordList.Nodes[i].Expand();
			}
			for (index1 = 0; index1 < myDictionaryEditor.wordList.Nodes[i].Nodes.Count; index1++)
			{
				if (String.Compare(myDictionaryEditor.wordList.Nodes[i].Nodes[index1].Text, word) >= 0)
				{
					myDictionaryEditor.wordList.SelectedNode = myDictionaryEditor.wordList.Nodes[i].Nodes[index1];
					myDictionaryEditor.wordList.SelectedNode = null;
					return;
				}
			}
			// Every child sorts before word, so the last child is shown instead.
			myDictionaryEditor.wordList.SelectedNode = myDictionaryEditor.wordList.Nodes[i].Nodes[index1 - 1];
			myDictionaryEditor.wordList.SelectedNode = null;
		}
		#endregion
		#region Method update called periodically to update dictionary to disk file

		/// <summary>
		/// If there are unsaved changes, the version is not a trial and the dictionary is not
		/// empty, asks whether to save, defaulting to No. An unnamed dictionary goes to Save As;
		/// for a provided dictionary, Yes means Save As and No means overwrite. modified is cleared
		/// at the end whatever was answered, except on the Save As route for a provided dictionary,
		/// which returns first.
		/// </summary>
		public static void update()
		{
			string name;

			// don't prompt users of trial versions
			if (modified && !registration.trialVersion && dictMax != -1)
			{
				if (dictionaryFileName == dictionaryFileUnnamed)
					name = dictionaryFileUnnamed;
				else
					name = Path.GetFileNameWithoutExtension(dictionaryFileName);
				if (DialogResult.Yes == MessageBox.Show("'" + name + "' dictionary has been updated, " +
					"do you want to save it?", "", 
					MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2))
				{
					if (dictionaryFileName == dictionaryFileUnnamed)
						menuSaveAs_Click();
					else if (isReservedDictionaryName(dictionaryFileName) &&
						DialogResult.Yes == MessageBox.Show("'" + Path.GetFileNameWithoutExtension(dictionaryFileName) + 
						"' is one of the provided dictionaries.  Changes to this dictionary could be lost during a re-install.  " +
						"It is recommended you save your changes into a different dictionary.  Do you want to save this as a " +
						"differently named dictionary (YES) or overwrite the provided dictionary (NO)?", "", 
						MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1))
					{
						menuSaveAs_Click();
						return;
					}
					else
						writeBinaryDictionary(dictionaryFileName);
				}
			}
			modified = false;
		}
		#endregion
		#region Method updateWordList adds an updated (added or removed) word to the word list

		/// <summary>
		/// Mirrors one added or removed word into the tree without rebuilding it. On an add, a
		/// missing prefix node is inserted in sorted place with a placeholder, and the word joins
		/// the children only when that node is open; closed nodes are refilled when expanded. On a
		/// remove, the prefix node goes once the prefix is unused; otherwise the matching child of
		/// an open node is removed. Both cases then scroll to the word.
		/// </summary>
		static void updateWordList(bool wordAdded, string word)
		{
			int i, j, k;
			string prefix;

			if (wordAdded)
			{
				// 97 is 'a', so i and j are the dictIndex prefix indexes.
				i = word[0] - 97;
				j = word[1] - 97;
				if (dictArray[dictIndex[i, j]] == -1)
					return;
				prefix = word[0].ToString() + word[1].ToString() + "...";
				myDictionaryEditor.wordList.BeginUpdate();
				// Top-level nodes stay in prefix order, so the first node not less than the prefix
				// is either that prefix or the place to insert it.
				for (i = 0; i < myDictionaryEditor.wordList.Nodes.Count; i++)
					if (String.Compare(myDictionaryEditor.wordList.Nodes[i].Text, prefix) >= 0)
						break;
				if (i < myDictionaryEditor.wordList.Nodes.Count)
				{
					if (String.Compare(myDictionaryEditor.wordList.Nodes[i].Text, prefix) != 0)
					{
						myDictionaryEditor.wordList.Nodes.Insert(i, new TreeNode(prefix));
						myDictionaryEditor.wordList.Nodes[i].Nodes.Add(new TreeNode("?"));
					}
				}
				else
				{
					myDictionaryEditor.wordList.Nodes.Add(new TreeNode(prefix));
					myDictionaryEditor.wordList.Nodes[i].Nodes.Add(new TreeNode("?"));
				}
				if (myDictionaryEditor.wordList.Nodes[i].IsExpanded)
				{
					for (j = 0; j < myDictionaryEditor.wordList.Nodes[i].Nodes.Count; j++)
						if (String.Compare(myDictionaryEditor.wordList.Nodes[i].Nodes[j].Text, word) >= 0)
							break;
					if (j < myDictionaryEditor.wordList.Nodes[i].Nodes.Count)
					{
						if (String.Compare(myDictionaryEditor.wordList.Nodes[i].Nodes[j].Text, word) != 0)
							myDictionaryEditor.wordList.Nodes[i].Nodes.Insert(j, new TreeNode(word));
					}
					else
					{
						myDictionaryEditor.wordList.Nodes[i].Nodes.Add(new TreeNode(word));
					}
				}
				myDictionaryEditor.wordList.EndUpdate();
				scrollToWord(word);
			}
			else
			{
				k = word[0] - 97;
				j = word[1] - 97;
				prefix = word[0].ToString() + word[1].ToString() + "...";
				myDictionaryEditor.wordList.BeginUpdate();
				for (i = 0; i < myDictionaryEditor.wordList.Nodes.Count; i++)
					if (String.Compare(myDictionaryEditor.wordList.Nodes[i].Text, prefix) >= 0)
						break;
				if (i == myDictionaryEditor.wordList.Nodes.Count)
				{
					myDictionaryEditor.wordList.EndUpdate();
					return;
				}
				if (dictIndex[k, j] == -1)
				{
					myDictionaryEditor.wordList.Nodes[i].Remove();
				}
				else
					if (myDictionaryEditor.wordList.Nodes[i].IsExpanded)
					{
						for (j = 0; j < myDictionaryEditor.wordList.Nodes[i].Nodes.Count; j++)
							if (String.Compare(myDictionaryEditor.wordList.Nodes[i].Nodes[j].Text, word) >= 0)
								break;
						if (j == myDictionaryEditor.wordList.Nodes[i].Nodes.Count)
						{
							myDictionaryEditor.wordList.EndUpdate();
							return;
						}
						myDictionaryEditor.wordList.Nodes[i].Nodes[j].Remove();
					}
				myDictionaryEditor.wordList.EndUpdate();
				scrollToWord(word);
			}
		}
		#endregion
		#region Method useDictionaryClick called to read alternate dictionary

		/// <summary>
		/// Offers to save the current dictionary before switching. modified is cleared before the
		/// load, so only a version 2 file, which the reader marks to be saved in the new format,
		/// leaves it set.
		/// </summary>
		static void useDictionaryClick(object sender, System.EventArgs e)
		{
			clearStatus();
			// update may offer to save the outgoing dictionary before it is replaced.
			update();
			modified = false;
			// The item's text is the dictionary name without extension, as getDictionaryNames
			// listed it.
			readBinaryDictionary(((MenuItem)sender).Text, out dictionaryFileName);
			initializeDisplay();
			// Switching counts as a change, so openEditor warns a running game when the editor
			// closes.
			changed = true;
			MessageBox.Show("Note -- to change the dictionary loaded when " + 
				common.gameName + " starts, change the Dictionary setting in the Options window.");
			initializeUseDictionaries();
			myDictionaryEditor.newWord.SelectionStart = myDictionaryEditor.newWord.Text.Length;
		}
		#endregion
		#region Method writeBinaryDictionary writes the dictionary as a binary image to disk

		/*  Structure:
		 *      int version             current is 3
		 *      int dictMaxWordSize
		 *      int numberOfWords
		 *      int [26,26] dictIndex
		 *      int dictMax
		 *      int [dictMax + 1] arrayIndex
		 */
		static void writeBinaryDictionary(string fileName)
		{
			FileStream myFileStream;
			BinaryWriter myFileWriter;
			byte[] bytes = new byte[dictAllocUnit*4];
			int numBytesToCopy;
			int index;
			int formatVersion = 3;

			// FileMode.Create replaces any existing file. Only dictArray ints 0 to dictMax are
			// written, after the header in the layout shown above.
			myFileStream = new FileStream(fileName, FileMode.Create, FileAccess.Write);
			if(myFileStream.CanWrite)	
			{
				myFileWriter = new BinaryWriter(myFileStream);
				myFileWriter.Write(formatVersion);
				myFileWriter.Write(dictMaxWordSize);
				myFileWriter.Write(numberOfWords);
				Buffer.BlockCopy(dictIndex, 0, bytes, 0, 26 * 26 * 4);
				myFileWriter.Write(bytes, 0, 26 * 26 * 4);
				myFileWriter.Write(dictMax);
				index = 0;
				// Writes in chunks no larger than the 100000-byte buffer. index advances by a full
				// buffer of ints each pass, which passes dictMax after the last partial chunk.
				// Example: dictMax 29999 writes 100000 bytes, then 20000. An empty dictionary
				// writes no array data.
				while (index <= dictMax)
				{
					numBytesToCopy = 4 * (1 + dictMax - index);
					if (numBytesToCopy > bytes.Length)
						numBytesToCopy = bytes.Length;
					Buffer.BlockCopy(dictArray, 4 * index, bytes, 0, numBytesToCopy);
					myFileWriter.Write(bytes, 0, numBytesToCopy);
					index += bytes.Length / 4;
				}
				myFileWriter.Close();
			}
			myFileStream.Close();		
		}
		#endregion
		#region Method writeTextFile

		/// <summary>
		/// Exports every word, one per line ending in CR LF, in prefix order aa to zz and block
		/// order within each prefix. Bytes collect in a 25000-byte buffer that is flushed once more
		/// than endByte are used. endByte leaves 20 spare bytes, enough for a 16-letter word and
		/// its line ending. An empty dictionary creates no file.
		/// </summary>
		static void writeTextFile(string fileName)
		{
			FileStream myFileStream;
			int letter1;
			int letter2;
			int i;
			myString word = new myString();
			byte[] bytes = new byte[dictAllocUnit];
			int numBytes = 0;
			int endByte;
			int wordsLeft;
			int dictionaryIndex;

			endByte = bytes.Length - 20;
			if (dictMax >= 0)
			{
				Cursor.Current = Cursors.WaitCursor;
				myFileStream = new FileStream(fileName, FileMode.Create, FileAccess.Write);
				if (myFileStream.CanWrite)
				{
					for (letter1 = 0; letter1 < 26; letter1++)
					{
						for (letter2 = 0; letter2 < 26; letter2++)
						{
							if (dictIndex[letter1, letter2] != -1)
							{
								dictionaryIndex = dictIndex[letter1, letter2];
								wordsLeft = dictArray[dictionaryIndex++];
								while (wordsLeft > 0)
								{
									int i2;
									// i2 is the entry's size in ints; wordsLeft counts the ints
									// left in the block, so both step by it.
									i2 = decodeWord(letter1, letter2, dictionaryIndex, word);
									wordsLeft -= i2;
									dictionaryIndex += i2;
									for (i = 0; i < word.length; i++)
										bytes[numBytes++] = (byte)word[i];
									bytes[numBytes++] = 13;
									bytes[numBytes++] = 10;
									if (numBytes > endByte)
									{
										myFileStream.Write(bytes, 0, numBytes);
										numBytes = 0;
									}
								}
							}
						}
					}
					if (numBytes > 0)
					{
						myFileStream.Write(bytes, 0, numBytes);
					}
				}
				myFileStream.Close();
				Cursor.Current = Cursors.Default;
			}
		}
		#endregion
		#region Event wordListAfterSelect called when user clicks on node

		/// <summary>
		/// Copies a word chosen by mouse or keyboard into the text box, ignoring prefix nodes and
		/// selections made by code. Choosing the word already in the box runs the definition lookup
		/// instead. ignoreNewWord is held around the text change so newWordChanged does nothing.
		/// </summary>
		public static void wordListAfterSelect(TreeViewEventArgs e)
		{
			if (e.Node.Text.EndsWith("..."))
				return;
			if (e.Action != TreeViewAction.ByKeyboard &&
				e.Action != TreeViewAction.ByMouse)
				return;
			clearStatus();
			// pressing return when word selected from tree causes it to be put into the text edit box
			// and the event actually is the _click event from the define button
			if (e.Node.Text == myDictionaryEditor.newWord.Text)
			{
				define_Click(defineButton);
				return;
			}
			ignoreNewWord = true;
			myDictionaryEditor.wordList.SelectedNode = null;
			myDictionaryEditor.newWord.Text = e.Node.Text;
			myDictionaryEditor.newWord.SelectionStart = myDictionaryEditor.newWord.Text.Length;
			ignoreNewWord = false;
		}
		#endregion
		#region Event wordListBeforeExpand called when user click on + next to node

		/// <summary>
		/// Loads a prefix node's words just before it opens, replacing the placeholder, then puts
		/// the caret back at the end of the text box.
		/// </summary>
		public static void wordListBeforeExpand(TreeViewCancelEventArgs e)
		{
			clearStatus();
			expandNode(e.Node.Index);
			myDictionaryEditor.newWord.SelectionStart = myDictionaryEditor.newWord.Text.Length;
		}
		#endregion
		#region Method called to expand node

		/// <summary>
		/// Replaces the children of the top-level node at nodeIndex with every word of the prefix
		/// named by the node text's first two letters. The counter runs over ints in the block and
		/// advances by each entry's size from decodeWord, so it ends exactly at the block's end.
		/// </summary>
		static void expandNode(int nodeIndex)
		{
			int letter1;
			int letter2;
			int dictionaryIndex;
			int wordsLeft;
			myString word = new myString();
			letter1 = myDictionaryEditor.wordList.Nodes[nodeIndex].Text[0] - 97;
			letter2 = myDictionaryEditor.wordList.Nodes[nodeIndex].Text[1] - 97;
			Cursor.Current = Cursors.WaitCursor;
			myDictionaryEditor.wordList.BeginUpdate();
			myDictionaryEditor.wordList.Nodes[nodeIndex].Nodes.Clear();
			dictionaryIndex = dictIndex[letter1, letter2];
			wordsLeft = dictArray[dictionaryIndex++];
			for (int i = 0; i < wordsLeft; )
			{
				i += decodeWord(letter1, letter2, i + dictionaryIndex, word);
				myDictionaryEditor.wordList.Nodes[nodeIndex].Nodes.Add(word.toString());
			}
			myDictionaryEditor.wordList.EndUpdate();
			Cursor.Current = Cursors.Default;
		}
		#endregion
		#region Event add_Click called when add button clicked by user

		/// <summary>
		/// Lowercases the text box, checks it is 2 to 16 letters a to z, adds it and reports the
		/// result. addWord refuses only a word already present, so 'not added' means a duplicate.
		/// Invalid input shows a message and empties the box.
		/// </summary>
		public static void add_Click(object sender)
		{
			int i;
			string newWord = myDictionaryEditor.newWord.Text.ToLower();

			myDictionaryEditor.newWord.SelectionStart = myDictionaryEditor.newWord.Text.Length;
			clearStatus();
			if (newWord == "")
				return;
			// 16 is the most letters encodeWord can store.
			if (newWord.Length < 2 || newWord.Length > 16)
			{
				MessageBox.Show("Words must be 2 to 16 letters long.");
				myDictionaryEditor.newWord.Text = "";
				return;
			}
			for (i = 0; i < newWord.Length; i++)
				if (newWord[i] < 'a' || newWord[i] > 'z')
				{
					MessageBox.Show("Word has a non-alphabetic character, not added.");
					myDictionaryEditor.newWord.Text = "";
					return;
				}
			if (addWord(new myString(newWord)))
			{
				myDictionaryEditor.newWord.Text = "";
				myDictionaryEditor.wordCount.Text = numberOfWords.ToString() + " words";
				updateWordList(true, newWord);
				myDictionaryEditor.statusWord.Text = "'" + newWord.ToString() + "'";
				myDictionaryEditor.statusAction.Text = "added";
			}
			else
			{
				myDictionaryEditor.statusWord.Text = "'" + newWord + "'";
				myDictionaryEditor.statusAction.Text = "not added";
			}
		}
		#endregion
		#region Event remove_Click called when remove button clicked

		public static void remove_Click(object sender)
		{
			clearStatus();
			if (myDictionaryEditor.newWord.Text.Length == 0)
			{
				MessageBox.Show("You must select a word to remove.");
				return;
			}
			myDictionaryEditor.wordList.SelectedNode = null;
			// Only a word that addWord could have stored, 2 to 16 letters a to z, is looked for.
			string word = myDictionaryEditor.newWord.Text.ToLower();
			if (System.Text.RegularExpressions.Regex.IsMatch(word, "^[a-z]{2,16}$") && removeWord(word))
			{
				myDictionaryEditor.wordCount.Text = numberOfWords.ToString() + " words";
				updateWordList(false, word);
				// The text box is cleared first: its TextChanged clears the status.
				string removedWord = myDictionaryEditor.newWord.Text;
				myDictionaryEditor.newWord.Text = "";
				myDictionaryEditor.statusWord.Text = "'" + removedWord + "'";
				myDictionaryEditor.statusAction.Text = "removed";
			}
			else
			{
				myDictionaryEditor.statusWord.Text = "'" + myDictionaryEditor.newWord.Text + "'";
				myDictionaryEditor.statusAction.Text = "not removed";
			}
			myDictionaryEditor.newWord.SelectionStart = myDictionaryEditor.newWord.Text.Length;
		}
		#endregion
		#region Event menuClear_Click called when clear object clicked

		/// <summary>
		/// After confirmation (default No) empties the dictionary and the tree and detaches it from
		/// any file, so a later save goes through Save As. The tree is hidden during the question
		/// and shown again whatever the answer.
		/// </summary>
		public static void menuClear_Click()
		{
			myDictionaryEditor.statusWord.Text = "";
			myDictionaryEditor.statusAction.Text = "";

			myDictionaryEditor.wordList.Hide();
			if (MessageBox.Show("Clear the dictionary?", "", 
				MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
			{
				clearDictionary();
				myDictionaryEditor.wordList.BeginUpdate();
				myDictionaryEditor.wordList.Nodes.Clear();
				myDictionaryEditor.wordList.EndUpdate();
				myDictionaryEditor.wordCount.Text = "0 words";
				dictionaryFileName = dictionaryFileUnnamed;
				myDictionaryEditor.dictionaryName.Text = dictionaryFileName;
				myDictionaryEditor.statusWord.Text = "dictionary";
				myDictionaryEditor.statusAction.Text = "cleared";
			}
			myDictionaryEditor.wordList.Show();
			myDictionaryEditor.newWord.SelectionStart = myDictionaryEditor.newWord.Text.Length;
		}
		#endregion
		#region Event menuDecreaseMaxWordSize_Click called when decrease max word size button clicked

		/// <summary>
		/// Lowers dictMaxWordSize by one, down to a floor of 2, and deletes every word now too
		/// long. Example: at 8, confirming sets 7, reduceWordSize removes all eight-letter words,
		/// and the tree and count are rebuilt.
		/// </summary>
		public static void menuDecreaseMaxWordSize_Click()
		{
			myDictionaryEditor.statusWord.Text = "";
			myDictionaryEditor.statusAction.Text = "";
			if (dictMaxWordSize > 2)
			{
				if (DialogResult.Yes == MessageBox.Show("Max Word Size is " + dictMaxWordSize.ToString() + 
					".  Are you sure you want to remove words longer than " + (dictMaxWordSize - 1).ToString() + " letters?", 
					"", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2))
				{
					// The limit must drop before reduceWordSize runs, because it removes words
					// longer than the current value.
					dictMaxWordSize--;
					reduceWordSize();
					modified = true;
					changed = true;
					countWordsByLength = true;
					initWordList();
					myDictionaryEditor.wordCount.Text = numberOfWords.ToString() + " words";
				}
			}
			else
			{
				MessageBox.Show("Max Word Size is already 2, can't be decreased further.");
			}
			myDictionaryEditor.newWord.SelectionStart = myDictionaryEditor.newWord.Text.Length;
		}
		#endregion
		#region Event menuExport_Click called when export button clicked

		/// <summary>
		/// Writes the words to a chosen text file through writeTextFile. FilterIndex is 1-based, so
		/// 2 preselects the text-files filter.
		/// </summary>
		public static void menuExport()
		{
			SaveFileDialog saveFileDialog = new SaveFileDialog();

			myDictionaryEditor.statusWord.Text = "";
			myDictionaryEditor.statusAction.Text = "";
			myDictionaryEditor.newWord.SelectionStart = myDictionaryEditor.newWord.Text.Length;
			saveFileDialog.Filter = "All files (*.*)|*.*|Text files (*.txt)|*.txt";
			saveFileDialog.FilterIndex = 2 ;

			if (saveFileDialog.ShowDialog() == DialogResult.OK)
			{
				string fileName = saveFileDialog.FileName;
				// clear the prompt behind the other windows
				myDictionaryEditor.Refresh();
				if (fileName != "")
				{
					writeTextFile(fileName);
					myDictionaryEditor.statusWord.Text = "words";
					myDictionaryEditor.statusAction.Text = "exported";
				}
			}
		}
		#endregion
		#region Event menuExit_Click called when exit button clicked

		/// <summary>
		/// Shows the main window and closes the editor, which lets ShowDialog in openEditor return.
		/// </summary>
		public static void menuExit_Click()
		{
			common.gameMainWindow.Visible = true;
			common.gameMainWindow.BringToFront();
			myDictionaryEditor.Close();
		}
		#endregion
		#region Event menuIncreaseMaxWordSize_Click

		/// <summary>
		/// Raises dictMaxWordSize by one, up to 16, without changing any words. It only widens what
		/// later text imports accept and what a save records in the header.
		/// </summary>
		public static void menuIncreaseMaxWordSize_Click()
		{
			myDictionaryEditor.statusWord.Text = "";
			myDictionaryEditor.statusAction.Text = "";

			if (dictMaxWordSize < 16)
			{
				if (DialogResult.Yes == MessageBox.Show("Max Word Size is " + dictMaxWordSize.ToString() + 
					".  Do you want to increase the max word size to " + (1 + dictMaxWordSize).ToString() + "?", 
					"", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2))
				{
					dictMaxWordSize++;
				}
			}
			else
			{
				MessageBox.Show("Max Word Size is already 16, can't be increased further.");
			}
			myDictionaryEditor.newWord.SelectionStart = myDictionaryEditor.newWord.Text.Length;
		}
		#endregion
		#region Event menuMerge_Click

		/// <summary>
		/// Imports a chosen text file into the current words through readTextFile. The dialog opens
		/// in the current dictionary's folder, or in dictionariesFolder when the dictionary is
		/// unnamed.
		/// </summary>
		public static void menuMerge_Click()
		{
			OpenFileDialog openFileDialog = new OpenFileDialog();

			myDictionaryEditor.statusWord.Text = "";
			myDictionaryEditor.statusAction.Text = "";
			if (dictionaryFileName == dictionaryFileUnnamed)
				openFileDialog.InitialDirectory = dictionariesFolder;
			else
				openFileDialog.InitialDirectory = Path.GetDirectoryName(dictionaryFileName);
			openFileDialog.Filter = "All files (*.*)|*.*";
			openFileDialog.FilterIndex = 1 ;

			if (openFileDialog.ShowDialog() == DialogResult.OK)
			{
				string fileName = openFileDialog.FileName;
				// clear the prompt behind the other windows
				myDictionaryEditor.Refresh();
				if (fileName != "")
					readTextFile(fileName);
			}
			myDictionaryEditor.newWord.SelectionStart = myDictionaryEditor.newWord.Text.Length;
		}
		#endregion
		#region Event menuSave_Click called when save button clicked

		/// <summary>
		/// Writes the dictionary to its own file. A provided dictionary is overwritten only when
		/// the user agrees; otherwise, and for an unnamed dictionary, saving goes through Save As.
		/// </summary>
		public static void menuSave()
		{
			if (dictionaryFileName != dictionaryFileUnnamed && isReservedDictionaryName(dictionaryFileName) &&
				DialogResult.No == MessageBox.Show("'" + Path.GetFileNameWithoutExtension(dictionaryFileName) +
				"' is one of the provided dictionaries.  Changes to this dictionary could be lost during a re-install.  " +
				"It is recommended you save your changes into a different dictionary.  Do you want to overwrite the " +
				"provided dictionary?", "",
				MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2))
			{
				menuSaveAs_Click();
				return;
			}
			if (dictionaryFileName == dictionaryFileUnnamed)
				menuSaveAs_Click();
			else
			{
				writeBinaryDictionary(dictionaryFileName);
				myDictionaryEditor.statusWord.Text = "dictionary";
				myDictionaryEditor.statusAction.Text = "saved";
				modified = false;
			}
		}
		#endregion
		#region Event menuSaveAs_Click called when save as button clicked

		/// <summary>
		/// Asks for a name and saves to dictionariesFolder as name.dct; an empty answer saves
		/// nothing. An existing file is replaced only after confirmation. The saved file becomes
		/// the current dictionary, and the dictionary menu is rebuilt to list it.
		/// </summary>
		public static void menuSaveAs_Click()
		{
			clearStatus();
			myDictionaryEditor.newWord.SelectionStart = myDictionaryEditor.newWord.Text.Length;

			// need to prompt for dictionary name...
			string fileName;	
			fileName = textPrompt.ask("Enter new dictionary name:", "Dictionary name?", myDictionaryEditor);
			if (fileName != "")
			{
				// strip off any extension and path if provided
				fileName = Path.GetFileNameWithoutExtension(fileName);
				// Any folder or extension in the answer is dropped first, so Mine.txt is saved as
				// Mine.dct in dictionariesFolder.
				fileName = Path.Combine(dictionariesFolder, fileName) + ".dct";
				if (File.Exists(fileName))
				{
					if (DialogResult.No == MessageBox.Show(Path.GetFileNameWithoutExtension(fileName) +
						" dictionary already exists.\n\nDo you want to replace it?",
						"Replace dictionary?",
						MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2))
						return;
				}
				writeBinaryDictionary(fileName);
				myDictionaryEditor.statusWord.Text = "dictionary";
				myDictionaryEditor.statusAction.Text = "saved";
				dictionaryFileName = fileName;
				myDictionaryEditor.dictionaryName.Text = Path.GetFileNameWithoutExtension(dictionaryFileName);
				modified = false;
				initializeUseDictionaries();
			}
		}
		#endregion
		#region Methods wordsWithLength, getWordIndexedWithLength, getWordIndexedWithLength


		#region Often used buffers...
		/// <summary>
		/// Word counts by letter count, filled for indexes 2 to 16.
		/// </summary>
		static int[] wordsByLength = new int[17];
		#endregion
		/// <summary>
		/// Set by each operation that changes which words exist, so countWordLengths recounts only
		/// when the cached counts are stale.
		/// </summary>
		static bool countWordsByLength = true;

		/// <summary>
		/// Recounts wordsByLength by decoding every entry of every block, and only when the counts
		/// are stale; the flag is cleared first.
		/// </summary>
		static void countWordLengths()
		{
			int i, j, k, numWords;
			myString word = new myString();
			// only recalculated if dictionary changed
			if (!countWordsByLength)
				return;
			countWordsByLength = false;
			for (i = 2; i <= wordsByLength.GetUpperBound(0); i++)
				wordsByLength[i] = 0;
			for (i = 0; i < 26; i++)
				for (j = 0; j < 26; j++)
					if (dictIndex[i, j] != -1)
					{
						int index = dictIndex[i, j];
						numWords = dictArray[index++];
						for (k = 0; k < numWords; )
						{
							k += decodeWord(i, j, k + index, word);
							wordsByLength[word.length]++;
						}
					}
		}

		/// <summary>
		/// Number of words whose length lies in minLength..maxLength inclusive, taken from the
		/// cached counts; both bounds must lie within 0 to 16. Example: (3, 3) counts only
		/// three-letter words.
		/// </summary>
		public static int wordsWithLength(int minLength, int maxLength)
		{
			int tot = 0;
			countWordLengths();
			for (int i = minLength; i <= maxLength; i++)
				tot += wordsByLength[i];
			return tot;
		}

		// these static variables support the following method...
		static int indexedI = -1;
		/// <summary>
		/// The indexed fields form a cursor shared by the find methods: prefix indexes, an int
		/// offset within the block, the block's first entry position and int count, the current
		/// entry's size, and its text. indexedI of -1 means no word was found.
		/// </summary>
		static int indexedJ;
		static int indexedK;
		static int indexedDictArrayIndex;
		static int indexedNumWords;
		/// <summary>
		/// Where findNextWordIndexedWithLength began. -1 means not yet recorded, and
		/// findWordIndexedWithLength resets it so each new search starts fresh.
		/// </summary>
		static int indexedIStart = -1;
		static int indexedJStart;
		static int indexedKStart;
		static int indexedKIncrement;
		static myString indexedWord = new myString();

		/// <summary>
		/// Moves the cursor to the index-th word, counting from 0 in prefix order aa to zz, among
		/// words whose length lies in minLength..maxLength. Example: with 'cat', 'cater' and 'dog'
		/// and lengths 3 to 3, index 1 skips 'cater' and stops on 'dog'. If too few words qualify,
		/// indexedI ends as -1.
		/// </summary>
		static void findWordIndexedWithLength(int index, int minLength, int maxLength)
		{
			int numSoFar = 0;
			indexedIStart = -1;
			for (indexedI = 0; indexedI < 26; indexedI++)
				for (indexedJ = 0; indexedJ < 26; indexedJ++)
					if (dictIndex[indexedI, indexedJ] != -1)
					{
						indexedDictArrayIndex = dictIndex[indexedI, indexedJ];
						indexedNumWords = dictArray[indexedDictArrayIndex++];
						for (indexedK = 0; indexedK < indexedNumWords; )
						{
							indexedKIncrement = decodeWord(indexedI, indexedJ, indexedK + indexedDictArrayIndex, indexedWord);
							if (indexedWord.length >= minLength && indexedWord.length <= maxLength)
							{
								if (numSoFar == index) return;
								numSoFar++;
							}
							indexedK += indexedKIncrement;
						}
					}
			indexedI = -1;
		}

		/// <summary>
		/// Moves the cursor to the next qualifying word after the current one, wrapping from the
		/// last prefix back to the first. The first call after a find records where it began; once
		/// the search returns there it gives up with indexedI -1, so repeated calls visit each
		/// qualifying word once.
		/// </summary>
		static void findNextWordIndexedWithLength(int minLength, int maxLength)
		{
			// first time entered, note this position as the starting position
			// so we know all words have been checked when we loop back around to here
			if (indexedIStart < 0)
			{
				indexedIStart = indexedI;
				indexedJStart = indexedJ;
				indexedKStart = indexedK;
			}
			// Steps past the current entry by its stored size.
			indexedK += indexedKIncrement;
			while (indexedI != indexedIStart || indexedJ != indexedJStart || indexedK != indexedKStart)
			{
				// Leaving a block moves to the next prefix, wrapping after 'zz'. Unused prefixes
				// keep indexedK past indexedNumWords, so skipping continues until a used prefix
				// loads its block at offset 0.
				while (indexedK >= indexedNumWords)
				{
					indexedJ++;
					if (indexedJ >= 26)
					{
						indexedJ = 0;
						indexedI++;
						if (indexedI >= 26)
							indexedI = 0;
					}
					if (dictIndex[indexedI, indexedJ] != -1)
					{
						indexedDictArrayIndex = dictIndex[indexedI, indexedJ];
						indexedNumWords = dictArray[indexedDictArrayIndex++];
						indexedK = 0;
					}
				}
				// Coming back to the start at the first word of its prefix happens here, not in
				// the while test above.
				if (indexedI == indexedIStart && indexedJ == indexedJStart && indexedK == indexedKStart)
					break;
				indexedKIncrement = decodeWord(indexedI, indexedJ, indexedK + indexedDictArrayIndex, indexedWord);
				if (indexedWord.length >= minLength && indexedWord.length <= maxLength)
					return;
				indexedK += indexedKIncrement;
			}
			indexedI = -1;
		}

		/// <summary>
		/// Returns the word findWordIndexedWithLength reached, or an empty string when index is
		/// past the last qualifying word.
		/// </summary>
		public static string getWordIndexedWithLength(int index, int minLength, int maxLength)
		{
			findWordIndexedWithLength(index, minLength, maxLength);
			if (indexedI >= 0)
				return indexedWord.toString();
			return "";
		}

		/// <summary>
		/// Like the overload above, but when the index-th word fails indexedWord.contains(letters),
		/// later qualifying words are tried, wrapping around. The first that passes is returned,
		/// and an empty string means none did, so a result may come before index in prefix order.
		/// </summary>
		public static string getWordIndexedWithLength(int index, int minLength, int maxLength, string letters)
		{
			findWordIndexedWithLength(index, minLength, maxLength);
			// quit loop if all words exhausted without containing the filter foundation letter
			while (indexedI >= 0)
			{
				if (indexedWord.contains(letters))
					return indexedWord.toString();
				findNextWordIndexedWithLength(minLength, maxLength);
			}
			return ""; // no word found
		}
		#endregion



	}
}
