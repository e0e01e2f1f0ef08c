// Test helper shared by every game's tests: starts the program under test through its own
// start-up (common.MainRun), runs a job in its running main window, then closes it.
using System;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Windows.Forms;
using Xunit;

namespace DalbeTro.Tests
{
    static class Program
    {
        public static void run(Action<mainWindow> job, Action setup = null)
        {
            Ui.run(() =>
            {
                Exception error = null;
                if (setup != null) setup();
                Ui.when(f => f == common.gameMainWindow && !common.loading, f =>
                {
                    try { job((mainWindow)f); }
                    catch (Exception e) { error = e; }
                    finally { if (!f.IsDisposed) f.Close(); }
                });
                common.MainRun();
                Assert.True(common.gameMainWindow.IsDisposed);
                // The process would end here: its window's timers stop with it.
                foreach (FieldInfo field in typeof(mainWindow).GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                        .Concat(typeof(game).GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic)))
                    if (field.FieldType == typeof(Timer) && field.GetValue(field.IsStatic ? null : common.gameMainWindow) != null)
                        ((Timer)field.GetValue(field.IsStatic ? null : common.gameMainWindow)).Stop();
                if (error != null) ExceptionDispatchInfo.Capture(error).Throw();
            });
        }

        public enum tool { start, pause, end, options, dictionary, network, help, exit }

        /// <summary>Taps the toolbar button that shows a tool's image.</summary>
        public static void toolbar(tool which)
        {
            foreach (ToolBarButton button in common.toolBar.Buttons)
                if (button.ImageIndex == (int)which)
                    Ui.raise(common.toolBar, "OnButtonClick", new ToolBarButtonClickEventArgs(button));
        }

        /// <summary>Lets the program run (its clock, its timers, its painting) for a while.</summary>
        public static void wait(int milliseconds)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (watch.ElapsedMilliseconds < milliseconds)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(10);
            }
        }
    }
}
