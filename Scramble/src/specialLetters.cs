namespace DalbeTro
{
    public partial struct game
    {
        /// <summary>
        /// Hands the letters of word 0 (upper case) out to the side words: entry i (1 to
        /// options.words) holds the letters side word i must contain, and solving it moves them into
        /// word 0. Every letter goes to exactly one side word; each side word gets one first, the
        /// rest go at random. Entry 0 is unused.
        /// </summary>
        private static string[] selectSpecialLetters(string word)
        {
            string[] specialLetters = new string[options.words + 1];
            for (int i = 1; i <= options.words; i++)
                specialLetters[i] = "";
            string letters = word;
            for (int i = 0; i < word.Length; i++)
            {
                int n = common.randomNumber.Next(letters.Length);
                int side = (i < options.words) ? i + 1 : 1 + common.randomNumber.Next(options.words);
                specialLetters[side] += letters[n];
                letters = letters.Remove(n, 1);
            }
            return specialLetters;
        }
    }
}
