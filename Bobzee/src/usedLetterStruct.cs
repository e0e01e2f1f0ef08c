/*
 * Declares a value type holding two public integers, copied whenever assigned.
 */
using System.Windows.Forms;


namespace DalbeTro{
	struct usedLetterStruct{
		public int i;
		public int j;
	}
}
