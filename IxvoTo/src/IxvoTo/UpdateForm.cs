using System;
using System.IO;
using System.Windows.Forms;

namespace IxvoTo
{
    public partial class UpdateForm : Form
    {
        public UpdateForm()
        {
            InitializeComponent();
            lblVersion.Text = "Ixvoto v" + AppConstants.version;
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            var key = txtKey.Text.Trim();
            if (string.IsNullOrEmpty(key))
            {
                MessageBox.Show("Please enter an agent key.", "Update");
                return;
            }
            // Saved as an agent line; the next BotConfig.Load makes it the key, being the last one.
            File.AppendAllText(BotConfig.filePath, "A:" + key + Environment.NewLine);
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
