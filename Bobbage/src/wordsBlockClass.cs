/*
 * Groups a bufferedBlock, an ID array and two 26-by-26 tables, one of ints and one of shorts, all
 * zero on creation. The offset and size properties forward to the block, which sets where its byte
 * reads start.
 */
namespace DalbeTro
{
	public class wordsBlockClass
	{
		public int[,] firstLetters;
		public short[,] firstLettersCount;

		public bufferedBlock block;

		public int[] wordIDs;		

		public wordsBlockClass()
		{
			block = new bufferedBlock();			
			firstLetters = new int[26,26];
			firstLettersCount = new short[26,26];
		}

		public int blockFileSize {set{block.blockFileSize=value;}get{return block.blockFileSize;}}
		public long blockFileOffset {set{block.blockFileOffset=value;}get{return block.blockFileOffset;}}
	}
}
