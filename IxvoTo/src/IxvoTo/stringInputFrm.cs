/*
 * Asks for one text value, prefilled from the UserInput's value; OK copies the box's text to
 * outPut and closes the form.
 */
using BotCore;
using System;
using System.Windows.Forms;

namespace IxvoTo
{
    public partial class stringInputFrm : Form
    {
        /// <summary>
        /// Stays null unless OK was pressed.
        /// </summary>
        public string outPut = null;

        public stringInputFrm(UserInput input)
        {
            InitializeComponent();
            lblLabel.Text = input.Label;
            txtValue.Text = input.Value.ToSafeString();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            outPut = txtValue.Text;
            Close();
        }
    }
}
