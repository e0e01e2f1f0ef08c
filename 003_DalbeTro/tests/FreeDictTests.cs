using System;
using System.IO;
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
                    finally { f.Close(); }
                });
                common.MainRun();
                Assert.True(common.gameMainWindow.IsDisposed);
                if (error != null) ExceptionDispatchInfo.Capture(error).Throw();
            });
        }

        [Fact]
        public void startsThroughMainRunAndClosesCleanly()
        {
            inProgram(window => Assert.True(window.Visible));
            Assert.Empty(Ui.messages);
            Assert.True(File.Exists(Path.Combine(common.gameFolder, "FreeDict.exe")));
        }
    }
}
