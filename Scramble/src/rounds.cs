/*
 * Holds one round's score, letter-buy, letter-move and finished-word counts, all starting at zero,
 * plus a word array that starts null.
 */
namespace DalbeTro
{
    public class rounds
    {
        public int score;
        public int letterBuys;
        public int letterMoves;
        public int wordsFinished;
        public words[] word;
        public rounds()
        {
            score = 0;
            letterBuys = 0;
            letterMoves = 0;
            wordsFinished = 0;
            word = null;
        }
    }
}
