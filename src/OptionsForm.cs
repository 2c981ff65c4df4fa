using System;
using System.Windows.Forms;

using SanitizerApp.Properties;

namespace SanitizerApp {
    /// <summary>
    /// Options dialog. OK stores and saves the settings, Cancel leaves them as they were.
    /// </summary>
    public partial class OptionsForm : Form {
        public OptionsForm() {
            InitializeComponent();

            chkBackupOriginals.Checked = Settings.Default.BackupOriginals;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            Settings.Default.BackupOriginals = chkBackupOriginals.Checked;
            // Saved at once, so the choice holds across starts.
            Settings.Default.Save();
        }
    }
}
