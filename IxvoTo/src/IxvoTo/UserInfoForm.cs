using System;
using System.Windows.Forms;

namespace IxvoTo
{
    public partial class UserInfoForm : Form
    {
        public UserInfoForm()
        {
            InitializeComponent();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            var user = txtUser.Text.Trim();
            // BotForm asks again on the next start while the saved user is shorter than 3
            // characters, so such an entry is refused here.
            if (user.Length < 3)
            {
                MessageBox.Show("Please enter your name or e-mail address (at least 3 characters).", "Your details");
                return;
            }
            BotConfig.User = user;
            BotConfig.Save();
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
