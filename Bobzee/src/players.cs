/*
 * Holds one player's game state: a grid of letters, a score for each category paired with a used
 * flag, and running totals. reset reallocates the grid using game's row and letter counts, clears
 * it through game.clearLetters, then places each cell at its column and row times game.letterSize,
 * and finally zeroes every score and total and clears every used flag.
 */
namespace DalbeTro
{
  public class players
  {
    public letterStruct[,] letters;
    public int letters2, letters3, letters4, letters5, letters6,   word1, words2, words3, consonants, vowels, bobzee, chance;
    public bool usedLetters2, usedLetters3, usedLetters4, usedLetters5, usedLetters6, usedWord1, usedWords2, usedWords3,
                usedConsonants, usedVowels, usedBobzee, usedChance;
    public int subtotal, bonus, leftTotal, rightTotal, grandTotal;

    public void reset()
    {
      int row, col;

      letters = new letterStruct[game.numberOfLetterRows, game.numberOfLetters];

      game.clearLetters(letters);

      for (row = 0; row<=letters.GetUpperBound(0); row++)
        for (col = 0; col<=letters.GetUpperBound(1); col++)
        {
          // For example, with a letterSize of 20, cell [1,3] gets x=60 and y=20.
          letters[row, col].x = col * game.letterSize;
          letters[row, col].y = row * game.letterSize;
        }

      letters2 = 0;
      letters3 = 0;
      letters4 = 0;
      letters5 = 0;
      letters6 = 0;
      word1 = 0;
      words2 = 0;
      words3 = 0;
      consonants = 0;
      vowels = 0;
      bobzee = 0;
      chance = 0;
      subtotal = 0;
      bonus = 0;
      leftTotal = 0;
      rightTotal = 0;
      grandTotal = 0;
      usedLetters2 = false;
      usedLetters3 = false;
      usedLetters4 = false;
      usedLetters5 = false;
      usedLetters6 = false;
      usedWord1 = false;
      usedWords2 = false;
      usedWords3 = false;
      usedConsonants = false;
      usedVowels = false;
      usedBobzee = false;
      usedChance = false;
    }
  }
}
