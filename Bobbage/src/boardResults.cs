namespace DalbeTro
{
    /// <summary>
    /// Results for one game board
    /// </summary>
    public struct boardResults
    {
        /// <summary>
        /// Number of dice on one side of the game board
        /// </summary>
        public int boardSize;
        /// <summary>
        /// Y location above which letters are in use
        /// </summary>
        public int diceRow;
        /// <summary>
        /// Score for this board
        /// </summary>
        public int boardScore;
        /// <summary>
        /// Penalty for this board
        /// </summary>
        public int boardPenalty;
        /// <summary>
        /// Final contents of board
        /// </summary>
        public char[,] gameBoard;
        /// <summary>
        /// Letters chosen for this board
        /// </summary>
        public string letters;
        /// <summary>
        /// Wild Card Letters
        /// </summary>
        public string wildCardLetters;
    }
}
