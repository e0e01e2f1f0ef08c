namespace DalbeTro
{
	/// <summary>
	/// Asks for the letters of the next board ("enter board" in the options).
	/// </summary>
	struct enterBoard
	{
		/// <summary>
		/// Returns false when the prompt is cancelled (the dice are then rolled as usual);
		/// otherwise letters holds upper-case letters, at most one '?' and one '#', no more than
		/// the tray holds (two rows of the board).
		/// </summary>
		public static bool ask(out string letters)
		{
			int most = 2 * (options.numberOfLetters > 18 ? 12 : 9);
			while (true)
			{
				letters = textPrompt.ask("Letters for the next board (A-Z, ? and # for wildcards):", "Enter Board", common.gameMainWindow).Trim().ToUpper();
				if (letters.Length == 0)
					return false;
				bool valid = letters.Length <= most;
				foreach (char letter in letters)
					if (!(letter >= 'A' && letter <= 'Z') && letter != '?' && letter != '#')
						valid = false;
				if (letters.IndexOf('?') != letters.LastIndexOf('?') || letters.IndexOf('#') != letters.LastIndexOf('#'))
					valid = false;
				if (valid)
					return true;
				System.Windows.Forms.MessageBox.Show("Enter up to " + most + " letters, with at most one '?' and one '#'.");
			}
		}
	}
}
