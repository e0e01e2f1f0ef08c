/*
 * Reads single bytes from one region of the definitions stream, starting at blockFileOffset,
 * through a 10000-byte window. A read outside the window seeks to the requested index and refills
 * the window from there.
 */
using System;
using System.Windows.Forms;


namespace DalbeTro
{
	public class bufferedBlock
	{
		private const int bufferSize = 10000;
		byte[] buffer;
		int bufferLength;

		public long blockFileOffset;
		public int blockFileSize;

		/// <summary>
		/// Block-relative index of buffer[0]; -1 means nothing has been loaded yet.
		/// </summary>
		int currentIndex;

		public bufferedBlock()
		{
			buffer = new byte[bufferSize];
			currentIndex = -1;
		}

		public byte this[int index]
		{
			get
			{               
				if (currentIndex<0 || currentIndex>index || currentIndex+bufferLength<=index)
				{
					wordNet.defRW.BaseStream.Position = blockFileOffset + index;
					currentIndex = index;
					bufferLength = wordNet.defRW.Read(buffer, 0, bufferSize);
					if (bufferLength==0)
					{
						// Nothing was read, so bufferLength stays 0 and the next access at this
						// index tries the read again.
						MessageBox.Show("Error in processing definitions file. Index=" + index.ToString());
						return 0;
					}
					return buffer[0];					
				}
				else  
					return buffer[index-currentIndex];
			}
		}
	}
}
