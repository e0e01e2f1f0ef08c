/*
 * Tests the dictionary viewer through Program.run. The main window lists two-letter prefix nodes,
 * each labelled with its letters and "...", whose words appear when a node is expanded. Looking a
 * word up opens a definition screen. The helpers find prefix nodes, list child texts and wrap each
 * lookup so its screen is checked and then closed. Tests that change the registry or move the
 * definitions file put them back in finally blocks.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace DalbeTro.Tests
{
    public class FreeDictTests
    {
        /// <summary>Runs onScreen on the definition screen that action opens, then closes that screen.</summary>
        static void definitionScreen(Action action, Action<wordNetForm> onScreen)
        {
            // The flag shows the screen opened: if action never opens it, the final assertion
            // fails instead of passing with no checks made.
            bool shown = false;
            Ui.when(f => f is wordNetForm, f =>
            {
                shown = true;
                // Closing in finally means a failed assertion inside onScreen still closes the
                // screen before the exception carries on.
                try { onScreen((wordNetForm)f); }
                finally { f.Close(); }
            });
            action();
            Assert.True(shown, "no definition screen");
        }

        static string[] children(TreeNode node)
        {
            // Child texts come back in tree order, so tests can compare them against exact arrays.
            return node.Nodes.Cast<TreeNode>().Select(n => n.Text).ToArray();
        }

        static TreeNode prefix(mainWindow window, string letters)
        {
            // Single matches the top-level node whose text is the letters plus "...", so "ra"
            // finds "ra...". It throws if there is no such node or more than one.
            return window.wordList.Nodes.Cast<TreeNode>().Single(n => n.Text == letters + "...");
        }

        [Fact]
        public void startsThroughMainRunAndClosesCleanly()
        {
            Program.run(window => Assert.True(window.Visible));
            Assert.Empty(Ui.messages);
            // A start and close should show no message and leave the program's executable in
            // common.gameFolder.
            Assert.True(File.Exists(Path.Combine(common.gameFolder, "FreeDict.exe")));
        }

        [Fact]
        public void aDictionariesFolderThatIsGoneLeavesTheDefinitionsBesideTheProgram()
        {
            // The registry names an install folder under the temp path. The list still loads its
            // 15 prefixes with no message, and the key is removed in finally.
            var key = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(@"Software\DalbeTro_Dictionaries");
            key.SetValue("InstallDir", Path.Combine(Path.GetTempPath(), "removed dictionaries kit"));
            try
            {
                Program.run(window => Assert.Equal(15, window.wordList.Nodes.Count));
            }
            finally
            {
                Microsoft.Win32.Registry.CurrentUser.DeleteSubKeyTree(@"Software\DalbeTro_Dictionaries");
            }
            Assert.Empty(Ui.messages);
        }

        [Fact]
        public void loadListsOnePrefixNodePerTwoLetters()
        {
            Program.run(window =>
            {
                string[] nodes = window.wordList.Nodes.Cast<TreeNode>().Select(n => n.Text).ToArray();
                // Fifteen prefixes in alphabetical order; before expansion a prefix holds a single
                // "?" child rather than its words.
                Assert.Equal(new[] { "di...", "fa...", "ga...", "gl...", "ha...", "le...", "ma...", "ne...",
                    "op...", "pl...", "qu...", "ra...", "ru...", "sp...", "wo..." }, nodes);
                Assert.Equal(new[] { "?" }, children(window.wordList.Nodes[0]));
            });
        }

        [Fact]
        public void withoutDefinitionsFileItSaysSoAndListsNothing()
        {
            string file = Path.Combine(Path.GetDirectoryName(typeof(FreeDictTests).Assembly.Location), "words.def");
            // The definitions file beside the test assembly is renamed away for the run and
            // renamed back in finally, even when an assertion fails.
            File.Move(file, file + ".away");
            try
            {
                Program.run(window => Assert.Empty(window.wordList.Nodes));
                Assert.Contains(Ui.messages, m => m.StartsWith("No word definitions file present"));
            }
            finally { File.Move(file + ".away", file); }
        }

        [Fact]
        public void expandingAPrefixMergesTheFourSections()
        {
            Program.run(window =>
            {
                TreeNode ra = prefix(window, "ra");
                // Expanding replaces the "?" with the prefix's words in order: "ra" gives three
                // words and "fa" only one.
                ra.Expand();
                Assert.Equal(new[] { "ran", "rapid", "rapidly" }, children(ra));
                TreeNode fa = prefix(window, "fa");
                fa.Expand();
                Assert.Equal(new[] { "fast" }, children(fa));
            });
        }

        [Fact]
        public void typingTwoLettersExpandsTheirPrefix()
        {
            Program.run(window =>
            {
                // One typed letter leaves "qu" collapsed, while three letters starting with it
                // expand it and list its words.
                window.newWord.Text = "q";
                Assert.False(prefix(window, "qu").IsExpanded);
                window.newWord.Text = "qui";
                Assert.True(prefix(window, "qu").IsExpanded);
                Assert.Equal(new[] { "quick", "quickly" }, children(prefix(window, "qu")));
            });
        }

        [Fact]
        public void lookupDefShowsTheRootSensesOfAnInflectedForm()
        {
            Program.run(window =>
            {
                window.newWord.Text = "ran";
                // Defining "ran" shows the three senses of "run". Each list entry starts with its
                // part of speech. The full text gives the forms, a blank line, the gloss and a
                // quoted example. The entry box is emptied afterwards.
                definitionScreen(() => Ui.tap(game.defineButton), screen =>
                {
                    Assert.Equal("ran -- 3 definitions", screen.word.Text);
                    Assert.Equal(3, screen.definitions.Items.Count);
                    Assert.StartsWith("(v) run - move fast by using one's feet", screen.definitions.Items[0].ToString());
                    Assert.StartsWith("(v) run, runs, ran, running\r\n\r\nmove fast", screen.definition.Text);
                    Assert.EndsWith("\"don't run--you'll be out of breath\"", screen.definition.Text);
                });
                Assert.Equal("", window.newWord.Text);

                window.newWord.Text = "quick";
                // Enter, char 13, sent as a key press on the entry box does the same lookup as the
                // define button.
                definitionScreen(() => Ui.raise(window.newWord, "OnKeyPress", new KeyPressEventArgs((char)13)), screen =>
                {
                    Assert.Equal("quick -- 2 definitions", screen.word.Text);
                    Assert.Contains("(adj) quick, quicker, quickest", screen.definition.Text);
                    Assert.Contains("SYN:  fast, rapid", screen.definition.Text);
                });
            });
        }

        [Fact]
        public void tappingAWordInTheListLooksItUp()
        {
            Program.run(window =>
            {
                TreeNode wo = prefix(window, "wo");
                wo.Expand();
                TreeNode word = wo.Nodes[0];
                // The tap lands 4 pixels into the first word's row at half its height; a node at Y
                // 40 with height 16 is tapped at Y 48.
                definitionScreen(() => Ui.tap(window.wordList, word.Bounds.X + 4, word.Bounds.Y + word.Bounds.Height / 2),
                    screen => Assert.Equal("word -- 3 definitions", screen.word.Text));
            });
        }

        [Fact]
        public void theDefinitionScreenPicksSensesGoesToSynonymsAndComesBack()
        {
            Program.run(window =>
            {
                window.newWord.Text = "run";
                definitionScreen(() => Ui.tap(game.defineButton), screen =>
                {
                    Assert.Equal("run -- 5 definitions", screen.word.Text);
                    // Sense 3 of "run" lists its synonyms between a leading "select..." entry and
                    // a closing "enter word..." entry. Picking index 1 moves to "operate".
                    screen.definitions.SelectedIndex = 3;
                    Assert.StartsWith("(v) run, runs, ran, running\r\n\r\ndirect or control", screen.definition.Text);
                    Assert.Equal(new[] { "select...", "operate", "manage", "enter word..." }, screen.synonyms.Items.Cast<object>().Select(o => o.ToString()));

                    screen.synonyms.SelectedIndex = 1;
                    Assert.Equal("operate -- 1 definition", screen.word.Text);
                    Assert.Contains("SYN:  run, manage", screen.definition.Text);

                    // The last synonym entry opens a text prompt; the handler types "game" and
                    // closes it, and the screen moves to that word.
                    Ui.when(f => f is textPromptForm, f => { ((textPromptForm)f).textBox.Text = "game"; f.Close(); });
                    screen.synonyms.SelectedIndex = screen.synonyms.Items.Count - 1;
                    Assert.Equal("game -- 2 definitions", screen.word.Text);

                    // back through the history, each word on the sense it was left on
                    Ui.tap(getBackButton());
                    Assert.Equal("operate -- 1 definition", screen.word.Text);
                    Ui.tap(getBackButton());
                    Assert.Equal("run -- 5 definitions", screen.word.Text);
                    Assert.Equal(3, screen.definitions.SelectedIndex);
                    // Returning to "run" also rebuilds its synonym list, with "operate" at index 1
                    // as before.
                    Assert.Equal("operate", screen.synonyms.Items[1].ToString());
                });
            });
        }

        [Fact]
        public void aWordEnteredThatIsNotFoundLeavesTheScreenAsItWas()
        {
            Program.run(window =>
            {
                window.newWord.Text = "game";
                definitionScreen(() => Ui.tap(game.defineButton), screen =>
                {
                    // A typed word that has no definitions leaves the screen on "game", and its
                    // senses can still be picked.
                    Ui.when(f => f is textPromptForm, f => { ((textPromptForm)f).textBox.Text = "zzzz"; f.Close(); });
                    screen.synonyms.SelectedIndex = screen.synonyms.Items.Count - 1;
                    Assert.Equal("game -- 2 definitions", screen.word.Text);
                    screen.definitions.SelectedIndex = 1;
                    Assert.Contains("an amusement or pastime", screen.definition.Text);
                });
            });
        }

        [Fact]
        public void exitButtonEndsTheProgram()
        {
            Program.run(window =>
            {
                Ui.tap(game.exitButton);
                // The exit button leaves the main window disposed.
                Assert.True(window.IsDisposed);
            });
        }

        static object getBackButton()
        {
            // backButton is a private static field read through reflection; if it were renamed,
            // GetField would return null and GetValue would throw.
            return typeof(wordNet).GetField("backButton", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).GetValue(null);
        }
    }
}
