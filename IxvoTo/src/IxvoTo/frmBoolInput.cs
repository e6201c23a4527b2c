using BotCore;
using System;
using System.Windows.Forms;

namespace IxvoTo
{
    public partial class frmBoolInput : Form
    {
        /// <summary>
        /// Stays null when the dialog is closed without an answer.
        /// </summary>
        public bool? outPut = null;

        public frmBoolInput(UserInput input)
        {
            InitializeComponent();
            lblLabel.Text = input.Label;
            // A value from the bot definition makes its answer the default button.
            if (input.Value != null)
            {
                AcceptButton = input.Value.ToString().ToLower() == "false" ? btnNo : btnYes;
            }
        }

        private void btnYes_Click(object sender, EventArgs e)
        {
            outPut = true;
            Close();
        }

        private void btnNo_Click(object sender, EventArgs e)
        {
            outPut = false;
            Close();
        }
    }
}
