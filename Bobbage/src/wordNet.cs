/*
 * Looks up English words in a packed binary definitions file and shows their senses in a modal
 * dialog with synonym navigation. readDefinitionsFile loads four part-of-speech sections in the
 * order adjective, adverb, noun, verb. Each section has a word block, grouped into buckets by the
 * first two letters, and a definition block, with ID tables that map entry numbers to offsets.
 * lookupDefinition packs the rest of the word into 5-bit codes and searches the matching bucket in
 * each section through lookupWord and lookupInBlock, retrying stems whose variant forms include
 * the original word; getDefinitions and getDefinition decode the matches.
 * displayDefinition(string, Form) opens the dialog, whose handlers share the static definitions
 * array and the wordStack and defIndexStack history; readDefinitionsFile must run before any
 * lookup.
 */
using System;
using System.Windows.Forms;

namespace DalbeTro
{
    /// <summary>
    /// All members are static, so the struct is never used as a value: it holds the loaded tables
    /// and the state of the one definition dialog open at a time.
    /// </summary>
    public struct wordNet
    {
        /// <summary>
        /// Word index for each part of speech: packed headwords grouped by their first two letters,
        /// each entry pointing at definition IDs. Filled by readBlock and read by every lookup.
        /// </summary>
        public static wordsBlockClass adjWords,
                                      advWords,
                                      nounWords,
                                      verbWords;
        /// <summary>
        /// Definition entries for each part of speech, reached from word entries through
        /// defs.defIDs; each entry lists word IDs and packed gloss text.
        /// </summary>
        public static defsBlockClass adjDefs,
                                     advDefs,
                                     nounDefs,
                                     verbDefs;
        /// <summary>
        /// The open dialog; null outside displayDefinition(string, Form), which resized checks
        /// before touching the buttons.
        /// </summary>
        private static wordNetForm myWordNetForm;
        /// <summary>
        /// Senses of the word being shown; the sense list and the synonym list are built from it in
        /// the same order, so list indexes are array indexes.
        /// </summary>
        private static defClass[] definitions;
        /// <summary>
        /// okButton is created only on the PC platform, so it can stay null.
        /// </summary>
        private static ttButton backButton,
                                okButton;
        /// <summary>
        /// Navigation history. wordStack holds the words shown, newest first, separated by '/'.
        /// defIndexStack holds, for each word below the top, the sense index that was selected when
        /// leaving it, also newest first. Each '/' in wordStack matches one entry in defIndexStack.
        /// </summary>
        private static string wordStack,
                              defIndexStack;
        /// <summary>
        /// Set by readDefinitionsFile and left open in this file after a successful load.
        /// </summary>
        public static System.IO.BinaryReader defRW;
        private static string currentWord;
        /// <summary>
        /// Form that called displayDefinition; it is hidden while the dialog is up and shown again
        /// when the dialog closes.
        /// </summary>
        private static Form parentForm;

        /// <summary>
        /// Hides the calling form; parentForm must already be set by displayDefinition(string,
        /// Form), otherwise the call fails on null.
        /// </summary>
        public static void activated()
        {
            parentForm.Hide();
        }

        /// <summary>
        /// Appends one 5-bit code (0..31) to a bit stream, high bits first, so eight codes fill
        /// five bytes. shiftIndex (0..7) says which of the eight slots comes next and byteIndex
        /// names the byte being filled. Cases that cross a byte boundary put the high bits into the
        /// current byte and the low bits into the next one. A byte is assigned on its first write
        /// and or-ed afterwards. Example: codes 24 then 25 give byte 0 = 192|6 = 198 and byte 1 =
        /// 64.
        /// </summary>
        private static void addPackedCharToBytes(int c, ref int byteIndex, ref int shiftIndex, ref byte[] packedBytes)
        {
            switch (shiftIndex)
            {
                case 0:
                    packedBytes[byteIndex] = (byte)(c << 3);
                    shiftIndex = 1;
                    break;
                case 1:
                    packedBytes[byteIndex++] |= (byte)(c >> 2);
                    // Casting to byte keeps only the two low bits of c, now at the top of the next
                    // byte; the three high bits went into the previous byte on the line above.
                    packedBytes[byteIndex] = (byte)(c << 6);
                    shiftIndex = 2;
                    break;
                case 2:
                    packedBytes[byteIndex] |= (byte)(c << 1);
                    shiftIndex = 3;
                    break;
                case 3:
                    packedBytes[byteIndex++] |= (byte)(c >> 4);
                    packedBytes[byteIndex] = (byte)(c << 4);
                    shiftIndex = 4;
                    break;
                case 4:
                    packedBytes[byteIndex++] |= (byte)(c >> 1);
                    packedBytes[byteIndex] = (byte)(c << 7);
                    shiftIndex = 5;
                    break;
                case 5:
                    packedBytes[byteIndex] |= (byte)(c << 2);
                    shiftIndex = 6;
                    break;
                case 6:
                    packedBytes[byteIndex++] |= (byte)(c >> 3);
                    packedBytes[byteIndex] = (byte)(c << 5);
                    shiftIndex = 7;
                    break;
                case 7:
                    // Slot 7 fills the last five bits exactly, so the byte is complete and the
                    // next code starts a fresh byte at slot 0.
                    packedBytes[byteIndex++] |= (byte)c;
                    shiftIndex = 0;
                    break;
            }
        }

        /// <summary>
        /// Compares a packed search word with an entry's packed bytes at
        /// block[index..index+numPackedBytes-1] byte by byte as unsigned values; a negative result
        /// means the search word sorts first. When one side is a prefix of the other, the shorter
        /// one sorts first. lookupInBlock relies on this order to stop scanning a bucket early.
        /// </summary>
        private static int comparePackedBytes(byte[] packedBytes, wordsBlockClass words, int index, int numPackedBytes)
        {
            // Only the common length is compared; for example, 1 search byte against a 2-byte
            // entry checks byte 0 only, and the length tests below then decide.
            for (int i = 0; i <= Math.Min(packedBytes.GetUpperBound(0), numPackedBytes - 1); i++)
            {
                if (packedBytes[i] < words.block[index + i])
                    return -1;
                if (packedBytes[i] > words.block[index + i])
                    return 1;
            }

            if (packedBytes.GetUpperBound(0) == numPackedBytes - 1)
                return 0;
            // The search word is a byte prefix of the entry, so it sorts first.
            if (packedBytes.GetUpperBound(0) < numPackedBytes - 1)
                return -1;
            return 1;
        }

        /// <summary>
        /// Pops one level of history. Example: "run" with sense 2 selected leads to synonym
        /// "sprint", and "sprint" with sense 0 selected leads to "dash". wordStack is then
        /// "dash/sprint/run" and defIndexStack "0/2". One click leaves "sprint/run" and "2" and
        /// shows "sprint" again with sense 0 selected.
        /// </summary>
        public static void backButton_click(object sender)
        {
            int i = wordStack.IndexOf('/');

            // Only one word on the stack means there is nothing to go back to;
            // displayWordDefinition hides the button in that state.
            if (i < 0)
                return;

            // Drops the current word; the new head is the previous word.
            wordStack = wordStack.Substring(i + 1);

            i = wordStack.IndexOf('/');
            string word;
            if (i < 0)
                word = wordStack;
            else
                word = wordStack.Substring(0, i);

            int defIndex;
            i = defIndexStack.IndexOf('/');
            // Last saved index: the stack becomes empty, matching a wordStack with no '/' left.
            if (i < 0)
            {
                defIndex = int.Parse(defIndexStack);
                defIndexStack = "";
            }
            else
            {
                defIndex = int.Parse(defIndexStack.Substring(0, i));
                defIndexStack = defIndexStack.Substring(i + 1);
            }
            // The word is looked up again rather than cached; this refills the shared definitions
            // array before the list is rebuilt from it.
            lookupDefinition(word, out definitions);
            displayWordDefinition(word, defIndex);
        }

        /// <summary>
        /// Shows the full text of the selected sense and rebuilds its synonym choices. The list
        /// index is used directly on the definitions array, which works because
        /// displayWordDefinition fills the list from that array in order.
        /// </summary>
        public static void definitions_indexChanged()
        {
            myWordNetForm.definition.Text = displayDefinition(definitions[myWordNetForm.definitions.SelectedIndex]);
            displaySynonyms(myWordNetForm.definitions.SelectedIndex);
        }

        /// <summary>
        /// Builds the detail text: the header "(type) word" with its variants, then each gloss, a
        /// SYN line and the examples, with blocks separated by blank lines. Example: type "n", word
        /// "box", variants {"boxes"}, one gloss, synonyms {"case"} and no examples give "(n) box,
        /// boxes\r\n\r\n&lt;gloss&gt;\r\n\r\nSYN:  case".
        /// </summary>
        private static string displayDefinition(defClass definition)
        {
            string text = "(" + definition.type + ") " + definition.word;
            for (int i=0;i <= definition.variants.GetUpperBound(0); i++)
                text += ", " + definition.variants[i];
            for (int i=0;i <= definition.definitions.GetUpperBound(0); i++)
                text += "\r\n\r\n" + definition.definitions[i];
            // The SYN heading is written only when there is at least one synonym; GetUpperBound is
            // -1 for an empty array.
            if (definition.synonyms.GetUpperBound(0) >= 0)
            {
                text += "\r\n\r\nSYN:  ";
                for (int i=0;i <= definition.synonyms.GetUpperBound(0); i++)
                {
                    if (i > 0)
                        text += ", ";
                    text += definition.synonyms[i];
                }
            }
            for (int i=0;i <= definition.examples.GetUpperBound(0); i++)
                text += "\r\n\r\n" + definition.examples[i];
            return text;
        }

        /// <summary>
        /// Public entry point. Returns false without showing anything when no definitions file is
        /// present or the word has no entry. On success it builds the form with the main window's
        /// theme, starts the history with the word alone, and blocks in ShowDialog until the dialog
        /// closes. It then restores the caller, releases the form and returns true.
        /// </summary>
        public static bool displayDefinition(string word, Form parent)
        {
            if (!dictionary.definitionsFilePresent)
            {
                return false;
            }
            // Set before the lookup so that activated and the button handlers have a form to hide
            // or restore.
            parentForm = parent;
            if (lookupDefinition(word, out definitions))
            {
                myWordNetForm = new wordNetForm();

                // The dialog takes the main window's colors, and the definition text box is set to
                // match the form.
                myWordNetForm.BackColor = common.gameMainWindow.BackColor;
                colors.setFormForeColor(myWordNetForm, common.gameMainWindow.ForeColor);

                myWordNetForm.definition.BackColor = myWordNetForm.BackColor;
                myWordNetForm.definition.ForeColor = myWordNetForm.ForeColor;

                // Only the PC platform gets a wrapped OK button; elsewhere okButton keeps its
                // previous value, which resized checks for null.
                if (common.platform.PC)
                {
                    okButton = new ttButton(myWordNetForm.okButton);
                    okButton.click += new ttButton.clickEventHandler(okButton_click);
                }
                backButton = new ttButton(myWordNetForm.backButton);
                backButton.click += new ttButton.clickEventHandler(backButton_click);

                // History starts with this one word and no saved indexes, so the back button is
                // hidden at first.
                wordStack = word;
                defIndexStack = "";
                displayWordDefinition(word, 0);
                // Modal: the lines below run only after the dialog is closed, for example by
                // okButton_click.
                myWordNetForm.ShowDialog();
                parentForm.Visible = true;
                parentForm.BringToFront();
                parentForm.Refresh();
                // Setting the field to null after Dispose lets resized detect that no dialog is
                // open.
                myWordNetForm.Dispose();
                myWordNetForm = null;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Fills the synonym drop-down for sense i, with a "select..." placeholder first and an
        /// "enter word..." choice last. synonyms_indexChanged ignores index 0 and treats that exact
        /// text as a request to type a word, so both strings must stay in step with it.
        /// </summary>
        private static void displaySynonyms(int i)
        {
            myWordNetForm.synLabel.Visible = true;
            myWordNetForm.synonyms.Visible = true;
            myWordNetForm.synonyms.Items.Clear();
            myWordNetForm.synonyms.Items.Add("select...");
            for (int j = 0; j <= definitions[i].synonyms.GetUpperBound(0); j++)
            {
                myWordNetForm.synonyms.Items.Add(definitions[i].synonyms[j]);
            }
            myWordNetForm.synonyms.Items.Add("enter word...");
            // Selecting the placeholder leaves the list waiting for a choice;
            // synonyms_indexChanged returns at once for index 0.
            myWordNetForm.synonyms.SelectedIndex = 0;
        }

        /// <summary>
        /// Rebuilds the header and the sense list for word from the shared definitions array.
        /// Header example: 3 senses give "run -- 3 definitions", and 1 sense gives "run -- 1
        /// definition".
        /// </summary>
        private static void displayWordDefinition(string word, int definitionIndex)
        {
            int numDefinitions = definitions.GetUpperBound(0) + 1;
            myWordNetForm.word.Text = word + " -- " + numDefinitions + " definition" + (numDefinitions > 1 ? "s" : "");
            myWordNetForm.definitions.Items.Clear();
            for (int i=0;i <= definitions.GetUpperBound(0); i++)
                myWordNetForm.definitions.Items.Add("(" + definitions[i].type + ") " + definitions[i].word + " - " + definitions[i].definitions[0]);
            // definitionIndex must be below the number of senses: it is 0 on first display and a
            // saved index when going back.
            myWordNetForm.definitions.SelectedIndex = definitionIndex;
            currentWord = word;
            // Synonyms are refreshed for the selected sense.
            displaySynonyms(definitionIndex);
            // Back is offered only while the history holds more than one word.
            backButton.visible = (wordStack.IndexOf('/') >= 0);
        }

        /// <summary>
        /// Decodes one definition entry at offset index in defs. Byte 0 is the count of word IDs
        /// and byte 1 the count of packed text bytes. These are followed by 2-byte little-endian
        /// word IDs and then the packed text. A word whose text equals word supplies the variant
        /// forms; every other word becomes a synonym. The text is split on ';' into glosses and
        /// quoted examples.
        /// </summary>
        private static defClass getDefinition(string type, string word, defsBlockClass defs, int index, wordsBlockClass words)
        {
            int numVariants = defs.block[index];
            int numDefBytes = defs.block[index + 1];
            int i, k;
            int wordIndex = index + 2;
            int defIndex;
            string rootWord;
            string[] buffer;
            string definitions = "";
            string synonyms = "";
            string examples = "";

            defClass definition = new defClass();
            definition.word = word;
            definition.type = type;
            definition.variants = new string[0];
            for (i = 0; i < numVariants; i++)
            {
                // Little-endian word ID, low byte first; it indexes words.wordIDs to find the
                // word's entry offset.
                defIndex = defs.block[wordIndex] + 256 * defs.block[wordIndex + 1];
                k = words.wordIDs[defIndex];
                wordIndex += 2;
                rootWord = getWord(words, k);
                // The looked-up word is itself among the entry's words; its variants come from its
                // own word entry instead of being listed as a synonym. If it matches more than
                // once, the last match wins.
                if (rootWord == word)
                {
                    definition.variants = getVariantWords(type, word, words, k);
                }
                else
                {
                    // Synonyms are joined with ';' here and split once after the loop.
                    if (synonyms.Length > 0)
                        synonyms += ";";
                    synonyms += rootWord;
                }
            }

            if (synonyms.Length > 0)
                definition.synonyms = synonyms.Split(';');
            else
                definition.synonyms = new string[0];

            // The packed text starts right after the 2 * numVariants ID bytes.
            string source = unpackBytes(defs.block, index + 2 + 2 * numVariants, numDefBytes);
            buffer = source.Split(';');
            for (i=0;i <= buffer.GetUpperBound(0); i++)
            {
                // Pieces are trimmed and empty ones dropped, so "a; b;" yields the glosses "a" and
                // "b".
                buffer[i] = buffer[i].Trim();
                if (buffer[i].Length > 0)
                {
                    // Pieces that begin with a double quote are examples; all others are glosses.
                    if (buffer[i][0] == '"')
                    {
                        if (examples.Length > 0)
                            examples += ";";
                        examples += buffer[i];
                    }
                    else
                    {
                        if (definitions.Length > 0)
                            definitions += ";";
                        definitions += buffer[i];
                    }
                }
            }

            if (definitions.Length > 0)
                definition.definitions = definitions.Split(';');
            else
            {
                // Keeps definitions[0] valid for the list rows in displayWordDefinition even when
                // the entry has only examples.
                definition.definitions = new string[1];
                definition.definitions[0] = "";
            }

            if (examples.Length > 0)
                definition.examples = examples.Split(';');
            else
                definition.examples = new string[0];

            return definition;
        }

        /// <summary>
        /// Reads the 2-byte little-endian definition IDs that start at index in words and decodes
        /// each one into a defClass labelled with type and word.
        /// </summary>
        private static defClass[] getDefinitions(string type, string word, wordsBlockClass words, int index, int numDefIDs, defsBlockClass defs)
        {
            int defIndex;
            // The 128 bit flags extra data and is not part of the count: 131 means three IDs, and
            // 5 means five.
            int realNumDefIDs = (numDefIDs >= 128) ? numDefIDs - 128 : numDefIDs;

            defClass[] definition = new defClass[realNumDefIDs];
            int defsIndex = index;
            for (int i=0;i < realNumDefIDs; i++)
            {
                // Each ID indexes defs.defIDs, which readBlock filled with the offset of each
                // definition entry.
                int wordIndex = words.block[defsIndex + 0] + (words.block[defsIndex + 1] << 8);
                defIndex = defs.defIDs[wordIndex];
                defsIndex += 2;
                definition[i] = wordNet.getDefinition(type,word,defs,defIndex,words);
            }

            return definition;
        }

        /// <summary>
        /// Reads the next 5-bit code from the stream written by addPackedCharToBytes, starting at
        /// packedBytes[index]; byteIndex and shiftIndex advance exactly as on the writing side.
        /// Returns 0xff, above any code, once the stream runs out, including when a code would
        /// cross into a byte past numPackedBytes. Example: on bytes 198, 64 it yields 24, 25, 0,
        /// then 0xff.
        /// </summary>
        private static char getPackedCharFromBytes(int index, ref int byteIndex, ref int shiftIndex, int numPackedBytes, byte[] packedBytes)
        {
            char c = (char)0;

            if (byteIndex >= numPackedBytes)
                return (char)0xff;

            switch (shiftIndex)
            {
                case 0:
                    c = (char)((packedBytes[index + byteIndex] >> 3) & 0x1f);
                    shiftIndex = 1;
                    break;
                case 1:
                    // The mask keeps only the low bits of the current byte, moved into the code's
                    // high positions; the rest of the code comes from the top of the next byte.
                    c = (char)((packedBytes[index + byteIndex++] << 2) & 0x1f);
                    if (byteIndex >= numPackedBytes)
                        return (char)0xff;
                    c |= (char)(packedBytes[index + byteIndex] >> 6);
                    shiftIndex = 2;
                    break;
                case 2:
                    c = (char)((packedBytes[index + byteIndex] >> 1) & 0x1f);
                    shiftIndex = 3;
                    break;
                case 3:
                    c = (char)((packedBytes[index + byteIndex++] << 4) & 0x1f);
                    if (byteIndex >= numPackedBytes)
                        return (char)0xff;
                    c |= (char)(packedBytes[index + byteIndex] >> 4);
                    shiftIndex = 4;
                    break;
                case 4:
                    c = (char)((packedBytes[index + byteIndex++] << 1) & 0x1f);
                    if (byteIndex >= numPackedBytes)
                        return (char)0xff;
                    c |= (char)(packedBytes[index + byteIndex] >> 7);
                    shiftIndex = 5;
                    break;
                case 5:
                    c = (char)((packedBytes[index + byteIndex] >> 2) & 0x1f);
                    shiftIndex = 6;
                    break;
                case 6:
                    c = (char)((packedBytes[index + byteIndex++] << 3) & 0x1f);
                    if (byteIndex >= numPackedBytes)
                        return (char)0xff;
                    c |= (char)(packedBytes[index + byteIndex] >> 5);
                    shiftIndex = 7;
                    break;
                case 7:
                    c = (char)(packedBytes[index + byteIndex++] & 0x1f);
                    shiftIndex = 0;
                    break;
            }
            return c;
        }

        /// <summary>
        /// Same decoding as the byte[] overload, but reading through a bufferedBlock indexer
        /// instead of an array; changes to one should be matched in the other.
        /// </summary>
        private static char getPackedCharFromBytes(int index, ref int byteIndex, ref int shiftIndex, int numPackedBytes, bufferedBlock packedBytes)
        {
            char c = (char)0;

            if (byteIndex >= numPackedBytes)
                return (char)0xff;

            switch (shiftIndex)
            {
                case 0:
                    c = (char)((packedBytes[index + byteIndex] >> 3) & 0x1f);
                    shiftIndex = 1;
                    break;
                case 1:
                    c = (char)((packedBytes[index + byteIndex++] << 2) & 0x1f);
                    if (byteIndex >= numPackedBytes)
                        return (char)0xff;
                    c |= (char)(packedBytes[index + byteIndex] >> 6);
                    shiftIndex = 2;
                    break;
                case 2:
                    c = (char)((packedBytes[index + byteIndex] >> 1) & 0x1f);
                    shiftIndex = 3;
                    break;
                case 3:
                    c = (char)((packedBytes[index + byteIndex++] << 4) & 0x1f);
                    if (byteIndex >= numPackedBytes)
                        return (char)0xff;
                    c |= (char)(packedBytes[index + byteIndex] >> 4);
                    shiftIndex = 4;
                    break;
                case 4:
                    c = (char)((packedBytes[index + byteIndex++] << 1) & 0x1f);
                    if (byteIndex >= numPackedBytes)
                        return (char)0xff;
                    c |= (char)(packedBytes[index + byteIndex] >> 7);
                    shiftIndex = 5;
                    break;
                case 5:
                    c = (char)((packedBytes[index + byteIndex] >> 2) & 0x1f);
                    shiftIndex = 6;
                    break;
                case 6:
                    c = (char)((packedBytes[index + byteIndex++] << 3) & 0x1f);
                    if (byteIndex >= numPackedBytes)
                        return (char)0xff;
                    c |= (char)(packedBytes[index + byteIndex] >> 5);
                    shiftIndex = 7;
                    break;
                case 7:
                    c = (char)(packedBytes[index + byteIndex++] & 0x1f);
                    shiftIndex = 0;
                    break;
            }
            return c;
        }

        /// <summary>
        /// Past form by spelling rule: "bake" gives "baked", "cry" gives "cried", "play" gives
        /// "played" and "walk" gives "walked". A 'y' after a vowel or after 'i' is kept.
        /// </summary>
        private static string get_ed_Variant(string word)
        {
            if (word.EndsWith("e"))
                return word + "d";
            if (word.EndsWith("y"))
            {
                if (word.EndsWith("ay")||word.EndsWith("ey")||word.EndsWith("iy")||word.EndsWith("oy")||word.EndsWith("uy"))
                    return word + "ed";
                return word.Substring(0,word.Length-1) + "ied";
            }
            return word + "ed";
        }

        /// <summary>
        /// Comparative form: "nice" gives "nicer", "happy" gives "happier", "grey" gives "greyer"
        /// and "tall" gives "taller".
        /// </summary>
        private static string get_er_Variant(string word)
        {
            if (word.EndsWith("e"))
                return word + "r";
            if (word.EndsWith("y"))
            {
                if (word.EndsWith("ay")||word.EndsWith("ey")||word.EndsWith("iy")||word.EndsWith("oy")||word.EndsWith("uy"))
                    return word + "er";
                return word.Substring(0,word.Length-1) + "ier";
            }
            return word + "er";
        }

        /// <summary>
        /// Superlative form: "nice" gives "nicest", "happy" gives "happiest" and "tall" gives
        /// "tallest".
        /// </summary>
        private static string get_est_Variant(string word)
        {
            if (word.EndsWith("e"))
                return word + "st";
            if (word.EndsWith("y"))
            {
                if (word.EndsWith("ay")||word.EndsWith("ey")||word.EndsWith("iy")||word.EndsWith("oy")||word.EndsWith("uy"))
                    return word + "est";
                return word.Substring(0,word.Length-1) + "iest";
            }
            return word + "est";
        }

        /// <summary>
        /// Drops a final 'e' before "ing": "make" gives "making" and "walk" gives "walking".
        /// </summary>
        private static string get_ing_Variant(string word)
        {
            if (word.EndsWith("e"))
                return word.Substring(0,word.Length-1) + "ing";
            return word + "ing";
        }

        /// <summary>
        /// Plural or third-person form. A word that ends in one 's' and whose stem is itself
        /// defined gets "" (no form), for example "cats" when "cat" is defined. Otherwise s, x, z,
        /// ch and sh add "es" ("box" to "boxes", "kiss" to "kisses"). A final "man" becomes "men"
        /// for non-verbs ("woman" to "women"). Consonant plus y becomes "ies" ("city" to "cities").
        /// Anything else adds "s".
        /// </summary>
        private static string get_s_Variant(string word, string type)
        {
            defClass[] temp;

            // This runs a full lookupDefinition inside a lookup (lookupDefinition, lookupWord,
            // lookupInBlock, getVariantWords, then here); each nested call is on a word one letter
            // shorter, so the chain ends.
            if (word.EndsWith("s")&&!word.EndsWith("ss")&&lookupDefinition(word.Substring(0,word.Length-1),out temp))
                return "";
            if (word.EndsWith("s")||word.EndsWith("x")||word.EndsWith("z")||word.EndsWith("ch")||word.EndsWith("sh"))
                return word + "es";
            if (word.EndsWith("man") && type != "verbs")
                return word.Substring(0,word.Length - 3) + "men";
            if (word.EndsWith("y"))
            {
                if (word.EndsWith("ay")||word.EndsWith("ey")||word.EndsWith("iy")||word.EndsWith("oy")||word.EndsWith("uy"))
                    return word + "s";
                return word.Substring(0,word.Length-1) + "ies";
            }
            return word + "s";
        }

        /// <summary>
        /// Returns the inflected forms of the word entry at index, split on ','. When the entry is
        /// flagged, the extra data holds a length byte, a count of root-word IDs with their IDs,
        /// and then one group per form, each a count followed by 2-byte word IDs. A group with
        /// count 0 falls back to the spelling rules. Adjectives and adverbs give comparative then
        /// superlative, nouns give the plural, and verbs give third person, past and -ing. Both
        /// short and long type names are accepted.
        /// </summary>
        public static string[] getVariantWords(string type, string word, wordsBlockClass wordsBlock, int index)
        {
            string text = "";
            int numVariantCodes, numRootWordBytes;

            int i = index;
            // The first byte is the count of packed word bytes, the same byte lookupInBlock reads
            // as k; the second is the definition-ID count, whose 128 bit flags extra data.
            numVariantCodes = wordsBlock.block[i++];
            numRootWordBytes = wordsBlock.block[i++];
            // Skip the ASCII bytes.
            i += numVariantCodes;
            // Skip the 2 byte definition IDs.
            i += ((numRootWordBytes < 128) ? (2 * numRootWordBytes) : (2 * (numRootWordBytes - 128)));
            bool hasVariantData;
            // The assignment inside the condition records the flag for the switch below.
            if (hasVariantData = numRootWordBytes >= 128)
            {
                // Skip the num definitions byte.
                i++;
                // Count of root-word IDs, skipped here; lookupInBlock reads the same IDs to add
                // root-word senses.
                numVariantCodes = wordsBlock.block[i++];
                // Skip the 2 byte definition IDs.
                i += 2 * numVariantCodes;
            }

            // Unpack the variant strings.
            int definitionIndex;
            int wordIndex;
            string rootWord;
            switch (type)
            {
                case "adj":
                case "adjectives":
                    // comparative degree
                    if (hasVariantData)
                    {
                        // defined as its own word?  If so, store that root word's string
                        numVariantCodes = wordsBlock.block[i++];
                        if (numVariantCodes != 0)
                        {
                            for (int j=0;j < numVariantCodes; j++)
                            {
                                // C# evaluates operands left to right, so the first byte read is
                                // the low byte: bytes 0x34, 0x12 give ID 0x1234.
                                definitionIndex = wordsBlock.block[i++] | (wordsBlock.block[i++] << 8);
                                wordIndex = wordsBlock.wordIDs[definitionIndex];
                                rootWord = getWord(wordsBlock, wordIndex);
                                text += (text.Length > 0) ? "," + rootWord : rootWord;
                            }
                        }
                        // Otherwise, use the "er" variant algorithm to calculate this variant word
                        else
                            text = get_er_Variant(word);
                        // The superlative group follows the comparative group; its forms are
                        // appended after the comparative ones with ','.
                        numVariantCodes = wordsBlock.block[i++];
                        if (numVariantCodes != 0)
                        {
                            // defined as its own word?  If so, store that root word's string
                            for (int j=0; j < numVariantCodes; j++)
                            {
                                definitionIndex = wordsBlock.block[i++] | (wordsBlock.block[i++] << 8);
                                wordIndex = wordsBlock.wordIDs[definitionIndex];
                                rootWord = getWord(wordsBlock, wordIndex);
                                text += (text.Length > 0) ? "," + rootWord : rootWord;
                            }
                        }
                        // Otherwise, use the "est" variant algorithm to calculate this variant word
                        else
                            text += "," + get_est_Variant(word);
                    }
                    else
                        text = get_er_Variant(word) + "," + get_est_Variant(word);
                    break;
                // Adverbs use the same two groups and fallbacks as adjectives.
                case "adv":
                case "adverbs":
                    // comparative degree
                    if (hasVariantData)
                    {
                        // defined as its own word?  If so, store that root word's string
                        numVariantCodes = wordsBlock.block[i++];
                        if (numVariantCodes != 0)
                        {
                            for (int j=0;j < numVariantCodes; j++)
                            {
                                definitionIndex = wordsBlock.block[i++] | (wordsBlock.block[i++] << 8);
                                wordIndex = wordsBlock.wordIDs[definitionIndex];
                                rootWord = getWord(wordsBlock, wordIndex);
                                text += (text.Length > 0) ? "," + rootWord : rootWord;
                            }
                        }
                        // Otherwise, use the "er" variant algorithm to calculate this variant word
                        else
                            text = get_er_Variant(word);
                        numVariantCodes = wordsBlock.block[i++];
                        if (numVariantCodes != 0)
                        {
                            // defined as its own word?  If so, store that root word's string
                            for (int j=0;j < numVariantCodes; j++)
                            {
                                definitionIndex = wordsBlock.block[i++] | (wordsBlock.block[i++] << 8);
                                wordIndex = wordsBlock.wordIDs[definitionIndex];
                                rootWord = getWord(wordsBlock, wordIndex);
                                text += (text.Length > 0) ? "," + rootWord : rootWord;
                            }
                        }
                        // Otherwise, use the "est" variant algorithm to calculate this variant word
                        else
                            text += "," + get_est_Variant(word);
                    }
                    else
                        text = get_er_Variant(word) + "," + get_est_Variant(word);
                    break;
                case "n":
                case "nouns":
                    // Nouns have one group, the plural; if get_s_Variant returns "" the result is
                    // an empty array.
                    if (hasVariantData)
                    {
                        numVariantCodes = wordsBlock.block[i++];
                        if (numVariantCodes != 0)
                        {
                            // defined as its own word?  If so, store that root word's string
                            for (int j=0;j < numVariantCodes; j++)
                            {
                                definitionIndex = wordsBlock.block[i++] | (wordsBlock.block[i++] << 8);
                                wordIndex = wordsBlock.wordIDs[definitionIndex];
                                rootWord = getWord(wordsBlock, wordIndex);
                                text += (text.Length > 0) ? "," + rootWord : rootWord;
                            }
                        }
                        else
                        {
                            text = get_s_Variant(word,"nouns");
                        }
                    }
                    else
                        text = get_s_Variant(word,"nouns");
                    break;
                case "v":
                case "verbs":
                    // Verbs have three groups in order: third person, past, -ing. A ',' is added
                    // only when text is non-empty, because get_s_Variant can return "".
                    if (hasVariantData)
                    {
                        numVariantCodes = wordsBlock.block[i++];
                        if (numVariantCodes != 0)
                        {
                            // defined as its own word?  If so, store that root word's string
                            for (int j=0;j < numVariantCodes; j++)
                            {
                                definitionIndex = wordsBlock.block[i++] | (wordsBlock.block[i++] << 8);
                                wordIndex = wordsBlock.wordIDs[definitionIndex];
                                rootWord = getWord(wordsBlock, wordIndex);
                                text += (text.Length > 0) ? "," + rootWord : rootWord;
                            }
                        }
                        else
                            text = get_s_Variant(word,"verbs");
                        numVariantCodes = wordsBlock.block[i++];
                        if (numVariantCodes != 0)
                        {
                            // defined as its own word?  If so, store that root word's string
                            for (int j=0;j < numVariantCodes; j++)
                            {
                                definitionIndex = wordsBlock.block[i++] | (wordsBlock.block[i++] << 8);
                                wordIndex = wordsBlock.wordIDs[definitionIndex];
                                rootWord = getWord(wordsBlock, wordIndex);
                                text += (text.Length > 0) ? "," + rootWord : rootWord;
                            }
                        }
                        else
                            text += (text.Length > 0) ? "," + get_ed_Variant(word) : get_ed_Variant(word);
                        numVariantCodes = wordsBlock.block[i++];
                        if (numVariantCodes != 0)
                        {
                            // defined as its own word?  If so, store that root word's string
                            for (int j=0;j < numVariantCodes; j++)
                            {
                                definitionIndex = wordsBlock.block[i++] | (wordsBlock.block[i++] << 8);
                                wordIndex = wordsBlock.wordIDs[definitionIndex];
                                rootWord = getWord(wordsBlock, wordIndex);
                                text += (text.Length > 0) ? "," + rootWord : rootWord;
                            }
                        }
                        else if (word == "be")
                        {
                            // Spelled out because get_ing_Variant would drop the 'e' and give
                            // "bing".
                            text += (text.Length > 0) ? ","+"being" : "being";
                        }
                        else
                            text += (text.Length > 0) ? ","+get_ing_Variant(word) : get_ing_Variant(word);
                    }
                    else
                    {
                        // Example without stored forms: "walk" gives "walks,walked,walking". If
                        // get_s_Variant returns "", the leading comma is skipped, so no empty
                        // entry appears.
                        text = get_s_Variant(word,"verbs");
                        text += ((text.Length > 0) ? ",":"") + get_ed_Variant(word) + "," + get_ing_Variant(word);
                    }
                    break;
            }

            // An empty text yields an empty array rather than an array holding "".
            if (text.Length > 0)
                return text.Split(',');
            else
                return new string[0];
        }

        /// <summary>
        /// Rebuilds the full text of the word entry at offset index. The first two letters are not
        /// stored. They are recovered as the last non-empty letter pair, in a-z order, whose bucket
        /// starts at or before index, which relies on bucket starts rising with pair order. The
        /// rest is unpacked from the block[index] bytes after the two count bytes. Example: if the
        /// non-empty pair "ca" starts at 500 and the next non-empty pair at 700, index 620 gives
        /// "ca" plus the unpacked rest.
        /// </summary>
        private static string getWord(wordsBlockClass words, int index)
        {
            int firstLetter;
            int secondLetter;

            firstLetter=0;
            secondLetter=0;

            for (int i = 0; i < 26; i++)
                for (int j = 0; j < 26; j++)
                {
                    // break leaves only the inner loop; later rows are still scanned, and within a
                    // row the scan stops at the first start past index.
                    if (words.firstLetters[i,j] > index)
                        break;
                    if (words.firstLettersCount[i,j] > 0)
                    {
                        firstLetter = i;
                        secondLetter = j;
                    }
                }

            // 97 is 'a', so table indexes 0..25 map to 'a'..'z'.
            return (char)(97+firstLetter) + "" + (char)(97+secondLetter) + unpackBytes(words.block, index + 2, words.block[index]);
        }

        /// <summary>
        /// Collects the senses of word from the adjective, adverb, noun and verb sections, in that
        /// order, into one array. Words under two letters give false with an empty array. A missing
        /// definitions file gives false with null, and no match gives false with an empty array.
        /// The first two letters must be lower-case a-z, since they pick the bucket.
        /// </summary>
        public static bool lookupDefinition(string word, out defClass[] definition)
        {
            byte[] wordPackedBytes;
            defClass[] buffer;
            // Scratch space for at most 100 senses in total.
            defClass[] definitions = new defClass[100];
            int count;
            count = 0;
            if (word.Length < 2)
            {
                definition = new defClass[0];
                return false;
            }
            // The first two letters choose the bucket and are not part of the packed search key.
            string startingLetters = word.Substring(0,2);

            if (!dictionary.definitionsFilePresent)
            {
                definition = null;
                return false;
            }
            // Packed once, from the third letter on, and reused by every exact lookup below;
            // lookupWord packs the suffix-stripped stems separately.
            wordPackedBytes = packBytes(word, 2);
            definition = new defClass[0];
            if (lookupWord("adj", word, adjWords, adjDefs, startingLetters, ref wordPackedBytes, out buffer))
                for (int i = 0; i <= buffer.GetUpperBound(0); i++)
                    definitions[count++] = buffer[i];
            if (lookupWord("adv", word, advWords, advDefs, startingLetters, ref wordPackedBytes, out buffer))
                for (int i = 0; i <= buffer.GetUpperBound(0); i++)
                    definitions[count++] = buffer[i];
            if (lookupWord("n", word, nounWords, nounDefs, startingLetters, ref wordPackedBytes, out buffer))
                for (int i = 0; i <= buffer.GetUpperBound(0); i++)
                    definitions[count++] = buffer[i];
            if (lookupWord("v", word, verbWords, verbDefs, startingLetters, ref wordPackedBytes, out buffer))
                for (int i = 0; i <= buffer.GetUpperBound(0); i++)
                    definitions[count++] = buffer[i];

            if (count > 0)
            {
                definition = new defClass[count];
                // Copies the filled part into an array of exact length.
                for (int i = 0; i < count; i++)
                    definition[i] = definitions[i];
                return true;
            }
            return false;
        }

        /// <summary>
        /// Scans the entries of one letter-pair bucket in order. On a match it returns the entry's
        /// senses followed by the senses of each listed root word. When originalWord is non-empty,
        /// the match counts only if originalWord is one of the entry's variant forms. Any exception
        /// shows a message box and returns false with an empty array.
        /// </summary>
        private static bool lookupInBlock(string type, string word, string originalWord, wordsBlockClass words, defsBlockClass defs, string startingLetters, ref byte[] wordPackedBytes, out defClass[] definition)
        {
            try
            {
                int numFirstLetters;
                int initialIndex;
                int numSecondLetters;
                // Maps the letter pair to table indexes, 'a' to 0; a character outside a-z gives
                // an index out of range, which ends in the catch below.
                int i = words.firstLetters[startingLetters[0] - 97, startingLetters[1] - 97];
                numFirstLetters = words.firstLettersCount[startingLetters[0] - 97, startingLetters[1] - 97];
                for (int j = 0; j < numFirstLetters; j++)
                {
                    int result;
                    int k;
                    initialIndex = i;
                    k = words.block[i++];
                    numSecondLetters = words.block[i++];
                    // Compares against the k packed bytes right after the two count bytes; i then
                    // moves to the first definition ID.
                    result = wordNet.comparePackedBytes(wordPackedBytes, words, i, k);
                    i += k;
                    if (result == 0)
                    {
                        string[] variants;
                        // An empty originalWord means an exact lookup; otherwise word is a stem
                        // guessed by lookupWord. Example: "nicer" reaches here as word "nice" with
                        // originalWord "nicer", and is accepted because "nicer" is among the
                        // comparative forms of "nice".
                        if (originalWord.Length > 0)
                        {
                            bool found = false;
                            variants = getVariantWords(type, word, words, initialIndex);

                            for (int j2 = 0; j2 <= variants.GetUpperBound(0); j2++)
                            {
                                if (originalWord == variants[j2])
                                {
                                    found = true;
                                }
                            }
                            // The stem's entry exists but does not inflect to originalWord;
                            // returning false lets lookupWord try its next stem.
                            if (!found)
                            {
                                definition = new defClass[0];
                                return false;
                            }
                        }
                        // Flagged entry: its own senses come first, and the senses of each listed
                        // root word are appended after them.
                        if (numSecondLetters >= 128)
                        {
                            int numRootWords;
                            int rootWordIndex;
                            int rootWordDefinitionID;
                            string rootWord;
                            int rootWordNumWordBytes;
                            int rootWordNumDefinitions;
                            int temp;

                            definition = getDefinitions(type, word, words, i, numSecondLetters - 128, defs);

                            i += (numSecondLetters - 128) * 2;
                            // Skips the section-length byte; the root-word count follows it.
                            i++;
                            numRootWords = words.block[i++];
                            for (int j2 = 0; j2 < numRootWords; j2++)
                            {
                                rootWordIndex = words.block[i] + (words.block[i + 1] << 8);
                                i += 2;
                                rootWordDefinitionID = words.wordIDs[rootWordIndex];
                                rootWord = getWord(words, rootWordDefinitionID);
                                rootWordNumWordBytes = words.block[rootWordDefinitionID];
                                rootWordNumDefinitions = words.block[rootWordDefinitionID + 1];
                                // The root's definition IDs start after its two count bytes and
                                // its packed bytes; getDefinitions removes the 128 flag from the
                                // count. Root senses are labelled with the root word, not with
                                // word.
                                defClass[] rootDefinitions = getDefinitions(type, rootWord, words, rootWordDefinitionID + 2 + rootWordNumWordBytes, rootWordNumDefinitions, defs);

                                // The array is rebuilt for each root, so after n roots it holds
                                // the entry's own senses, then the roots' senses in listed order.
                                defClass[] both = new defClass[rootDefinitions.GetUpperBound(0) + 1 + (definition.GetUpperBound(0) + 1)];
                                temp = 0;
                                for (int k2 = 0; k2 <= definition.GetUpperBound(0); k2++)
                                {
                                    both[temp++] = definition[k2];
                                }
                                for (int k2 = 0; k2 <= rootDefinitions.GetUpperBound(0); k2++)
                                {
                                    both[temp++] = rootDefinitions[k2];
                                }
                                definition = both;
                            }
                        }
                        else
                        {
                            definition = getDefinitions(type, word, words, i, numSecondLetters, defs);
                        }
                        return true;
                    }
                    else if (result < 0)
                    {
                        // The search word sorts before this entry; with entries in ascending
                        // packed order, it cannot appear later in the bucket.
                        definition = new defClass[0];
                        return false;
                    }
                    // No match yet: skips this entry's IDs and, for a flagged entry, also the
                    // extra section, whose length byte counts from its own position, as readBlock
                    // also assumes.
                    if (numSecondLetters < 128)
                        i += 2 * numSecondLetters;
                    else
                    {
                        i += 2 * (numSecondLetters - 128);
                        i += words.block[i];
                    }
                }
            }
            catch
            {
                // Shows the type, word, original word and letter pair being looked up, then falls
                // through to return false.
                MessageBox.Show("WARNING -- unhandled exception in wordnet.LookupInBlock.  Please contact DalbeTro (support@wordgame.example) and provide the following information:  Type=" + type + ", Word=" + word + ", OWord=" + originalWord + ", SLetters=" + startingLetters);
            }
            // Reached when the bucket is exhausted or after the catch.
            definition = new defClass[0];
            return false;
        }

        /// <summary>
        /// Tries word exactly, then stems made by undoing common suffixes for the part of speech,
        /// in the order written; the first stem whose entry inflects back to word wins. Every stem
        /// is searched in the bucket of word's own first two letters. Adverbs get no stem search.
        /// Example noun "boxes": "boxe" fails, then "box" matches because its plural is "boxes".
        /// </summary>
        private static bool lookupWord(string type, string word, wordsBlockClass words, defsBlockClass defs, string startingLetters, ref byte[] wordPackedBytes, out defClass[] definition)
        {
            if (lookupInBlock(type, word, "", words, defs, startingLetters, ref wordPackedBytes, out definition))
                return true;
            switch (type)
            {
                case "adj":
                    // The "er" suffix is tried as both two and one letters: "taller" gives "tall",
                    // and "nicer" gives "nic" then "nice".
                    if (word.EndsWith("er"))
                    {
                        string w = word.Substring(0, word.Length - 2);
                        if (w.Length > 0)
                        {
                            byte[] p = packBytes(w, 2);
                            if (lookupInBlock(type, w, word, words, defs, startingLetters, ref p, out definition))
                                return true;
                        }
                        w = word.Substring(0, word.Length - 1);
                        if (w.Length > 0)
                        {
                            byte[] p = packBytes(w, 2);
                            if (lookupInBlock(type, w, word, words, defs, startingLetters, ref p, out definition))
                                return true;
                        }
                    }
                    // "happier" gives "happy".
                    if (word.EndsWith("ier"))
                    {
                        string w = word.Substring(0, word.Length - 3) + "y";
                        if (w.Length > 0)
                        {
                            byte[] p = packBytes(w, 2);
                            if (lookupInBlock(type, w, word, words, defs, startingLetters, ref p, out definition))
                                return true;
                        }
                    }
                    // "tallest" gives "tall" by the three-letter cut, and "nicest" gives "nice" by
                    // the two-letter cut.
                    if (word.EndsWith("est"))
                    {
                        string w = word.Substring(0, word.Length - 3);
                        if (w.Length > 0)
                        {
                            byte[] p = packBytes(w, 2);
                            if (lookupInBlock(type, w, word, words, defs, startingLetters, ref p, out definition))
                                return true;
                        }
                        w = word.Substring(0, word.Length - 2);
                        if (w.Length > 0)
                        {
                            byte[] p = packBytes(w, 2);
                            if (lookupInBlock(type, w, word, words, defs, startingLetters, ref p, out definition))
                                return true;
                        }
                    }
                    // "happiest" gives "happy".
                    if (word.EndsWith("iest"))
                    {
                        string w = word.Substring(0, word.Length - 4) + "y";
                        if (w.Length > 0)
                        {
                            byte[] p = packBytes(w, 2);
                            if (lookupInBlock(type, w, word, words, defs, startingLetters, ref p, out definition))
                                return true;
                        }
                    }
                    break;
                // Adverbs are matched only exactly.
                case "adv":
                    break;
                case "n":
                    if (word.EndsWith("s"))
                    {
                        string w = word.Substring(0, word.Length - 1);
                        if (w.Length > 0)
                        {
                            byte[] p = packBytes(w, 2);
                            if (lookupInBlock(type, w, word, words, defs, startingLetters, ref p, out definition))
                                return true;
                        }
                    }
                    // "boxes" gives "box", and "churches" gives "church".
                    if (word.EndsWith("ses") || word.EndsWith("xes") || word.EndsWith("zes") || word.EndsWith("ches") || word.EndsWith("shes"))
                    {
                        string w = word.Substring(0, word.Length - 2);
                        if (w.Length > 0)
                        {
                            byte[] p = packBytes(w, 2);
                            if (lookupInBlock(type, w, word, words, defs, startingLetters, ref p, out definition))
                                return true;
                        }
                    }
                    // "women" gives "woman".
                    if (word.EndsWith("men"))
                    {
                        string w = word.Substring(0, word.Length - 3) + "man";
                        if (w.Length > 0)
                        {
                            byte[] p = packBytes(w, 2);
                            if (lookupInBlock(type, w, word, words, defs, startingLetters, ref p, out definition))
                                return true;
                        }
                    }
                    // "cities" gives "city".
                    if (word.EndsWith("ies"))
                    {
                        string w = word.Substring(0, word.Length - 3) + "y";
                        if (w.Length > 0)
                        {
                            byte[] p = packBytes(w, 2);
                            if (lookupInBlock(type, w, word, words, defs, startingLetters, ref p, out definition))
                                return true;
                        }
                    }
                    break;
                case "v":
                    if (word.EndsWith("s"))
                    {
                        string w = word.Substring(0, word.Length - 1);
                        if (w.Length > 0)
                        {
                            byte[] p = packBytes(w, 2);
                            if (lookupInBlock(type, w, word, words, defs, startingLetters, ref p, out definition))
                                return true;
                        }
                    }
                    // "fixes" gives "fix" by the two-letter cut, and "dances" gives "danc" then
                    // "dance".
                    if (word.EndsWith("es"))
                    {
                        string w = word.Substring(0, word.Length - 2);
                        if (w.Length > 0)
                        {
                            byte[] p = packBytes(w, 2);
                            if (lookupInBlock(type, w, word, words, defs, startingLetters, ref p, out definition))
                                return true;
                        }
                        w = word.Substring(0, word.Length - 1);
                        if (w.Length > 0)
                        {
                            byte[] p = packBytes(w, 2);
                            if (lookupInBlock(type, w, word, words, defs, startingLetters, ref p, out definition))
                                return true;
                        }
                    }
                    if (word.EndsWith("ies"))
                    {
                        string w = word.Substring(0, word.Length - 3) + "y";
                        if (w.Length > 0)
                        {
                            byte[] p = packBytes(w, 2);
                            if (lookupInBlock(type, w, word, words, defs, startingLetters, ref p, out definition))
                                return true;
                        }
                    }
                    // "walked" gives "walk"; "baked" gives "bak", then "bake".
                    if (word.EndsWith("ed"))
                    {
                        string w = word.Substring(0, word.Length - 2);
                        if (w.Length > 0)
                        {
                            byte[] p = packBytes(w, 2);
                            if (lookupInBlock(type, w, word, words, defs, startingLetters, ref p, out definition))
                                return true;
                        }
                        w = word.Substring(0, word.Length - 1);
                        if (w.Length > 0)
                        {
                            byte[] p = packBytes(w, 2);
                            if (lookupInBlock(type, w, word, words, defs, startingLetters, ref p, out definition))
                                return true;
                        }
                    }
                    // "cried" gives "cry".
                    if (word.EndsWith("ied"))
                    {
                        string w = word.Substring(0, word.Length - 3) + "y";
                        if (w.Length > 0)
                        {
                            byte[] p = packBytes(w, 2);
                            if (lookupInBlock(type, w, word, words, defs, startingLetters, ref p, out definition))
                                return true;
                        }
                    }
                    // "walking" gives "walk"; "making" gives "mak", then "make".
                    if (word.EndsWith("ing"))
                    {
                        string w = word.Substring(0, word.Length - 3);
                        if (w.Length > 0)
                        {
                            byte[] p = packBytes(w, 2);
                            if (lookupInBlock(type, w, word, words, defs, startingLetters, ref p, out definition))
                                return true;
                        }
                        w = word.Substring(0, word.Length - 3) + "e";
                        if (w.Length > 0)
                        {
                            byte[] p = packBytes(w, 2);
                            if (lookupInBlock(type, w, word, words, defs, startingLetters, ref p, out definition))
                                return true;
                        }
                    }
                    break;
            }
            return false;
        }

        /// <summary>
        /// Restores the caller and closes the dialog, which lets ShowDialog in displayDefinition
        /// return and finish its cleanup.
        /// </summary>
        public static void okButton_click(object sender)
        {
            parentForm.Visible = true;
            parentForm.BringToFront();
            parentForm.Refresh();
            myWordNetForm.Close();
        }

        /// <summary>
        /// Encodes word from position start on into the 5-bit stream: space is 0, 'a'..'z' are
        /// 1..26, ';' is 27, '"' is 28, '(' is 29 and ')' is 30. Any other character becomes 31
        /// followed by its value as two 5-bit halves. The output is trimmed to the bytes used, with
        /// the last byte zero-padded. Example: "cat" from 2 gives one byte, 't' = 20 shifted up 3 =
        /// 160.
        /// </summary>
        public static byte[] packBytes(string word, int start)
        {
            // In the worst case a character takes three codes, 15 bits, which fits in the three
            // bytes allowed per character.
            byte[] tempBytes = new byte[word.Length * 3];
            byte[] packedBytes;
            int byteIndex = 0;
            int shiftIndex = 0;

            // Starting at start skips the letters that pick the bucket; lookups pass 2.
            for (int i = start; i < word.Length; i++)
            {
                char c = word[i];
                if (c == ' ')
                    addPackedCharToBytes(0, ref byteIndex, ref shiftIndex, ref tempBytes);
                else if (c >= 'a' && c <= 'z')
                    addPackedCharToBytes(1 + (c - 'a'), ref byteIndex, ref shiftIndex, ref tempBytes);
                else if (c == ';')
                    addPackedCharToBytes(27, ref byteIndex, ref shiftIndex, ref tempBytes);
                else if (c == '"')
                    addPackedCharToBytes(28, ref byteIndex, ref shiftIndex, ref tempBytes);
                else if (c == '(')
                    addPackedCharToBytes(29, ref byteIndex, ref shiftIndex, ref tempBytes);
                else if (c == ')')
                    addPackedCharToBytes(30, ref byteIndex, ref shiftIndex, ref tempBytes);
                else
                {
                    addPackedCharToBytes(31, ref byteIndex, ref shiftIndex, ref tempBytes);
                    // High half, then low half; unpackBytes rebuilds the character as (high << 5)
                    // | low, so only values below 1024 keep all their bits.
                    addPackedCharToBytes(c >> 5, ref byteIndex, ref shiftIndex, ref tempBytes);
                    addPackedCharToBytes(c & 0x1f, ref byteIndex, ref shiftIndex, ref tempBytes);
                }
            }

            int numPackedBytes = byteIndex;
            // A partly filled last byte still counts; its unused low bits stay zero.
            if (shiftIndex != 0)
                numPackedBytes++;

            packedBytes = new byte[numPackedBytes];
            for (int i = 0; i < numPackedBytes; i++)
                packedBytes[i] = tempBytes[i];

            return packedBytes;
        }

        /// <summary>
        /// Lower-cases the reply because the packed form and the letter-pair buckets only cover 'a'
        /// to 'z'.
        /// </summary>
        private static string promptForWord()
        {
            string word = textPrompt.ask("Enter word to look up", "WordNet prompt", myWordNetForm);
            return word.ToLower();
        }

        /// <summary>
        /// Reads one part-of-speech section: the word block header, the 26×26 bucket start and
        /// count tables, the word entries, then the definition block header and its entries. It
        /// builds words.wordIDs and defs.defIDs, which map each sequential ID to its entry offset,
        /// by walking the entries once. The stream must be at a section start, and is left at the
        /// next section.
        /// </summary>
        private static void readBlock(System.IO.BinaryReader defRW, ref wordsBlockClass words, ref defsBlockClass defs)
        {
            int wordsBlockSize;
            int defBlockSize;
            int i;
            int j;
            int firstLetters;
            int defBlocks;

            words = new wordsBlockClass();
            wordsBlockSize = defRW.ReadInt32();
            // Read into firstLetters but used as the number of word entries, sizing wordIDs.
            firstLetters = defRW.ReadInt32();
            // Read in the index for each first/second letter pair.
            for (i = 0; i < 26; i++)
                for (j = 0; j < 26; j++)
                    words.firstLetters[i, j] = defRW.ReadInt32();

            // Read in the number of entries for each first/second letter pair.
            for (i = 0; i < 26; i++)
                for (j = 0; j < 26; j++)
                    words.firstLettersCount[i, j] = defRW.ReadInt16();

            // The entries start right after the tables.
            words.blockFileOffset = defRW.BaseStream.Position;
            // 4064 is the header just read: two 4-byte ints, 676 4-byte starts and 676 2-byte
            // counts (8 + 2704 + 1352).
            words.blockFileSize = wordsBlockSize - 4064;
            // Map the start of each root entry, for quick lookup by def entry.
            words.wordIDs = new int[firstLetters];
            int id = 0;
            int index = 0;
            int defIndex;
            int numDefinitionIDs;
            int numRootWords;
            // Each entry holds a packed-byte count, a definition-ID count, the packed bytes and
            // the 2-byte IDs. When the count has the 128 bit, an extra section follows whose first
            // byte is its length. Here defIndex holds the packed-byte count and numRootWords holds
            // that section length.
            while (index < words.block.blockFileSize)
            {
                // IDs are assigned in file order, so ID n is the nth entry; the 2-byte word IDs
                // stored elsewhere index this array.
                words.wordIDs[id++] = index;
                defIndex = words.block[index++];
                numDefinitionIDs = words.block[index++];
                index += defIndex;
                if (numDefinitionIDs < 128)
                    index += 2 * numDefinitionIDs;
                else
                {
                    index += 2 * (numDefinitionIDs - 128);
                    numRootWords = words.block[index];
                    index += numRootWords;
                }
            }
            // Moves the stream to the definition block header right after the word entries.
            defRW.BaseStream.Position = words.blockFileOffset + words.blockFileSize;

            defs = new defsBlockClass();
            defBlockSize = defRW.ReadInt32();
            defBlocks = defRW.ReadInt32();

            defs.blockFileOffset = defRW.BaseStream.Position;
            // 8 is the two ints just read.
            defs.blockFileSize = defBlockSize - 8;

            // defBlocks is the number of definition entries; each entry gets the next ID in file
            // order.
            defs.defIDs = new int[defBlocks];
            id = 0;
            index = 0;
            while (index < defs.block.blockFileSize)
            {
                defs.defIDs[id++] = index;
                numDefinitionIDs = defs.block[index++];	// number of word IDs
                numRootWords = defs.block[index++];	// number of definition bytes
                // Skips the word IDs and the packed text.
                index += 2 * numDefinitionIDs + numRootWords;
            }
            defRW.BaseStream.Position = defs.blockFileOffset + defs.blockFileSize;
        }

        /// <summary>
        /// Opens the file and loads the four sections in the fixed order adjective, adverb, noun,
        /// verb. Returns false if the file is missing or its leading version is not 3; on success
        /// the reader stays open in defRW.
        /// </summary>
        public static bool readDefinitionsFile(string fileName)
        {
            if (!System.IO.File.Exists(fileName))
                return false;

            defRW = new System.IO.BinaryReader(System.IO.File.OpenRead(fileName));

            // The first int is the format version; any value other than 3 is refused and the file
            // closed.
            int version = defRW.ReadInt32();
            if (version != 3)
            {
                MessageBox.Show("Incompatible word definitions file, please download and install an updated version.");
                defRW.Close();
                return false;
            }
            wordNet.readBlock(defRW, ref wordNet.adjWords, ref wordNet.adjDefs);
            // Progress moves only while loading on a PDA, by 5 after each of the first three
            // sections; the verb section adds none.
            if ((common.platform.PDA)&&common.loading)
            {
                common.statusWindow.progressBar.Value += 5;
                common.statusWindow.Refresh();
            }
            wordNet.readBlock(defRW, ref wordNet.advWords, ref wordNet.advDefs);
            if ((common.platform.PDA)&&common.loading)
            {
                common.statusWindow.progressBar.Value += 5;
                common.statusWindow.Refresh();
            }
            wordNet.readBlock(defRW, ref wordNet.nounWords, ref wordNet.nounDefs);
            if ((common.platform.PDA)&&common.loading)
            {
                common.statusWindow.progressBar.Value += 5;
                common.statusWindow.Refresh();
            }
            wordNet.readBlock(defRW, ref wordNet.verbWords, ref wordNet.verbDefs);
            return true;
        }

        /// <summary>
        /// Re-lays out the wrapped buttons while a dialog is open; both null checks are needed
        /// because okButton exists only on PC.
        /// </summary>
        public static void resized()
        {
            if (myWordNetForm == null)
                return;
            if (backButton != null)
                backButton.resize(myWordNetForm.backButton);
            if (okButton != null)
                okButton.resize(myWordNetForm.okButton);
        }

        /// <summary>
        /// Moves to the chosen synonym, or to a typed word for the last item. A successful lookup
        /// pushes the word on wordStack and the current sense index on defIndexStack, so
        /// backButton_click can return to that sense; the new word opens at sense 0.
        /// </summary>
        public static void synonyms_indexChanged()
        {
            if (myWordNetForm.synonyms.SelectedIndex == 0)
                return;

            // The item text: a synonym, or the "enter word..." choice added by displaySynonyms.
            string word = myWordNetForm.synonyms.SelectedItem.ToString();
            if (word == "enter word...")
            {
                word = promptForWord();
                // An empty answer cancels without touching the history.
                if (word == "")
                    return;
            }

            // The shared definitions array is replaced only when the lookup succeeds, so a failed
            // lookup leaves the word on screen and its senses in step.
            defClass[] found;
            if (lookupDefinition(word,out found))
            {
                definitions = found;
                wordStack = word + "/" + wordStack;
                // The first push has no '/', so backButton_click can recognise the last entry;
                // later pushes give, for example, "2" then "0/2".
                if (defIndexStack.Length == 0)
                    defIndexStack = "" + myWordNetForm.definitions.SelectedIndex;
                else
                    defIndexStack = myWordNetForm.definitions.SelectedIndex + "/" + defIndexStack;
                displayWordDefinition(word, 0);
            }
        }

        /// <summary>
        /// Decodes numPackedBytes bytes from block[index] back to text, mapping codes as packBytes
        /// does, until getPackedCharFromBytes signals the end with 0xff. Two chars per byte is
        /// enough buffer, since five bytes hold at most eight codes. Example: bytes 198, 64 decode
        /// to 'x', 'y', a padding space, then the end, giving "xy".
        /// </summary>
        public static string unpackBytes(byte[] block, int index, int numPackedBytes)
        {
            char[] buffer = new char[numPackedBytes * 2];
            char c, c2;
            int byteIndex = 0;
            int shiftIndex = 0;
            int stringIndex = 0;
            bool done = false;

            // Zero bytes give "" before the buffer is indexed at stringIndex - 1 below.
            if (numPackedBytes == 0)
                return "";
            do
            {
                c = wordNet.getPackedCharFromBytes(index, ref byteIndex, ref shiftIndex, numPackedBytes, block);
                // Only the 0xff end mark is above 31, since codes are five bits.
                if (c > 31)
                {
                    done = true;
                }
                else
                {
                    if (c == 0)
                    {
                        buffer[stringIndex++] = ' ';
                    }
                    else if ((c >= 1) && (c <= 26))
                        buffer[stringIndex++] = (char)('a' + (c - 1));
                    else if (c == 27)
                        buffer[stringIndex++] = ';';
                    else if (c == 28)
                        buffer[stringIndex++] = '\"';
                    else if (c == 29)
                        buffer[stringIndex++] = '(';
                    else if (c == 30)
                        buffer[stringIndex++] = ')';
                    else
                    {
                        // Escape: the next two codes are the high and low halves of the character
                        // written by packBytes.
                        c2 = (char)(wordNet.getPackedCharFromBytes(index, ref byteIndex, ref shiftIndex, numPackedBytes, block) << 5);
                        c2 |= wordNet.getPackedCharFromBytes(index, ref byteIndex, ref shiftIndex, numPackedBytes, block);
                        buffer[stringIndex] = c2;
                        stringIndex++;
                    }
                }
            } while (!done);
            // Zero padding in the last byte decodes as at most one code 0, a space, which is
            // dropped here; a trailing space that was really in the text is dropped the same way.
            if (buffer[stringIndex - 1] == ' ')
                stringIndex--;
            return new string(buffer, 0, stringIndex);
        }

        /// <summary>
        /// Same decoding over a bufferedBlock; the two overloads should stay identical.
        /// </summary>
        public static string unpackBytes(bufferedBlock block, int index, int numPackedBytes)
        {
            char[] buffer = new char[numPackedBytes * 2];
            char c, c2;
            int byteIndex = 0;
            int shiftIndex = 0;
            int stringIndex = 0;
            bool done = false;

            if (numPackedBytes == 0)
                return "";
            do
            {
                c = wordNet.getPackedCharFromBytes(index, ref byteIndex, ref shiftIndex, numPackedBytes, block);
                if (c > 31)
                {
                    done = true;
                }
                else
                {
                    if (c == 0)
                    {
                        buffer[stringIndex++] = ' ';
                    }
                    else if ((c >= 1) && (c <= 26))
                        buffer[stringIndex++] = (char)('a' + (c - 1));
                    else if (c == 27)
                        buffer[stringIndex++] = ';';
                    else if (c == 28)
                        buffer[stringIndex++] = '\"';
                    else if (c == 29)
                        buffer[stringIndex++] = '(';
                    else if (c == 30)
                        buffer[stringIndex++] = ')';
                    else
                    {
                        c2 = (char)(wordNet.getPackedCharFromBytes(index, ref byteIndex, ref shiftIndex, numPackedBytes, block) << 5);
                        c2 |= wordNet.getPackedCharFromBytes(index, ref byteIndex, ref shiftIndex, numPackedBytes, block);
                        buffer[stringIndex] = c2;
                        stringIndex++;
                    }
                }
            } while (!done);
            if (buffer[stringIndex - 1] == ' ')
                stringIndex--;
            return new string(buffer, 0, stringIndex);
        }
    }
}
