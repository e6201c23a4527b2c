using BotCore;
using System;
using System.Windows.Forms;

namespace IxvoTo
{
    public partial class InputInteger : Form
    {
        public int outPut = 0;

        public InputInteger(UserInput input)
        {
            InitializeComponent();
            lblLabel.Text = input.Label;
            int value;
            if (input.Value != null && int.TryParse(input.Value.ToString(), out value))
            {
                numValue.Value = value;
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            outPut = (int)numValue.Value;
            Close();
        }
    }
}
