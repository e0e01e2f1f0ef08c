/*
 * Describes one word through four parallel per-letter arrays (current characters, original
 * characters, special flags and locked flags), plus its text, a position and a size. Both
 * constructors fill each slot with a space or false, and the string constructor keeps the letters
 * only in value, not in chars.
 */
namespace DalbeTro
{
    public class words
    {
        public char[] chars;
        public char[] origChars;
        public bool[] special;
        public bool[] locked;
        public string value;
        /// <summary>
        /// Equals the size of each of the four per-letter arrays, and the constructor loops run up
        /// to it.
        /// </summary>
        public int length;
        public int x;
        public int y;
        public int width;
        public int height;
        public words(int size)
        {
            chars = new char[size];
            origChars = new char[size];
            special = new bool[size];
            locked = new bool[size];
            value = "";
            length = size;
            x = 0;
            y = 0;
            width = 0;
            height = 0;
            for (int i = 0; i < length; i++)
            {
                chars[i] = ' ';
                origChars[i] = ' ';
                special[i] = false;
                locked[i] = false;
            }
        }
        public words(string letters)
        {
            // An empty string gives zero-length arrays, so the fill loop does nothing.
            length = letters.Length;
            chars = new char[length];
            origChars = new char[length];
            special = new bool[length];
            locked = new bool[length];
            value = letters;
            x = 0;
            y = 0;
            width = 0;
            height = 0;
            for (int i = 0; i < length; i++)
            {
                chars[i] = ' ';
                origChars[i] = ' ';
                special[i] = false;
                locked[i] = false;
            }
        }
    }
}
