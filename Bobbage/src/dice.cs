namespace DalbeTro
{
	/// <summary>
	/// Bobbage's letter dice: six-faced dice as Bobzee's, enough of them for the largest board.
	/// '?' and '#' are wildcards (any letter); a roll holds at most one of each.
	/// </summary>
	struct dice
	{
		static string[] letterDice = new string[]{
			"IETORL", "SMUNOB", "?EMIGP", "XESYAB", "DSI?RE", "AZICEF", "UWOMPY",
			"VWTEDA", "VKONCV", "EOHRTN", "LGQIFA", "ERDNJA", "HLTSEA",
			"AEIOUS", "RSTLNE", "DGBCMP", "AEIOUY", "HNRSTL", "#AEINT", "KWFHVY",
			"OUAEIR", "TSNRLD", "CMPBGH", "EAIOTN"};
		/// <summary>One score per letter, 'A' through 'Z', as the other games' dice.</summary>
		static int[] letterScores = new int[]{1, 4, 4, 3, 1, 4, 4, 3, 2, 6, 5,
			2, 3, 2,  1, 4, 10, 2, 2, 2, 3, 4, 4, 8, 4, 10};

		public static void initialize()
		{
		}

		/// <summary>The wildcards '?' and '#' score 0.</summary>
		public static int letterScore(char letter)
		{
			if (letter == '?' || letter == '#')
				return 0;
			return letterScores[letter - 'A'];
		}

		/// <summary>
		/// Rolls options.numberOfLetters different dice, picked at random. A second wildcard of
		/// the same kind is rolled again.
		/// </summary>
		public static string roll()
		{
			bool[] used = new bool[letterDice.Length];
			string letters = "";
			while (letters.Length < options.numberOfLetters && letters.Length < letterDice.Length)
			{
				int die = common.randomNumber.Next(letterDice.Length);
				if (used[die])
					continue;
				used[die] = true;
				char letter;
				do
					letter = letterDice[die][common.randomNumber.Next(6)];
				while ((letter == '?' || letter == '#') && letters.IndexOf(letter) >= 0);
				letters += letter;
			}
			return letters;
		}
	}
}
