// Test helper shared by every test project: runs the programs' code on one UI thread, as on the
// device, and answers the dialogs it opens (message boxes, prompts, forms) so that modal loops end.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;

namespace DalbeTro.Tests
{
    static class Ui
    {
        static readonly BlockingCollection<Action> work = new BlockingCollection<Action>();
        static readonly List<KeyValuePair<Func<Form, bool>, Action<Form>>> answers = new List<KeyValuePair<Func<Form, bool>, Action<Form>>>();
        static Thread thread;
        static readonly HashSet<Form> seen = new HashSet<Form>();

        /// <summary>The text of every message box that no answer was waiting for (each was OKed).</summary>
        public static readonly List<string> messages = new List<string>();

        /// <summary>Runs body on the UI thread and waits for it; what it throws is thrown here.</summary>
        public static void run(Action body)
        {
            lock (work)
                if (thread == null)
                {
                    thread = new Thread(loop) { IsBackground = true };
                    thread.SetApartmentState(ApartmentState.STA);
                    thread.Start();
                    // Forms shown with ShowDialog stay undisposed after they close; left to their
                    // finalizers at exit, they would lay out with fonts already gone. So the UI
                    // thread disposes them and ends before the runner's process does.
                    AppDomain.CurrentDomain.ProcessExit += (s, e) =>
                    {
                        work.Add(() => { foreach (Form form in seen) if (!form.IsDisposed) form.Dispose(); });
                        work.CompleteAdding();
                        thread.Join(5000);
                    };
                }
            Exception error = null;
            var done = new ManualResetEventSlim();
            work.Add(() =>
            {
                messages.Clear();
                try { body(); }
                catch (Exception e) { error = e; }
                finally { answers.Clear(); done.Set(); }
            });
            if (!done.Wait(TimeSpan.FromSeconds(90)))
                throw new TimeoutException("the UI is stuck; open: " + string.Join(" | ", Application.OpenForms.Cast<Form>().Select(f => f.GetType().FullName + " " + f.Visible + " " + message(f))));
            if (error != null) ExceptionDispatchInfo.Capture(error).Throw();
        }

        static void loop()
        {
            watch();
            foreach (Action action in work.GetConsumingEnumerable()) action();
        }

        // Mono's timers do not tick while their own Tick runs, so each answer that may open a
        // dialog in turn gets a timer of its own.
        static System.Windows.Forms.Timer watch()
        {
            var timer = new System.Windows.Forms.Timer { Interval = 40 };
            timer.Tick += tick;
            timer.Start();
            return timer;
        }

        /// <summary>The next time a form that fits opens, act on it (once).</summary>
        public static void when(Func<Form, bool> fits, Action<Form> act)
        {
            answers.Add(new KeyValuePair<Func<Form, bool>, Action<Form>>(fits, act));
        }

        /// <summary>The next form or message box whose caption or text holds text is closed with result.</summary>
        public static void answer(string text, DialogResult result)
        {
            when(f => (f.Text + "\n" + message(f)).Contains(text), f => close(f, result));
        }

        public static void close(Form form, DialogResult result)
        {
            form.DialogResult = result;
            form.Close();
        }

        /// <summary>The text of a message box (null for any other form).</summary>
        public static string message(Form form)
        {
            FieldInfo text = form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
            return text == null ? null : (string)text.GetValue(form);
        }

        /// <summary>Taps a control, or the picture that stands for a ttButton, at x, y (its middle by default).</summary>
        public static void tap(object target, int x = -1, int y = -1)
        {
            FieldInfo drawn = target.GetType().GetField("newButton", BindingFlags.NonPublic | BindingFlags.Instance);
            Control control = drawn != null ? (Control)drawn.GetValue(target) : (Control)target;
            var at = new MouseEventArgs(MouseButtons.Left, 1, x < 0 ? control.Width / 2 : x, y < 0 ? control.Height / 2 : y, 0);
            raise(control, "OnMouseDown", at);
            raise(control, "OnMouseUp", at);
        }

        /// <summary>A static field of the program's, private or not.</summary>
        public static object get(Type type, string field)
        {
            return type.GetField(field, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Static).GetValue(null);
        }

        /// <summary>Clicks a plain button, as a tap on it does.</summary>
        public static void click(this Button button)
        {
            raise(button, "OnClick", EventArgs.Empty);
        }

        /// <summary>Raises a control's protected On... event method, as the window system does.</summary>
        public static void raise(Control control, string method, EventArgs e)
        {
            MethodInfo on = null;
            for (Type type = control.GetType(); on == null; type = type.BaseType)
                on = type.GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly);
            on.Invoke(control, new object[] { e });
        }

        static void tick(object sender, EventArgs e)
        {
            foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
            {
                seen.Add(form);
                if (!form.Visible || form.IsDisposed) continue;
                int i = answers.FindIndex(a => a.Key(form));
                if (i >= 0)
                {
                    Action<Form> act = answers[i].Value;
                    answers.RemoveAt(i);
                    using (System.Windows.Forms.Timer nested = watch()) act(form);
                }
                else if (message(form) != null)
                {
                    messages.Add(message(form));
                    close(form, DialogResult.OK);
                }
            }
        }
    }
}
