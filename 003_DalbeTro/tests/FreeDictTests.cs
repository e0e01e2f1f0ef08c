using System;
using System.IO;
using System.Linq;
using System.Runtime.ExceptionServices;
using System.Windows.Forms;
using Xunit;

namespace DalbeTro.Tests
{
    public class FreeDictTests
    {
        /// <summary>Starts FreeDict through its own start-up, runs job in its running window, then closes it.</summary>
        static void inProgram(Action<mainWindow> job)
        {
            Ui.run(() =>
            {
                Exception error = null;
                Ui.when(f => f == common.gameMainWindow, f =>
                {
                    try { job((mainWindow)f); }
                    catch (Exception e) { error = e; }
                    finally { if (!f.IsDisposed) f.Close(); }
                });
                common.MainRun();
                Assert.True(common.gameMainWindow.IsDisposed);
                if (error != null) ExceptionDispatchInfo.Capture(error).Throw();
            });
        }

        /// <summary>Runs onScreen on the definition screen that action opens, then closes that screen.</summary>
        static void definitionScreen(Action action, Action<wordNetForm> onScreen)
        {
            bool shown = false;
            Ui.when(f => f is wordNetForm, f =>
            {
                shown = true;
                try { onScreen((wordNetForm)f); }
                finally { f.Close(); }
            });
            action();
            Assert.True(shown, "no definition screen");
        }

        static string[] children(TreeNode node)
        {
            return node.Nodes.Cast<TreeNode>().Select(n => n.Text).ToArray();
        }

        static TreeNode prefix(mainWindow window, string letters)
        {
            return window.wordList.Nodes.Cast<TreeNode>().Single(n => n.Text == letters + "...");
        }

        [Fact]
        public void startsThroughMainRunAndClosesCleanly()
        {
            inProgram(window => Assert.True(window.Visible));
            Assert.Empty(Ui.messages);
            Assert.True(File.Exists(Path.Combine(common.gameFolder, "FreeDict.exe")));
        }

        [Fact]
        public void loadListsOnePrefixNodePerTwoLetters()
        {
            inProgram(window =>
            {
                string[] nodes = window.wordList.Nodes.Cast<TreeNode>().Select(n => n.Text).ToArray();
                Assert.Equal(new[] { "di...", "fa...", "ga...", "gl...", "ha...", "le...", "ma...", "ne...",
                    "op...", "pl...", "qu...", "ra...", "ru...", "sp...", "wo..." }, nodes);
                Assert.Equal(new[] { "?" }, children(window.wordList.Nodes[0]));
            });
        }

        [Fact]
        public void withoutDefinitionsFileItSaysSoAndListsNothing()
        {
            string file = Path.Combine(Path.GetDirectoryName(typeof(FreeDictTests).Assembly.Location), "words.def");
            File.Move(file, file + ".away");
            try
            {
                inProgram(window => Assert.Equal(0, window.wordList.Nodes.Count));
                Assert.Contains(Ui.messages, m => m.StartsWith("No word definitions file present"));
            }
            finally { File.Move(file + ".away", file); }
        }

        [Fact]
        public void expandingAPrefixMergesTheFourSections()
        {
            inProgram(window =>
            {
                TreeNode ra = prefix(window, "ra");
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
            inProgram(window =>
            {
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
            inProgram(window =>
            {
                window.newWord.Text = "ran";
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
            inProgram(window =>
            {
                TreeNode wo = prefix(window, "wo");
                wo.Expand();
                TreeNode word = wo.Nodes[0];
                definitionScreen(() => Ui.tap(window.wordList, word.Bounds.X + 4, word.Bounds.Y + word.Bounds.Height / 2),
                    screen => Assert.Equal("word -- 3 definitions", screen.word.Text));
            });
        }

        [Fact]
        public void theDefinitionScreenPicksSensesGoesToSynonymsAndComesBack()
        {
            inProgram(window =>
            {
                window.newWord.Text = "run";
                definitionScreen(() => Ui.tap(game.defineButton), screen =>
                {
                    Assert.Equal("run -- 5 definitions", screen.word.Text);
                    screen.definitions.SelectedIndex = 3;
                    Assert.StartsWith("(v) run, runs, ran, running\r\n\r\ndirect or control", screen.definition.Text);
                    Assert.Equal(new[] { "select...", "operate", "manage", "enter word..." }, screen.synonyms.Items.Cast<object>().Select(o => o.ToString()));

                    screen.synonyms.SelectedIndex = 1;
                    Assert.Equal("operate -- 1 definition", screen.word.Text);
                    Assert.Contains("SYN:  run, manage", screen.definition.Text);

                    Ui.when(f => f is textPromptForm, f => { ((textPromptForm)f).textBox.Text = "game"; f.Close(); });
                    screen.synonyms.SelectedIndex = screen.synonyms.Items.Count - 1;
                    Assert.Equal("game -- 2 definitions", screen.word.Text);

                    // back through the history, each word on the sense it was left on
                    Ui.tap(getBackButton());
                    Assert.Equal("operate -- 1 definition", screen.word.Text);
                    Ui.tap(getBackButton());
                    Assert.Equal("run -- 5 definitions", screen.word.Text);
                    Assert.Equal(3, screen.definitions.SelectedIndex);
                    Assert.Equal("operate", screen.synonyms.Items[1].ToString());
                });
            });
        }

        [Fact]
        public void aWordEnteredThatIsNotFoundLeavesTheScreenAsItWas()
        {
            inProgram(window =>
            {
                window.newWord.Text = "game";
                definitionScreen(() => Ui.tap(game.defineButton), screen =>
                {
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
            inProgram(window =>
            {
                Ui.tap(game.exitButton);
                Assert.True(window.IsDisposed);
            });
        }

        static object getBackButton()
        {
            return typeof(wordNet).GetField("backButton", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).GetValue(null);
        }
    }
}
