namespace DalbeTro
{
using System;

//-----------------------------------------------------------------------------------------------
/// <summary>
/// A C#-style string class that uses external bytes and avoids unnecessary allocations.
/// </summary>
public class myString
	{
	/// <summary>
	/// minSize applies to the size, string and default constructors, but not to the (char, count)
	/// constructor.
	/// </summary>
	private const int minSize = 16; // Minimum number of bytes in MyString
	/// <summary>
	/// Characters at and beyond length are stale leftovers; only chars[0..length-1] is the value.
	/// </summary>
	public char[] chars; // The array of characters
	public int length; // The number of characters in MyString
	//-----------------------------------------------------------------------------------------------
	//Constructor
	//-----------------------------------------------------------------------------------------------
	public myString
		(int size // Size in bytes of external buffer
		)
	//-----------------------------------------------------------------------------------------------
		{
		// Capacity is fixed here. append and fromString never grow the array, so the capacity
		// must cover the longest value they assign; copy grows it as needed.
		chars = new char[Math.Max(size, minSize)];
		length = 0;
		}

	//-----------------------------------------------------------------------------------------------
	//Constructor
	//-----------------------------------------------------------------------------------------------
	public myString
		(string word // Initial value of MyString
		)
	//-----------------------------------------------------------------------------------------------
		{
		length = word.Length;
		chars = new char[Math.Max(length, minSize)];
		for (int i=0; i<length; i++)
			chars[i] = word[i];
		}

	//-----------------------------------------------------------------------------------------------
	//Constructor
	//-----------------------------------------------------------------------------------------------
	public myString
		(char c,	// c - Initial value of MyString
		 int count // count - Number of occurances of c in MyString
		 )
	//-----------------------------------------------------------------------------------------------
		{
		length = count;
		// This array holds exactly count characters with no spare room, so appending to the result
		// goes past the end.
		chars = new char[count];
		for (int i=0; i<count; i++)
			chars[i] = c;
		}

	//-----------------------------------------------------------------------------------------------
	//Constructor
	//-----------------------------------------------------------------------------------------------
	public myString()
	//-----------------------------------------------------------------------------------------------
		{
		//Default constructor
		chars = new char[minSize];
		length = 0;
		}

	//-----------------------------------------------------------------------------------------------
	//Index - Return the character at specified location.
	//-----------------------------------------------------------------------------------------------
	public char this[int index]
	//-----------------------------------------------------------------------------------------------
		{
		//Get the character
		get { return chars[index]; }
		//Set the character
		set { chars[index] = value; }
		}
	//-----------------------------------------------------------------------------------------------
	//Clear - Make the string empty
	//-----------------------------------------------------------------------------------------------
	public void clear()
	//-----------------------------------------------------------------------------------------------
		{
		// Only the length is reset; the buffer is kept for reuse.
		length = 0;
		}
	//-----------------------------------------------------------------------------------------------
	//FromChar - Assign a char to MyString.
	//-----------------------------------------------------------------------------------------------
	public void fromChar
		(char inChar	// inChar - Assign this char to MyString
		)
	//-----------------------------------------------------------------------------------------------
		{
		chars[0] = inChar;
		length = 1;
		}
	//-----------------------------------------------------------------------------------------------
	//FromString - Assign a string to MyString.
	//-----------------------------------------------------------------------------------------------
	public void fromString
		(string inString	// inString - Assign this string to MyString
		)
	//-----------------------------------------------------------------------------------------------
		{
		for (int i=0; i < inString.Length; i++)
			chars[i] = inString[i];
		length = inString.Length;
		}
	//-----------------------------------------------------------------------------------------------
	//ToString - Convert MyWord to a string object
	//-----------------------------------------------------------------------------------------------
	public string toString()
	//-----------------------------------------------------------------------------------------------
		{
	    return new string(chars, 0, length);
		}
	//-----------------------------------------------------------------------------------------------
	//Initialize - Initialize an array of words.
	//-----------------------------------------------------------------------------------------------
	public static void initialize
		(ref myString[] myStringArray	// myStringArray - Array of words that will be initialized
		)
	//-----------------------------------------------------------------------------------------------
		{
		// Every slot gets its own empty myString. The copy, add and insert methods write into
		// existing instances rather than assigning references.
		for (int i = myStringArray.GetUpperBound(0); i >= 0; i--)
			myStringArray[i] = new myString();
		}
	//-----------------------------------------------------------------------------------------------
	//Copy - Copy an array of words.
	//-----------------------------------------------------------------------------------------------
	public static void copy
		(myString[] fromArray,			// fromArray - Copy this array of words
		 ref myString[] toArray,			// toArray - Into this array. It's automatically grown if too small.
		 int numElements						// numElements - Number of elements to copy
		)
	//-----------------------------------------------------------------------------------------------
		{
		// A replacement array is freshly initialized, and its old contents are not carried over.
		if (toArray.GetUpperBound(0) <= numElements)
			{
			toArray = new myString[numElements];
			initialize(ref toArray);
			}

		for (int i = 0; i < numElements; i++)
			toArray[i].copy(fromArray[i]);
		}
	//-----------------------------------------------------------------------------------------------
	//Add - Add a word to an array of words. Automatically expand array if necessary.
	//
	//Returns - The index in myStringArray
	//-----------------------------------------------------------------------------------------------
	public static int add
		(ref myString[] myStringArray,	// myStringArray - Array of words
		 ref int numWords,		// numWords - Number of words
		 myString word					// word - Word to add
		)
	//-----------------------------------------------------------------------------------------------
    {
    //If no room for another element, then create a new array with 10 more elements
    if (myStringArray.GetUpperBound(0) < numWords)
        {
        // Growing adds 10 slots. New slots get fresh instances because the copy below writes into
        // the existing object at that index.
        myString[] newStringArray = new myString[numWords + 10];
        myStringArray.CopyTo(newStringArray, 0);
	    for (int i=numWords; i<numWords+10; i++)
	      	newStringArray[i] = new myString();
        myStringArray = newStringArray;
        }

    //Add new string to array
    myStringArray[numWords++].copy(word);
    return numWords - 1;
    }
	//-----------------------------------------------------------------------------------------------
	//Insert - Insert a word in an array of words. Automatically expand array if necessary.
	//
	//Returns - The index in myStringArray
	//-----------------------------------------------------------------------------------------------
	public static int insert
		(ref myString[] myStringArray,	// myStringArray - Array of words
		 ref int numWords,		// numWords - Number of words
		 myString word					// word - Word to insert
		)
	//-----------------------------------------------------------------------------------------------
    {
    //If no room for another element, then create a new array with 10 more elements
    if (myStringArray.GetUpperBound(0) < numWords)
        {
        myString[] newStringArray = new myString[numWords + 10];
        myStringArray.CopyTo(newStringArray, 0);
        for (int i=numWords; i<numWords+10; i++)
      	   newStringArray[i] = new myString();
        myStringArray = newStringArray;
        }

     //Search for a greater element and insert in its place
    for (int i=0; i < numWords; i++)
        if (word < myStringArray[i])
            {
            // Contents are shifted by value copy from the end down to i; slot numWords is free
            // because of the growth check above.
            for (int j=numWords; j > i; j--)
                myStringArray[j].copy(myStringArray[j-1]);
            myStringArray[i].copy(word);
            numWords++;
            return i;
            }

    //Add to the end of the list
    myStringArray[numWords++].copy(word);
    return numWords - 1;
    }
	//-----------------------------------------------------------------------------------------------
	//Remove - Remove a word from an array of words.
	//
	//Returns - True if the word is removed, false if the word is not in the array.
	//-----------------------------------------------------------------------------------------------
	public static bool remove
		(myString[] myStringArray,	// myStringArray - Array of words
		 ref int numWords,		// numWords - Number of words
		 myString word					// word - Word to remove
		)
	//-----------------------------------------------------------------------------------------------
    {
    // Only the first match is removed. Later entries are shifted down one slot by copying.
    for (int i=0; i < numWords; i++)
        if (myStringArray[i] == word)
            {
            for (int j=i+1; j < numWords; j++)
                myStringArray[j-1].copy(myStringArray[j]);
            numWords--;
            return true;
            }
    return false;
    }
	//-----------------------------------------------------------------------------------------------
	//InList - Is a word in an array of words?
	//
	//Returns - If the word is in the array.
	//-----------------------------------------------------------------------------------------------
	public static bool inList
		(myString[] myStringArray,	// myStringArray - Array of words
		int numWords,		// numWords - Number of words
		myString word					// word - Word to find
		)
	//-----------------------------------------------------------------------------------------------
    {
    for (int i=0; i < numWords; i++)
        if (myStringArray[i] == word)
            return true;
    return false;
    }
	//-----------------------------------------------------------------------------------------------
	//Contains - Check if string contains the letters. If letters contains duplicate characters
	//then string must also contain the duplicate characters
	//
	//Returns - If the string contains the letters.
	//-----------------------------------------------------------------------------------------------
  	public bool contains
		(string letters	// letters - Letters to find
		)
	//-----------------------------------------------------------------------------------------------
		{
		// Duplicates count. If letters has "ee", the word must contain at least two 'e'. For the
		// i-th letter, count is how many times it occurs in letters up to and including i.
		for (int i = 0; i < letters.Length; i++)
			{
			//Copy count of instance in letters
			int count = 1;
			for (int j = 0; j < i; j++)
				if (letters[i] == letters[j]) count++;

			//Decrement count if letter found in word
			bool foundLetter = false;
			// That occurrence is found once the word holds count copies of the letter.
			for (int j = 0; j < length; j++)
					if (letters[i] == chars[j])
						{
						count--;
						if (count <= 0)
							{
							foundLetter = true;
							break;
							}
						}
			if (!foundLetter) return false;
			}
		return true;
		}

		//---------------------------------------------------------------------------------------------
		//EQ
		//Determines whether the two Strings are equal
		//---------------------------------------------------------------------------------------------
  		public static bool operator== (myString stringA, myString stringB)
			{
			// Only the first length characters are compared, so stale buffer contents past length
			// never affect equality.
			for (int i = 0; i < stringA.length; i++)
				{
				if (i >= stringB.length) return false;
				if (stringA.chars[i] != stringB.chars[i]) return false;
				}

			if (stringB.length != stringA.length) return false;
			else return true;
			}

		//---------------------------------------------------------------------------------------------
		//EQ
		//Determines whether the two Strings are equal
		//---------------------------------------------------------------------------------------------
  		public static bool operator== (myString stringA, string stringB)
			{
			for (int i = 0; i < stringA.length; i++)
				{
				if (i >= stringB.Length) return false;
				if (stringA.chars[i] != stringB[i]) return false;
				}

			if (stringB.Length != stringA.length) return false;
			else return true;
			}

		//---------------------------------------------------------------------------------------------
		//Equals
		//---------------------------------------------------------------------------------------------
		public override bool Equals(object obj)
			{
			// Null and an object of another type are not equal to a myString.
			if (obj is myString && this == (myString)obj) return true;
			else return false;
			}
		//---------------------------------------------------------------------------------------------
		//Gethashcode
		//---------------------------------------------------------------------------------------------
		public override int GetHashCode()
			{
			// The hash is the length. Equal strings have equal lengths, so this agrees with ==,
			// though all strings of one length share a bucket.
			return length;
			}

		//---------------------------------------------------------------------------------------------
		//NE
		//Determines whether the two Strings are not equal
		//---------------------------------------------------------------------------------------------
   	public static bool operator!= (myString stringA, myString stringB)
			{
			for (int i = 0; i < stringA.length; i++)
				{
				if (i >= stringB.length) return true;
				if (stringA.chars[i] != stringB.chars[i]) return true;
				}

			if (stringB.length != stringA.length) return true;
			else return false;
			}

		//---------------------------------------------------------------------------------------------
		//NE
		//Determines whether the two Strings are not equal
		//---------------------------------------------------------------------------------------------
   	public static bool operator!= (myString stringA, string stringB)
			{
			for (int i = 0; i < stringA.length; i++)
				{
				if (i >= stringB.Length) return true;
				if (stringA.chars[i] != stringB[i]) return true;
				}

			if (stringB.Length != stringA.length) return true;
			else return false;
			}

		//---------------------------------------------------------------------------------------------
		//GT
		//Determines whether stringA is lexicographically greater than stringB
		//---------------------------------------------------------------------------------------------
		public static bool operator> (myString stringA, myString stringB)
			{
			// Characters are compared by UTF-16 code, so the order is case-sensitive. A longer
			// string with an equal prefix is greater, so "abc" > "ab".
			for (int i = 0; i < stringA.length; i++)
				{
				if (i >= stringB.length) return true;
				if (stringA.chars[i] > stringB.chars[i]) return true;
				else if (stringA.chars[i] < stringB.chars[i]) return false;
				}
			if (stringB.length != stringA.length) return false;
			else return false;
			}

		//---------------------------------------------------------------------------------------------
		//GT
		//Determines whether stringA is lexicographically greater than stringB
		//---------------------------------------------------------------------------------------------
		public static bool operator> (myString stringA, string stringB)
			{
			for (int i = 0; i < stringA.length; i++)
				{
				if (i >= stringB.Length) return true;
				if (stringA.chars[i] > stringB[i]) return true;
				else if (stringA.chars[i] < stringB[i]) return false;
				}
			if (stringB.Length != stringA.length) return false;
			else return false;
			}

		//---------------------------------------------------------------------------------------------
		//LT
		//Determines whether stringA is lexicographically lesser than stringB
		//---------------------------------------------------------------------------------------------
		public static bool operator< (myString stringA, myString stringB)
			{
			// A shorter string with an equal prefix is less, so "ab" < "abc"; insert depends on
			// this ordering.
			for (int i = 0; i < stringA.length; i++)
				{
				if (i >= stringB.length) return false;
				if (stringA.chars[i] < stringB.chars[i]) return true;
				else if (stringA.chars[i] > stringB.chars[i]) return false;
				}
			if (stringB.length != stringA.length) return true;
			else return false;
			}

		//---------------------------------------------------------------------------------------------
		//LT
		//Determines whether stringA is lexicographically lesser than stringB
		//---------------------------------------------------------------------------------------------
		public static bool operator< (myString stringA, string stringB)
			{
			for (int i = 0; i < stringA.length; i++)
				{
				if (i >= stringB.Length) return false;
				if (stringA.chars[i] < stringB[i]) return true;
				else if (stringA.chars[i] > stringB[i]) return false;
				}
			if (stringB.Length != stringA.length) return true;
			else return false;
			}

	//-----------------------------------------------------------------------------------------------
	//Append - Add a char to the end of MyString
	//-----------------------------------------------------------------------------------------------
	public void append
		(char newChar							// newChar - Char to add
		)
	//-----------------------------------------------------------------------------------------------
		{
		// There is no bounds growth; appending past chars.Length throws IndexOutOfRangeException.
		chars[length++] = newChar;
		}

	//-----------------------------------------------------------------------------------------------
	//Append - Add two chars to the end of MyString
	//-----------------------------------------------------------------------------------------------
	public void append
		(char newChar1,					// newChar1 - Char to add first
		 char newChar2					// newChar2 - Char to add second
		)
	//-----------------------------------------------------------------------------------------------
		{
		chars[length++] = newChar1;
		chars[length++] = newChar2;
		}
	//-----------------------------------------------------------------------------------------------
	//Copy - Copy a word to another word
	//-----------------------------------------------------------------------------------------------
	public void copy
		(myString inString			// inString - Assign this myString to MyString
		)
	//-----------------------------------------------------------------------------------------------
		{
		// A destination buffer shorter than inString.length is replaced by one that fits.
		if (chars.Length < inString.length)
			chars = new char[inString.length];
		for (int i=0; i < inString.length; i++)
			chars[i] = inString.chars[i];
		length = inString.length;
		}
	}
}
