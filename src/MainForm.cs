/*
 * Lets the user choose, drop or browse a folder of files, then cleans each one on a
 * BackgroundWorker and lists the result per file. Process clears and disables the list, shows the
 * progress bar and starts the worker. DoWork finds a sanitizer for each file, optionally backs it
 * up, cleans it into a temp file and copies that over the original, then reports an item whose Tag
 * holds the error text. ProgressChanged adds those items on the UI thread, and RunWorkerCompleted
 * re-enables the list. The running and closing flags defer a close request until the worker stops,
 * and a one-time trial check runs on the first idle.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows.Forms;
using System.IO;
using Manina.Windows.Forms;
using Microsoft.Win32;

using SanitizerApp.Properties;
using Sanitizer;

namespace SanitizerApp {
    /// <summary>
    /// Main application window.
    /// </summary>
    public partial class MainForm : Form {
        /// <summary>
        /// True from RunWorkerAsync until RunWorkerCompleted; FormClosing reads it to decide
        /// whether to defer the close.
        /// </summary>
        bool running;
        /// <summary>
        /// Set when the user closes during a run; DoWork stops before its next file and
        /// RunWorkerCompleted then closes the form.
        /// </summary>
        bool closing;
        bool demoChecked;

        public MainForm() {
            InitializeComponent();

            lvItems.SetRenderer(new ListViewRenderer());
            // Places the progress bar once at startup, since no Resize event has positioned it
            // yet.
            lvItems_Resize(null, null);

            backgroundWorker.DoWork += new DoWorkEventHandler(backgroundWorker_DoWork);
            backgroundWorker.ProgressChanged += new ProgressChangedEventHandler(backgroundWorker_ProgressChanged);
            backgroundWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(backgroundWorker_RunWorkerCompleted);

            // Idle is raised many times; demoChecked limits the trial check to the first time the
            // message loop goes idle.
            Application.Idle += new EventHandler(Application_Idle);
        }

        private void Application_Idle(object sender, EventArgs e)
        {
            if (demoChecked)
                return;
            // Set before the prompt, whose own message loop raises Idle again.
            demoChecked = true;

            // Check trial period
            this.Text = this.Text + " - Trial Version";
            string url = "http://sanitizer.example";
            const int DemoDuration = 15;
            RegistryKey settings = Registry.LocalMachine.CreateSubKey(@"Software\PelmeZo\Sanitizer");
            // The install time is written as a string on the first run and parsed back on later
            // runs.
            string Installed = (string)settings.GetValue("Installed", string.Empty);
            if (String.IsNullOrEmpty(Installed))
            {
                Installed = DateTime.Now.ToString();
                settings.SetValue("Installed", Installed, RegistryValueKind.String);
            }

            // Days left, e.g. installed 4 days ago gives 15 - 4 = 11; from day 15 on it is 0 or
            // less, which selects the expired message.
            int Days = DemoDuration - (DateTime.Now - DateTime.Parse(Installed)).Days;
            string Message = string.Empty;
            if (Days <= 0)
            {
                Message = "You have completed your " + DemoDuration.ToString() +
                    " days trial period. Would you like to visit our website to buy Picture Sanitizer?";
            }
            else
            {
                Message = "You have " + Days.ToString() +
                    " days left in your trial period. Would you like to visit our website to buy Picture Sanitizer?";
            }
            if (MessageBox.Show(Message, "Picture Sanitizer", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk) == DialogResult.Yes)
            {
                try
                {
                    ProcessStartInfo info = new ProcessStartInfo(url);
                    System.Diagnostics.Process.Start(info);
                }
                catch
                {
                    MessageBox.Show("There was an error starting your web browser. Please visit " + url + ".", "Picture Sanitizer",
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            // Once expired the form closes whatever the answer to the prompt was.
            if (Days <= 0)
                Close();
        }

        private void lvItems_DragEnter(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
                e.Effect = DragDropEffects.Copy;
            else
                e.Effect = DragDropEffects.None;
        }
        private void lvItems_DropFiles(object sender, DropFileEventArgs e)
        {
            // Cancelling keeps the list view from handling the drop itself; Process fills the list
            // with result items instead.
            e.Cancel = true;
            Process(e.FileNames);
        }
        private void lvItems_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
            {
                lvItems.Items.Clear();
            }
        }

        private void Process(string[] filenames)
        {
            this.SuspendLayout();
            // Each run replaces the previous results.
            lvItems.Items.Clear();
            lvItems.Enabled = false;
            progressBar.Value = 0;
            progressBar.Visible = true;
            this.ResumeLayout();

            running = true;
            // The file names travel as the worker argument and are cast back in DoWork.
            backgroundWorker.RunWorkerAsync(filenames);
        }
        private void lvItems_MouseClick(object sender, MouseEventArgs e)
        {
            if ((e.Button & MouseButtons.Left) != 0)
            {
                if (openFileDialog.ShowDialog() == DialogResult.OK)
                {
                    Process(openFileDialog.FileNames);
                }
            }
            else if ((e.Button & MouseButtons.Right) != 0)
            {
                contextMenuStrip.Show(lvItems, e.Location);
            }
        }
        private void lvItems_Resize(object sender, EventArgs e)
        {
            // Centres the bar over the list, clamped to at least 4 and 20 pixels, e.g. width 232
            // and bar 184 give x = 24.
            int x = lvItems.Left + (lvItems.Width - progressBar.Width) / 2;
            if (x < 4) x = 4;
            int y = lvItems.Top + (lvItems.Height - progressBar.Height) / 2;
            if (y < 20) y = 20;
            progressBar.Location = new System.Drawing.Point(x, y);
        }

        private void backgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            string[] filenames = (string[])e.Argument;
            if (filenames.Length == 0)
                return;

            float CurrentProgress = 0;
            // With 3 files each step adds 33.33, so reported progress is 33, 66, then 100 after
            // truncation to int.
            float Step = 100f / filenames.Length;

            foreach (string filename in filenames)
            {
                // Checked only between files, so a file already being cleaned is finished first.
                if (closing) return;

                ImageListViewItem lvItem = new ImageListViewItem(filename);
                string Error = string.Empty;
                // A null sanitizer means the file type is not handled and the file is left
                // untouched.
                ISanitizer sanitizer = Sanitizer.Sanitizer.GetSanitizer(filename);
                try {
                    if (sanitizer != null)
                    {
                        if (Settings.Default.BackupOriginals)
                            BackupFile(filename);

                        // Create temporary files
                        string dst = Path.GetTempFileName();
                        try
                        {
                            // Clean file
                            sanitizer.Sanitize(filename, dst);

                            // Replace original file
                            File.Copy(dst, filename, true);
                        }
                        finally
                        {
                            // A file that fails to clean or copy leaves no temp file behind.
                            File.Delete(dst);
                        }
                    }
                    else
                    {
                        Error = "Unknown file format.";
                    }
                }
                catch (Exception ex)
                {
                    Error = ex.Message;
                }

                // An empty Tag marks success; the renderer shows "OK" for it and the error text
                // otherwise.
                lvItem.Tag = Error;
                CurrentProgress += Step;
                // The item is built on the worker thread but only added to the list in
                // ProgressChanged, which runs on the UI thread.
                backgroundWorker.ReportProgress((int)CurrentProgress, lvItem);
            }
        }
        private void backgroundWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            ImageListViewItem lvItem = (ImageListViewItem)e.UserState;
            lvItems.Items.Add(lvItem);
            progressBar.Value = e.ProgressPercentage;
        }
        private void backgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            this.SuspendLayout();
            lvItems.Enabled = true;
            progressBar.Visible = false;
            this.ResumeLayout();

            running = false;
            // Completes a close deferred by FormClosing; running is false now, so this close goes
            // through.
            if (closing)
                Close();
        }

        private void BackupFile(string original)
        {
            // Backups go to an _originals folder beside the file and overwrite any earlier backup
            // of the same name.
            string dst = Path.Combine(Path.GetDirectoryName(original), "_originals");
            if (!Directory.Exists(dst))
                Directory.CreateDirectory(dst);

            string file = Path.Combine(dst, Path.GetFileName(original));
            File.Copy(original, file, true);
        }

        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (running)
            {
                closing = true;
                // Cancels this close while the worker runs; RunWorkerCompleted closes the form
                // later.
                e.Cancel = true;
            }
        }

        private void browsePicturesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                Process(openFileDialog.FileNames);
            }
        }
        private void selectFolderToolStripMenuItem_Click(object sender, EventArgs e)
        {
             if (folderBrowserDialog.ShowDialog() == DialogResult.OK)
            {
                // Only files directly in the chosen folder are processed, not those in subfolders.
                string[] files = Directory.GetFiles(folderBrowserDialog.SelectedPath);
                Process(files);
            }
        }
        private void clearResultsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            lvItems.Items.Clear();
        }
        private void optionsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OptionsForm form = new OptionsForm();
            form.ShowDialog();
        }
    }
}
