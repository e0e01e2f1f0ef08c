/*
 * Tracks a player's score and an array of rounds that starts null and that addRound grows by one
 * new rounds entry per call.
 */
namespace DalbeTro
{
    public class players
    {
        public int score;
        public rounds[] round;
        public players()
        {
            score = 0;
            round = null;
        }
        public void addRound()
        {
            if (round == null)
            {
                round = new rounds[1];
                round[0] = new rounds();
            }
            else
            {
                // Upper bound plus two is the old length plus one: three rounds (bound 2) give
                // four slots.
                rounds[] tmp = new rounds[round.GetUpperBound(0) + 2];
                for (int i = 0; i <= round.GetUpperBound(0); i++)
                {
                    tmp[i] = round[i];
                }
                tmp[tmp.GetUpperBound(0)] = new rounds();
                round = tmp;
            }
        }
    }
}
