using BotCore;
using System;
using System.Windows.Forms;

namespace IxvoTo
{
    public partial class InputFile : Form
    {
        public string outPut = null;

        public InputFile(UserInput input)
        {
            InitializeComponent();
            lblLabel.Text = input.Label;
            txtPath.Text = input.Value.ToSafeString();
        }

        private void btnBrowse_Click(object sender, EventArgs e)
        {
            OpenFileDialog ofd = new OpenFileDialog();
            ofd.Filter = "CSV and text files (*.csv;*.txt)|*.csv;*.txt";
            if (ofd.ShowDialog(this) == DialogResult.OK)
            {
                txtPath.Text = ofd.FileName;
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            outPut = txtPath.Text;
            Close();
        }
    }
}
