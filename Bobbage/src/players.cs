namespace DalbeTro
{
	/// <summary>
	/// One player's results: the boards played (room for as many as game.replayLetters holds, 100) and the score.
	/// </summary>
	public class players
	{
		public int numBoards;
		public boardResults[] boards;
		public int score;

		public players()
		{
			numBoards = 0;
			boards = new boardResults[100];
			score = 0;
		}
	}
}
