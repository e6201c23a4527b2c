/*
 * Shows the current agent's title, then its description and instruction separated by a blank line;
 * with no agent loaded, the designer's placeholder title stays.
 */
using System;
using System.Windows.Forms;

namespace IxvoTo
{
    public partial class frmInstructions : Form
    {
        public frmInstructions()
        {
            InitializeComponent();
            var bot = AppConstants.currentBot;
            if (bot != null)
            {
                lblTitle.Text = bot.title;
                txtDetails.Text = bot.description + Environment.NewLine + Environment.NewLine + bot.instruction;
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
