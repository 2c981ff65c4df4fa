using System;
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using Manina.Windows.Forms;
using Xunit;

using Timer = System.Windows.Forms.Timer;

// The tests share one registry, one settings file and one display.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SanitizerApp.Tests {
    /// <summary>
    /// Runs MainForm as Program does, on a thread with its own message loop, answers the trial
    /// prompt No as a user would, then runs a test on that thread.
    /// </summary>
    static class Ui {
        // Under Mono a form on a second UI thread never got its BackgroundWorker's events, so
        // all the tests' windows run on this one thread.
        static readonly BlockingCollection<Action> work = new BlockingCollection<Action>();

        static Ui()
        {
            Thread thread = new Thread(() =>
            {
                foreach (Action job in work.GetConsumingEnumerable())
                    job();
            });
            thread.IsBackground = true;
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
        }

        public static void Run(Action<MainForm, int> test)
        {
            ExceptionDispatchInfo failure = null;
            bool ran = false;
            ManualResetEvent finished = new ManualResetEvent(false);
            work.Add(() =>
            {
                MainForm form = new MainForm();
                Form prompt = null;
                int prompts = 0;
                Timer timer = new Timer { Interval = 50 };
                timer.Tick += (s, e) =>
                {
                    Form open = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f != form && f.Visible);
                    if (open != null && open != prompt)
                    {
                        prompt = open;
                        prompts++;
                        prompt.Controls.OfType<Button>().First(b => b.Text == "No").PerformClick();
                    }
                    // The test starts on a later tick, once the prompt has closed and the check
                    // has run to its end.
                    if (prompt == null || open == prompt || Application.OpenForms.Cast<Form>().Contains(prompt))
                        return;
                    timer.Stop();
                    ran = true;
                    try
                    {
                        test(form, prompts);
                    }
                    catch (Exception ex)
                    {
                        failure = ExceptionDispatchInfo.Capture(ex);
                    }
                    // As a user closes it: a run still going keeps it open until the run ends.
                    form.Close();
                };
                timer.Start();
                Application.Run(form);
                finished.Set();
            });
            Assert.True(finished.WaitOne(TimeSpan.FromMinutes(2)), "MainForm did not finish");
            // An ended trial closes the window before any test can run.
            Assert.True(ran, "MainForm closed after the trial prompt");
            if (failure != null)
                failure.Throw();
        }

        public static ImageListView List(MainForm form)
        {
            return (ImageListView)form.Controls["lvItems"];
        }

        /// <summary>
        /// What the file dialog, the menu and a drop all call.
        /// </summary>
        public static void Process(MainForm form, params string[] files)
        {
            typeof(MainForm).GetMethod("Process", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { files });
        }

        /// <summary>
        /// Raises a control's event as Windows Forms does, through its protected On method.
        /// </summary>
        public static void Raise(Control control, string onEvent, EventArgs e)
        {
            typeof(Control).GetMethod(onEvent, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { e });
        }

        /// <summary>
        /// Pumps messages until the run has ended and the list is enabled again.
        /// </summary>
        public static void WaitForRun(MainForm form)
        {
            DateTime end = DateTime.Now.AddSeconds(30);
            while (!List(form).Enabled)
            {
                Assert.True(DateTime.Now < end, "the run did not end");
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        public static string TempFolder()
        {
            string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(folder);
            return folder;
        }
    }
}
