using System;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

namespace DalbeTro.Tests
{
    public class HangmanTests
    {
        public HangmanTests()
        {
            Registry.CurrentUser.DeleteSubKeyTree(@"Software\DalbeTro\Hangman", false);
        }

        [Fact]
        public void startsWithItsToolbarAndTheDefaultDictionary()
        {
            Program.run(window =>
            {
                Assert.Equal(12, common.toolBar.Buttons.Count);
                Assert.Equal(DockStyle.Bottom, common.toolBar.Dock);
                Assert.Equal("Standard7", options.dictionaryName);
                Assert.True(dictionary.numberOfWords > 5000);
            });
            Assert.Empty(Ui.messages);
        }

        [Fact]
        public void aGameStartsFromTheToolbarAndItsClockCountsDown()
        {
            Program.run(window =>
            {
                Program.toolbar(Program.tool.start);
                Assert.True(common.gameRunning);
                int before = game.secondsLeft;
                Program.wait(2500);
                Assert.InRange(game.secondsLeft, before - 3, before - 1);
                Assert.Equal(common.timeString(game.secondsLeft), window.time.Text);
            });
        }
    }
}
