/*
 * Holds one letter's character, die index, position, display character and drawing state.
 */
namespace DalbeTro
{
	public struct letterStruct 
	{
		public char value; 
		public int dieIndex;
		public int x;
		public int y;
		public char displayValue; 
		public bool selected; 
		public bool italic;
		public game.letterBitmaps letterBitmap;
	}
}
