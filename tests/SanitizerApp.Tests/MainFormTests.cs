/*
 * Drives MainForm end to end: each test writes sample files into its own temp folder, then Ui.Run
 * opens the form on the shared UI thread and answers the trial prompt. Inside the callback,
 * Ui.Process feeds paths to the form and Ui.WaitForRun pumps messages until the run has ended. The
 * list is then read back as "name: tag" rows. Checks on the files on disk come after Ui.Run
 * returns, when the form has closed.
 */
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Manina.Windows.Forms;
using SanitizerApp.Properties;
using Xunit;

namespace SanitizerApp.Tests {
    public class MainFormTests {
        /// <summary>
        /// xUnit makes a new instance for each test, so every test gets a fresh random folder and
        /// no two tests share files.
        /// </summary>
        readonly string folder = Ui.TempFolder();

        /// <summary>
        /// Returns the full path, which is what Process and the later checks take.
        /// </summary>
        string Write(string name, byte[] data)
        {
            string path = Path.Combine(folder, name);
            File.WriteAllBytes(path, data);
            return path;
        }

        static string[] Rows(MainForm form)
        {
            // A null Tag concatenates as empty, so "photo.jpg: " is a row with no error text,
            // while a failed file shows its message after the colon.
            return Ui.List(form).Items.Select(item => item.Text + ": " + item.Tag).ToArray();
        }

        [Fact]
        public void StartAsksForTheTrialOnceAndShowsAnEmptyList()
        {
            Ui.Run((form, prompts) =>
            {
                // prompts counts the trial prompts Ui answered with No before the test began.
                Assert.Equal(1, prompts);
                Assert.Equal("Picture Sanitizer - Trial Version", form.Text);
                Assert.True(form.Visible);
                Assert.Empty(Ui.List(form).Items);
            });
        }

        [Fact]
        public void ProcessCleansPicturesInPlaceAndListsEachFile()
        {
            string jpg = Write("photo.jpg", TestFiles.JpegWithMetadata(40, 30));
            string png = Write("picture.png", TestFiles.PngWithText(20, 10));
            // Kept so the test can show that a file of unknown format stays byte for byte as it
            // was.
            byte[] notes = Ascii("secret notes");
            string txt = Write("notes.txt", notes);

            Ui.Run((form, prompts) =>
            {
                // All three paths go in one call, and the expected rows keep the same order.
                Ui.Process(form, jpg, png, txt);
                Ui.WaitForRun(form);
                Assert.Equal(new[] { "photo.jpg: ", "picture.png: ", "notes.txt: Unknown file format." }, Rows(form));
            });

            Assert.DoesNotContain("secret", TestFiles.Text(jpg));
            Assert.DoesNotContain("secret", TestFiles.Text(png));
            Assert.Equal(notes, File.ReadAllBytes(txt));
            // Decoding the cleaned files shows they are still valid pictures of the same size,
            // 40x30 and 20x10.
            using (Image image = Image.FromFile(jpg))
                Assert.Equal(new Size(40, 30), image.Size);
            using (Image image = Image.FromFile(png))
                Assert.Equal(new Size(20, 10), image.Size);
        }

        [Fact]
        public void AFileNotOfItsFormatIsListedWithTheReasonAndLeftAsItWas()
        {
            byte[] text = Ascii("GIF89a, not a JPEG");
            string jpg = Write("fake.jpg", text);
            // Snapshot of the tmp*.tmp names already in the temp folder, so a new one left behind
            // by the run shows up at the end.
            string[] temps = Directory.GetFiles(Path.GetTempPath(), "tmp*.tmp");

            Ui.Run((form, prompts) =>
            {
                Ui.Process(form, jpg);
                Ui.WaitForRun(form);
                Assert.Equal(new[] { "fake.jpg: Not a JPEG file." }, Rows(form));
            });
            // The failed file must be left as it was.
            Assert.Equal(text, File.ReadAllBytes(jpg));
            Assert.Empty(Directory.GetFiles(Path.GetTempPath(), "tmp*.tmp").Except(temps));
        }

        [Fact]
        public void ClosingDuringARunWaitsForTheRunThenCloses()
        {
            // Five 400x300 pictures, larger than in the other tests, so the run is likely still
            // going when Close is called.
            string[] files = Enumerable.Range(0, 5)
                .Select(i => Write("photo" + i + ".jpg", TestFiles.JpegWithMetadata(400, 300))).ToArray();
            MainForm closed = null;

            Ui.Run((form, prompts) =>
            {
                Ui.Process(form, files);
                // Close comes right after Process, with no WaitForRun, and the form must still be
                // alive afterwards.
                form.Close();
                Assert.False(form.IsDisposed);
                // Kept so the form can still be checked after Ui.Run has returned.
                closed = form;
            });
            // Run returns once the form has closed, which it does when the run has ended.
            Assert.True(closed.IsDisposed);
        }

        [Fact]
        public void OptionsOkTurnsOnBackupsOfTheOriginals()
        {
            // The bytes as written, to compare with the backup copy afterwards.
            byte[] original = TestFiles.JpegWithMetadata(40, 30);
            string jpg = Write("photo.jpg", original);
            try
            {
                Ui.Run((form, prompts) =>
                {
                    // The dialog is modal, so a timer answers it as a user would.
                    Timer answer = new Timer { Interval = 50 };
                    // Polls every 50 ms until the options dialog is open, then stops itself so the
                    // answer is given only once.
                    answer.Tick += (s, e) =>
                    {
                        OptionsForm options = Application.OpenForms.OfType<OptionsForm>().FirstOrDefault();
                        if (options == null)
                            return;
                        answer.Stop();
                        ((CheckBox)options.Controls["chkBackupOriginals"]).Checked = true;
                        ((Button)options.Controls["btnOK"]).PerformClick();
                    };
                    answer.Start();
                    // The click returns only after the timer has pressed OK, so Process runs with
                    // the backup setting already on.
                    MenuItem(form, "optionsToolStripMenuItem").PerformClick();

                    Ui.Process(form, jpg);
                    Ui.WaitForRun(form);
                });

                // Reload reads the saved values back, which shows OK saved the choice and did not
                // only set it in memory.
                Settings.Default.Reload();
                Assert.True(Settings.Default.BackupOriginals);
                // The untouched original is expected under _originals in the same folder as the
                // file.
                Assert.Equal(original, File.ReadAllBytes(Path.Combine(folder, "_originals", "photo.jpg")));
                Assert.DoesNotContain("secret", TestFiles.Text(jpg));
            }
            finally
            {
                // Reset and saved even on failure, because the tests share one settings file.
                Settings.Default.BackupOriginals = false;
                Settings.Default.Save();
            }
        }

        [Fact]
        public void DeleteKeyOnTheListClearsTheResults()
        {
            string txt = Write("notes.txt", Ascii("notes"));

            Ui.Run((form, prompts) =>
            {
                Ui.Process(form, txt);
                Ui.WaitForRun(form);
                Assert.Single(Ui.List(form).Items);

                // Calls the protected OnKeyUp, as a Delete key press on the list would.
                Ui.Raise(Ui.List(form), "OnKeyUp", new KeyEventArgs(Keys.Delete));
                Assert.Empty(Ui.List(form).Items);
            });
        }

        [Fact]
        public void FilesDroppedOnTheListAreCleanedAndListedOnce()
        {
            string jpg = Write("photo.jpg", TestFiles.JpegWithMetadata(40, 30));
            string png = Write("picture.png", TestFiles.PngWithText(20, 10));

            Ui.Run((form, prompts) =>
            {
                ImageListView list = Ui.List(form);
                // A FileDrop data object holding the two paths, as a drag from the file manager
                // carries them.
                DataObject files = new DataObject(DataFormats.FileDrop, new[] { jpg, png });
                // Offers every effect with none chosen, so Copy afterwards can only have been set
                // by the list's handler.
                DragEventArgs enter = new DragEventArgs(files, 0, 10, 10, DragDropEffects.All, DragDropEffects.None);
                Ui.Raise(list, "OnDragEnter", enter);
                Assert.Equal(DragDropEffects.Copy, enter.Effect);

                // The drop itself, which should clean both files and list each of them once.
                Ui.Raise(list, "OnDragDrop", new DragEventArgs(files, 0, 10, 10, DragDropEffects.All, DragDropEffects.Copy));
                Ui.WaitForRun(form);
                Assert.Equal(new[] { "photo.jpg: ", "picture.png: " }, Rows(form));
            });
            Assert.DoesNotContain("secret", TestFiles.Text(jpg));
            Assert.DoesNotContain("secret", TestFiles.Text(png));
        }

        static ToolStripItem MenuItem(MainForm form, string name)
        {
            // Reads the private designer field, so the click goes to the same menu item a user
            // would use.
            return (ToolStripItem)typeof(MainForm).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        static byte[] Ascii(string text)
        {
            return System.Text.Encoding.ASCII.GetBytes(text);
        }
    }
}
