/*
 * Holds a key of up to three ints and compares it with entries in the shared dictionary.dictArray
 * at a given position: exact match, ordering, and prefix match by letter count. The ints are
 * filled in order through the indexer, which sets the length every comparison uses.
 */
namespace DalbeTro
{
	internal class dictWordClass
	{
		public int[] words;
		public int length;

		const int notExtraWordMask = 0x7FFFFFFF;
		static readonly int[] wordMasks = new int[] {0,0,0,0x3E000000,0x3FF00000,
										    0x3FFF8000,0x3FFFFC00,0x3FFFFFE0,0x3FFFFFFF};		
		const int extraWordMask = unchecked((int)0x80000000);

		public dictWordClass()
		{
			words = new int[3];
			length = 0;
		}

		public int this[int index]
		{
			get
			{
				return words[index];
			}
			set
			{
				words[index] = value;
				// Length follows the last index written, so the ints must be set in ascending
				// order; writing index 0 afterwards drops length back to 1.
				length = index+1;
			}
		}


		public bool equal(int index)
		{
			// Raw ints are compared here, top bit included, unlike lessThan, which masks it off.
			if (words[0] == dictionary.dictArray[index])
				if (length == 1)
					return true;
				else
				{
					if (words[1] == dictionary.dictArray[index+1])
						if (length == 2)
							return true;
						else
						{
							if (words[2] == dictionary.dictArray[index+2])
								return true;
						}
				}
			return false;
		}

		public bool lessThan(int index)
		{
			int a = notExtraWordMask & words[0];
			int b = notExtraWordMask & dictionary.dictArray[index];

			if (a < b)
				return true;
			if (a > b)
				return false;
			// With equal first ints, a one-int key is less only when the dictionary int is
			// negative, meaning that entry continues into the next int.
			if (length == 1)
				return dictionary.dictArray[index] < 0;
			if (dictionary.dictArray[index] >= 0)
				return false;

			a = notExtraWordMask & words[1];
			b = notExtraWordMask & dictionary.dictArray[index+1];

			if (a < b)
				return true;
			if (a > b)
				return false;
			if (length == 2)
				return dictionary.dictArray[index+1] < 0;
			if (dictionary.dictArray[index+1] >= 0)
				return false;
			return words[2] < dictionary.dictArray[index+2];
		}

		public bool starts(int wordLength, int index)
		{
			// Lengths 0 to 2 select a zero mask, so they match only when words[0] is zero.
			if (wordLength <= 8)
				return words[0] == (wordMasks[wordLength] & dictionary.dictArray[index]);
			
			// Lengths 9 to 14 spill into the second int, whose letters start at mask 3 as the first
			// int's do, so wordLength-6 picks its mask (and wordLength-12 in the third int).
			if (wordLength <= 14)
			{
				if (words[0] != dictionary.dictArray[index])
					return false;
				return words[1] == (wordMasks[wordLength-6] & dictionary.dictArray[index+1]);
			}
			
			if (words[0] != dictionary.dictArray[index])
				return false;
			if (words[1] != dictionary.dictArray[index+1])
				return false;
			return words[2] == (wordMasks[wordLength-12] & dictionary.dictArray[index+2]);
		}
	}
}
