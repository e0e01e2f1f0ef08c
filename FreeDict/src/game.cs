/*
 * Runs the dictionary window. It wires the define and exit buttons, finds and reads the words.def
 * definitions file, and fills a tree with one node per two-letter prefix. Each prefix node starts
 * with a single "?" child so that it shows an expander. Expanding the node, or typing two or more
 * letters, decodes that prefix's words from wordNet's four word lists and merges them into one
 * sorted list of children. Clicking define, or choosing a word node by keyboard or mouse, passes
 * the lowercased, trimmed word to wordNet.displayDefinition. displayInitialize creates the button
 * wrappers and the prefix nodes that the other handlers read.
 */
using System;                        

namespace DalbeTro {

    public struct game
    {

        public static string name = "freeDict";

        /// <summary>
        /// These wrap the form's buttons. exitButton stays null on PC, and mainWindowResized checks
        /// for that.
        /// </summary>
        public static ttButton defineButton;
        public static ttButton exitButton;


        public static void colorsChanged()
        {
        }

        /// <summary>
        /// Looks up the typed word, then clears the box and puts the caret at its start, ready for
        /// the next word. Focus is moved only on PC platforms.
        /// </summary>
        public static void defineClick(object sender)
        {
            wordNet.displayDefinition(common.gameMainWindow.newWord.Text.ToLower().Trim(), common.gameMainWindow);
            common.gameMainWindow.newWord.Text = "";   
            if (common.platform.PC)
                common.gameMainWindow.newWord.Focus(); 
            common.gameMainWindow.newWord.SelectionStart = 0;

        }

        public static void exitClick(object sender)
        {
            common.gameMainWindow.Close();
        }

        public static void displayInitialize()
        {
            common.gameMainWindow.BackColor = colors.back;
            common.gameMainWindow.ForeColor = colors.fore;

            defineButton = new ttButton(common.gameMainWindow.defineButton);
            defineButton.click += new ttButton.clickEventHandler(defineClick);

            // On PC the exit button is hidden and never wrapped, so exitButton stays null.
            if (common.platform.PC)
                common.gameMainWindow.exitButton.Visible = false;
            else
            {
                exitButton = new ttButton(common.gameMainWindow.exitButton);
                exitButton.click += new ttButton.clickEventHandler(exitClick);
            }
            
            string definitionsPath;
            string installFolder = common.gameFolder;
            // The registry is consulted only on PDA. The first key is tried, then the second. If
            // both are null, the game folder stays in use.
            if (common.platform.PDA)
            {
                string regInstallFolder = common.getRegValue(@"Software\DalbeTro_Dictionaries", "InstallDir");
                if (regInstallFolder == null) regInstallFolder = common.getRegValue(@"Software\DalbeTro\", "Dictionaries");
                if (regInstallFolder != null)
                {
                    installFolder = regInstallFolder;
                    string[] files = System.IO.Directory.Exists(installFolder) ? System.IO.Directory.GetFiles(installFolder, "*.dct") : new string[0];
                    // A registry folder that is gone or has no .dct files falls back to the game
                    // folder, so a stale registry entry cannot hide a local definitions file.
                    if (files.Length == 0) // doesn't look like install folder from reg is correct
                        installFolder = common.gameFolder;
                }
            }
            // The file is always named words.def, in whichever folder was chosen. The result of
            // readDefinitionsFile decides both the warning and whether the tree is built.
            definitionsPath = System.IO.Path.Combine(installFolder, "words.def");
            dictionary.definitionsFilePresent = wordNet.readDefinitionsFile(definitionsPath);
            if (!dictionary.definitionsFilePresent)
                System.Windows.Forms.MessageBox.Show("No word definitions file present, please download & install the Dictionaries kit from wordgames.example or from the online store where you purchased this software.");

            // The prefix tree is built from the loaded word lists, so it is only filled once the
            // file has been read.
            if (dictionary.definitionsFilePresent)
            { 
                initializeWordList();
            }

            // Leaves the input box empty with the caret at its start, the same state defineClick
            // leaves after a lookup.
            common.gameMainWindow.newWord.Text = "";
            if (common.platform.PC)
                common.gameMainWindow.newWord.Focus();
            common.gameMainWindow.newWord.SelectionStart = 0;
        }


        public static void initialize()
        {
  
        }


        /// <summary>
        /// Adds one top-level node for each two-letter prefix, in order from aa to zz, that has a
        /// word in any of the four lists. For example, i=1 and j=0 gives "ba...". Each node gets a
        /// lone "?" child so that the tree draws it as expandable, and wordListExpandNode later
        /// replaces that child. scrollToWord, wordListAfterSelect and wordListExpandNode all rely
        /// on the text form "xy...".
        /// </summary>
        private static void initializeWordList()
        {
            // BeginUpdate and EndUpdate suppress redrawing while up to 676 nodes are added.
            common.gameMainWindow.wordList.BeginUpdate();
            common.gameMainWindow.wordList.Nodes.Clear();
            int i, j;
            // Because Nodes was cleared first, a is the index of the node just added.
            int a = 0;
            for (i = 0; i < 26; i++)
            {
                for (j = 0; j < 26; j++)
                {
                    if ((wordNet.adjWords.firstLettersCount[i, j] != 0)
                        || (wordNet.advWords.firstLettersCount[i, j] != 0)
                        || (wordNet.nounWords.firstLettersCount[i, j] != 0)
                        || (wordNet.verbWords.firstLettersCount[i, j] != 0))
                    {
                        common.gameMainWindow.wordList.Nodes.Add((Char)(i + 'a') + ((Char)(j + 'a')).ToString() + "...");
                        common.gameMainWindow.wordList.Nodes[a++].Nodes.Add("?");
                    }
                }
            }
            common.gameMainWindow.wordList.EndUpdate();
        }

        /// <summary>
        /// This can run before the window or the buttons exist, hence the null checks. resize is
        /// handed the form's current button control.
        /// </summary>
        public static void mainWindowResized()
        {
            if (common.gameMainWindow == null) return;
            if (defineButton != null) defineButton.resize(common.gameMainWindow.defineButton);
            if (exitButton != null) exitButton.resize(common.gameMainWindow.exitButton);
        }




        /// <summary>
        /// Waits for at least two characters, the length of a prefix. scrollToWord checks the
        /// length again after trimming.
        /// </summary>
        public static void newWordChanged()
        {
            if (common.gameMainWindow.newWord.Text.Length <= 1) return;
            scrollToWord(common.gameMainWindow.newWord.Text.ToLower().Trim());
        }


        /// <summary>
        /// Expands the node for the word's first two letters and scrolls to the first child that
        /// sorts at or after the word. It returns early for non-letter prefixes and for prefixes
        /// with no words. A prefix with words got its node from initializeWordList, and the loop
        /// below finds that node.
        /// </summary>
        private static void scrollToWord(string word)
        {
            if (word.Length < 2) return;
            int i1, i2, i;
            // These are 0-based letter indexes. For example, "ca" gives i1=2 and i2=0. A digit or
            // a non a-z letter falls outside 0..25 and returns below.
            i1 = word[0] - 'a';
            i2 = word[1] - 'a';
            if ((i1 < 0) || (i1 >= 26) || (i2 < 0) || (i2 >= 26)) return;
            if ((wordNet.adjWords.firstLettersCount[i1, i2] == 0)
                && (wordNet.advWords.firstLettersCount[i1, i2] == 0)
                && (wordNet.nounWords.firstLettersCount[i1, i2] == 0)
                && (wordNet.verbWords.firstLettersCount[i1, i2] == 0)) return;
            i = 0;
            string wordToFind = word.Substring(0, 2) + "...";
            for (; i < common.gameMainWindow.wordList.Nodes.Count; i++)
            {
                if (common.gameMainWindow.wordList.Nodes[i].Text == wordToFind) break;
            }
            // A node that is not yet expanded may still hold only its "?" child, so its words are
            // built before Expand.
            if (!common.gameMainWindow.wordList.Nodes[i].IsExpanded)
            {
                wordListExpandNode(i);
                common.gameMainWindow.wordList.Nodes[i].Expand();
            }
            int j = 0;
            for (; j < common.gameMainWindow.wordList.Nodes[i].Nodes.Count; j++)
            {
                // This uses string.Compare, the same ordering the merge uses to sort the children.
                // Typing "cat" selects "cat" if it exists, otherwise the next word, such as
                // "catalog".
                if (string.Compare(common.gameMainWindow.wordList.Nodes[i].Nodes[j].Text, word) >= 0)
                {
                    // Selecting a node scrolls the tree to show it, and clearing the selection
                    // straight away removes the highlight. wordListAfterSelect ignores this
                    // selection because its action is neither keyboard nor mouse.
                    common.gameMainWindow.wordList.SelectedNode = common.gameMainWindow.wordList.Nodes[i].Nodes[j];
                    common.gameMainWindow.wordList.SelectedNode = null;
                    return;
                }
            }
            // When every child sorts before the word, the tree scrolls to the last child instead.
            common.gameMainWindow.wordList.SelectedNode = common.gameMainWindow.wordList.Nodes[i].Nodes[j - 1];
            common.gameMainWindow.wordList.SelectedNode = null;
        }

        /// <summary>
        /// Ignores prefix nodes and any selection not made by keyboard or mouse, such as the ones
        /// scrollToWord makes.
        /// </summary>
        public static void wordListAfterSelect(System.Windows.Forms.TreeViewEventArgs e)
        {
            if (e.Node.Text.EndsWith("...")) return;
            if ((e.Action != System.Windows.Forms.TreeViewAction.ByKeyboard) && (e.Action != System.Windows.Forms.TreeViewAction.ByMouse)) return;
            wordNet.displayDefinition(e.Node.Text.ToLower().Trim(), common.gameMainWindow);
            if (common.platform.PC)
                common.gameMainWindow.newWord.Focus();
            // Unlike defineClick, this keeps the typed text and puts the caret at its end.
            common.gameMainWindow.newWord.SelectionStart = common.gameMainWindow.newWord.Text.Length;
            common.gameMainWindow.wordList.SelectedNode = null;
        }



        /// <summary>
        /// Builds the child words before the tree opens the node, so the real words show instead of
        /// "?".
        /// </summary>
        public static void wordListBeforeExpand(System.Windows.Forms.TreeViewCancelEventArgs e)
        {
            wordListExpandNode(e.Node.Index);
            if (common.platform.PC)
                common.gameMainWindow.newWord.Focus();
            common.gameMainWindow.newWord.SelectionStart = common.gameMainWindow.newWord.Text.Length;
        }




        /// <summary>
        /// Replaces a prefix node's "?" child with the merged, sorted words of all four lists. A
        /// node with more than one child counts as already built and is left alone. A prefix with
        /// exactly one word keeps a single child, so it is rebuilt on each call and gives the same
        /// result.
        /// </summary>
        public static void wordListExpandNode(int nodeIndex)
        {
            if (common.gameMainWindow.wordList.Nodes[nodeIndex].Nodes.Count > 1)
                return;

            // The node text is the prefix plus "...". For example, "ca..." gives firstLetters
            // "ca", i1=2 and i2=0.
            string firstLetters = common.gameMainWindow.wordList.Nodes[nodeIndex].Text.Substring(0, 2);
            int i1 = common.gameMainWindow.wordList.Nodes[nodeIndex].Text[0] - 'a';
            int i2 = common.gameMainWindow.wordList.Nodes[nodeIndex].Text[1] - 'a';
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
            common.gameMainWindow.wordList.BeginUpdate();
            common.gameMainWindow.wordList.Nodes[nodeIndex].Nodes.Clear();
            // Decoding starts at offset firstLetters[i1,i2] in the adjective block. Each entry is
            // a length byte a, a byte b, and then a bytes that unpackBytes turns into the rest of
            // the word. The data after the word is skipped: when b is below 128, that is b*2
            // bytes. Otherwise it is (b-128)*2 bytes, and then the byte at that point, n, moves i
            // to its own offset plus n. For example, with a=3 and b=130 at offsets 0 and 1, the
            // letters are at 2..4, then i moves to 9, and then to 9 plus block[9].
            int adjCount = wordNet.adjWords.firstLettersCount[i1, i2];
            string[] adjWords = new string[adjCount];
            string adjWord;
            if (adjCount != 0)
            {
                int i = wordNet.adjWords.firstLetters[i1, i2];
                for (int j = 0; j < adjCount; j++)
                {
                    int a = wordNet.adjWords.block[i++];
                    int b = wordNet.adjWords.block[i++];
                    adjWords[j] = firstLetters + wordNet.unpackBytes(wordNet.adjWords.block, i, a);
                    i += a;
                    if (b >= 128)
                    {
                        i += (b - 128) * 2;
                        i += wordNet.adjWords.block[i++];
                    }
                    else
                    {
                        i += b * 2;
                    }
                }
                // The first word becomes the head of this list for the merge below. "zzzzz" marks
                // a list that is empty or used up.
                adjWord = adjWords[0];
            }
            else
            {
                adjWord = "zzzzz";
            }

            // The adverb, noun and verb lists repeat the same decoding, each over its own block.
            int advCount = wordNet.advWords.firstLettersCount[i1, i2];
            string[] advWords = new string[advCount];
            string advWord;
            if (advCount != 0)
            {
                int i = wordNet.advWords.firstLetters[i1, i2];
                for (int j = 0; j < advCount; j++)
                {
                    int a = wordNet.advWords.block[i++];
                    int b = wordNet.advWords.block[i++];
                    advWords[j] = firstLetters + wordNet.unpackBytes(wordNet.advWords.block, i, a);
                    i += a;
                    if (b >= 128)
                    {
                        i += (b - 128) * 2;
                        i += wordNet.advWords.block[i++];
                    }
                    else
                    {
                        i += b * 2;
                    }
                }
                advWord = advWords[0];
            }
            else
            {
                advWord = "zzzzz";
            }


            int nounCount = wordNet.nounWords.firstLettersCount[i1, i2];
            string[] nounWords = new string[nounCount];
            string nounWord;
            if (nounCount != 0)
            {
                int i = wordNet.nounWords.firstLetters[i1, i2];
                for (int j = 0; j < nounCount; j++)
                {
                    int a = wordNet.nounWords.block[i++];
                    int b = wordNet.nounWords.block[i++];
                    nounWords[j] = firstLetters + wordNet.unpackBytes(wordNet.nounWords.block, i, a);
                    i += a;
                    if (b >= 128)
                    {
                        i += (b - 128) * 2;
                        i += wordNet.nounWords.block[i++];
                    }
                    else
                    {
                        i += b * 2;
                    }
                }
                nounWord = nounWords[0];
            }
            else
            {
                nounWord = "zzzzz";
            }

            int verbCount = wordNet.verbWords.firstLettersCount[i1, i2];
            string[] verbWords = new string[verbCount];
            string verbWord;
            if (verbCount != 0)
            {
                int i = wordNet.verbWords.firstLetters[i1, i2];
                for (int j = 0; j < verbCount; j++)
                {
                    int a = wordNet.verbWords.block[i++];
                    int b = wordNet.verbWords.block[i++];
                    verbWords[j] = firstLetters + wordNet.unpackBytes(wordNet.verbWords.block, i, a);
                    i += a;
                    if (b >= 128)
                    {
                        i += (b - 128) * 2;
                        i += wordNet.verbWords.block[i++];
                    }
                    else
                    {
                        i += b * 2;
                    }
                }
                verbWord = verbWords[0];
            }
            else
            {
                verbWord = "zzzzz";
            }

            // This is a four-way merge. Each pass takes the smallest current head by
            // string.Compare, advances every list whose head equals it, and adds it once, so a
            // word that appears in several lists shows up only once. For example, with heads
            // "calm" (adjective), "can" (noun) and "can" (verb), "calm" is added first and only
            // the adjective list advances. The next pass adds "can" and advances both the noun and
            // verb lists.
            int iAdj = 0, iAdv = 0, iNoun = 0, iVerb = 0;
            string word;

            while ((iAdj < adjCount) || (iAdv < advCount) || (iNoun < nounCount) || (iVerb < verbCount))
            {
                word = adjWord;
                if (string.Compare(word, advWord) > 0) word = advWord;
                if (string.Compare(word, nounWord) > 0) word = nounWord;
                if (string.Compare(word, verbWord) > 0) word = verbWord;
                if (word == adjWord)
                {
                    iAdj++;
                    if (iAdj < adjCount)
                        adjWord = adjWords[iAdj];
                    else
                        adjWord = "zzzzz";
                }

                if (advWord == word)
                {
                    iAdv++;
                    if (iAdv < advCount)
                        advWord = advWords[iAdv];
                    else
                        advWord = "zzzzz";
                }

                if (nounWord == word)
                {
                    iNoun++;
                    if (iNoun < nounCount)
                        nounWord = nounWords[iNoun];
                    else
                        nounWord = "zzzzz";
                }

                if (verbWord == word)
                {
                    iVerb++;
                    if (iVerb < verbCount)
                        verbWord = verbWords[iVerb];
                    else
                        verbWord = "zzzzz";
                }
                common.gameMainWindow.wordList.Nodes[nodeIndex].Nodes.Add(word);
            }
            common.gameMainWindow.wordList.EndUpdate();
            // Restores the normal cursor after the wait cursor set above.
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
        }


        /// <summary>
        /// Always returns false, and the handlers that follow do nothing.
        /// </summary>
        public static bool autoSaveCheck()
        {
            return false;
        }
        public static void endGameClick() { }

        public static void help() { }
        public static void pauseGame() { }
        public static void startGameClick() { }

    }
}
