/*
 * Plain data record: a word, its type, and arrays of variants, synonyms, definitions and examples.
 */
namespace DalbeTro
{
	public class defClass
	{		
		public string word;
		public string type;
		public string[] variants;
		public string[] synonyms;		
		public string[] definitions;
		public string[] examples;

		public defClass()
		{
		}
	}
}
