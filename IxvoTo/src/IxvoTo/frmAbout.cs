using System;
using System.Windows.Forms;

namespace IxvoTo
{
    public partial class frmAbout : Form
    {
        public frmAbout()
        {
            InitializeComponent();
            lblAbout.Text = "Ixvoto v" + AppConstants.version;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
