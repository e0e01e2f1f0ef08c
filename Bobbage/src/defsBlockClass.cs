/*
 * Pairs a bufferedBlock with an int ID array; both properties forward offset and size to the
 * block.
 */
namespace DalbeTro
{
	public class defsBlockClass
	{
		public bufferedBlock block;		
		public int[] defIDs;

		public defsBlockClass()
		{
			block = new bufferedBlock();				
		}

		public int blockFileSize {set{block.blockFileSize=value;}get{return block.blockFileSize;}}
		public long blockFileOffset {set{block.blockFileOffset=value;}get{return block.blockFileOffset;}}
	}
}
