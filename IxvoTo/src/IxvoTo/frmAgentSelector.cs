using System;
using System.Windows.Forms;

namespace IxvoTo
{
    public partial class frmAgentSelector : Form
    {
        public frmAgentSelector()
        {
            InitializeComponent();
            // Agents are listed by title, the part after '|', in file order.
            foreach (var agent in BotConfig.Agents)
            {
                cmbAgents.Items.Add(agent.Substring(agent.IndexOf('|') + 1));
            }
            cmbAgents.SelectedIndex = BotConfig.Agents.LastIndexOf(BotConfig.Key);
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (cmbAgents.SelectedIndex > -1)
            {
                BotConfig.Key = BotConfig.Agents[cmbAgents.SelectedIndex];
            }
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
