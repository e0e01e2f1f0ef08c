/*
 * Gives random access to byte regions of a definitions file, and compares or prefix-matches packed
 * words against a shared int array. bufferedBlock serves bytes from a 10000-byte window, read
 * through wordNet.defRW at blockFileOffset plus the requested index, and refills the window on a
 * miss. defsBlockClass and wordsBlockClass each own one such block and forward its offset and size
 * to it. dictWordClass holds up to three packed ints and compares them with dictionary.dictArray
 * from a given index, where a negative entry int means the word continues into the next int.
 */
using System;
using Microsoft.WindowsCE.Forms;

namespace DalbeTro
{
    public class bufferedBlock
    {
        /// <summary>
        /// Number of bytes fetched per refill, and so the most indices one read can cover.
        /// </summary>
        const int bufferSize = 10000;

        private byte[] buffer;
        private int bufferLength;

        public long blockFileOffset;
        public int blockFileSize;

        /// <summary>
        /// Block-relative index whose byte sits in buffer[0]; -1 means nothing has been read yet,
        /// so the first access always loads.
        /// </summary>
        private int currentIndex;

        public bufferedBlock()
        {
            buffer = new byte[bufferSize];
            currentIndex = -1;
        }

        public byte this[int index]
        {
            get
            {
                // A hit needs currentIndex <= index < currentIndex + bufferLength. For example,
                // after a full read at 500, indices 500 to 10499 come from the buffer, while 10500
                // or 499 start a new read at that index, so any step backward reloads.
                if (currentIndex < 0 || currentIndex > index || currentIndex + bufferLength <= index)
                {
                    wordNet.defRW.BaseStream.Position = blockFileOffset + index;
                    currentIndex = index;
                    // A short read near the end of the stream shrinks the window, so later hits
                    // cover only the bytes actually read.
                    bufferLength = wordNet.defRW.Read(buffer, 0, bufferSize);
                    if (bufferLength == 0)
                    {
                        // currentIndex has already moved but bufferLength is 0, so the next access
                        // reloads instead of serving stale bytes.
                        System.Windows.Forms.MessageBox.Show("Error in processing definitions file. Index=" + index.ToString());
                        return 0;
                    }
                    return buffer[0];
                }
                else
                    return buffer[index - currentIndex];
            }
        }
    }

    public class defsBlockClass
    {
        public bufferedBlock block;

        public int[] defIDs;

        public defsBlockClass()
        {
            block = new bufferedBlock();
        }

        public int blockFileSize
        {
            get
            {
                return block.blockFileSize;
            }
            set
            {
                block.blockFileSize = value;
            }
        }

        public long blockFileOffset
        {
            get
            {
                return block.blockFileOffset;
            }
            set
            {
                block.blockFileOffset = value;
            }
        }

    }

    public class wordsBlockClass
    {
        public int[,] firstLetters;
        public short[,] firstLettersCount;
        public bufferedBlock block;
        public int[] wordIDs;

        public wordsBlockClass()
        {
            block = new bufferedBlock();
            // Both tables are 26 by 26 and start zeroed; nothing here fills them.
            firstLetters = new int[26, 26];
            firstLettersCount = new short[26, 26];
        }

        public int blockFileSize
        {
            get
            {
                return block.blockFileSize;
            }
            set
            {
                block.blockFileSize = value;
            }
        }

        public long blockFileOffset
        {
            get
            {
                return block.blockFileOffset;
            }
            set
            {
                block.blockFileOffset = value;
            }
        }
    }

    public class defClass
    {
        public string word;
        public string type;
        public string[] variants;
        public string[] synonyms;
        public string[] definitions;
        public string[] examples;
    }


    class dictWordClass
    {
        private const int notExtraWordMask = 0x7fffffff;
        private const int extraWordMask = unchecked((int)0x80000000);
        /// <summary>
        /// Up to three ints; length counts how many are in use.
        /// </summary>
        public int[] words = new int[3];
        public int length = 0;

        /// <summary>
        /// Every mask has the top bit clear, so a masked int never carries the continuation flag.
        /// </summary>
        static readonly int[] wordMasks = { 0, 0, 0, 0x3E000000, 0x3FF00000, 0x3FFF8000, 0x3FFFFC00, 0x3FFFFFE0, 0x3FFFFFFF };

        public int this[int index]
        {
            get
            {
                return words[index];
            }

            // Setting an index makes it the last one in use, so ints must be written in ascending
            // order; writing index 0 after index 2 cuts length back to 1.
            set
            {
                words[index] = value;
                length = index + 1;
            }
        }

        public bool equal(int index)
        {
            // Compares exactly length ints raw, high bits included, so continuation flags must
            // match as well.
            if (words[0] == dictionary.dictArray[index])
            {
                if (length == 1)
                    return true;
                if (words[1] == dictionary.dictArray[index + 1])
                {
                    if (length == 2)
                        return true;
                    if (words[2] == dictionary.dictArray[index + 2])
                        return true;
                }
            }
            return false;
        }

        public bool lessThan(int index)
        {
            // Clearing the top bit strips the continuation flag, so only the packed value decides
            // order.
            int ta = notExtraWordMask & words[0];
            int tb = notExtraWordMask & dictionary.dictArray[index];

            if (ta < tb)
                return true;
            if (ta > tb)
                return false;
            // With equal first ints, a one-int word sorts before an entry that continues
            // (negative) and not before one that ends here.
            if (length == 1)
                return dictionary.dictArray[index] < 0;

            // The entry ends here but this word goes on, so this word is greater.
            if (dictionary.dictArray[index] >= 0)
                return false;

            ta = notExtraWordMask & words[1];
            tb = notExtraWordMask & dictionary.dictArray[index+1];
            if (ta < tb)
                return true;
            if (ta > tb)
                return false;

            if (length == 2)
                return dictionary.dictArray[index + 1] < 0;

            if (dictionary.dictArray[index + 1] >= 0)
                return false;

            // The third int is compared raw, without masking.
            return (words[2] < dictionary.dictArray[index + 2]);
        }

        /// <summary>
        /// Words longer than 8 letters continue into the second int, and words longer than 14
        /// letters continue into the third; the last int takes the mask that a word with as many
        /// letters in the first int would take (wordLength-6 in the second, wordLength-12 in the
        /// third).
        /// </summary>
        public bool starts(int wordLength, int index)
        {
            // Masks for lengths 0 to 2 are zero, so those lengths match only when words[0] is 0.
            if (wordLength <= 8)
                return words[0] == (wordMasks[wordLength] & dictionary.dictArray[index]);

            // For example, wordLength 11 needs words[0] to equal the whole first entry int, flag
            // included, and words[1] to equal the second int masked with wordMasks[5]. Lengths
            // above 20 would index past the nine-entry mask table.
            if (wordLength <= 14)
            {
                if (words[0] != dictionary.dictArray[index])
                    return false;
                return words[1] == (wordMasks[wordLength - 6] & dictionary.dictArray[index + 1]);
            }

            if (words[0] != dictionary.dictArray[index])
                return false;
            if (words[1] != dictionary.dictArray[index + 1])
                return false;

            return words[2] == (wordMasks[wordLength - 12] & dictionary.dictArray[index + 2]);
        }
    }
}
