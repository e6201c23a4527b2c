/*
 * Checks the first start: how BotConfig fills and saves a fresh folder, and which start-up dialogs
 * BotForm raises for a missing user or agent. With show: false, Ui neither calls Service.Start nor
 * shows the form.
 */
using IxvoTo;
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Ixvoto.Tests
{
    public class StartupTests
    {
        [Fact]
        public void FreshFolderGetsTheFreeAgentsAndSaveWritesOneUserLine()
        {
            Sandbox.Make();
            BotConfig.Load();

            Assert.Equal(new[] { "9650595039EA|Google Maps Crawler Free", "9C00BF1E4816|Yellowpages Crawler Free" }, BotConfig.Agents);
            Assert.Equal("9C00BF1E4816|Yellowpages Crawler Free", BotConfig.Key);
            Assert.Equal("", BotConfig.User);

            BotConfig.User = "jane";
            // Saving twice with different users must replace the user line, not add a second one,
            // so the file ends with the latest value.
            BotConfig.Save();
            BotConfig.User = "jane@example.org";
            BotConfig.Save();
            var lines = File.ReadAllLines(BotConfig.filePath);
            Assert.Equal(new[] { "A:9650595039EA|Google Maps Crawler Free", "A:9C00BF1E4816|Yellowpages Crawler Free", "User:jane@example.org" }, lines);
        }

        [Fact]
        public void FirstStartAsksTheUserAndTheChosenAgentBecomesTheKey()
        {
            Sandbox.Make();
            bool asked = false;
            // Nothing is checked on the form itself, so it is disposed as soon as construction,
            // and with it both dialogs, finishes.
            new Ui(f =>
            {
                if (f is UserInfoForm)
                {
                    asked = true;
                    Ui.Type(f, "txtUser", "jane@example.org");
                    Ui.Press(f, "btnOK");
                    return true;
                }
                if (f is frmAgentSelector)
                {
                    // Choosing by title still yields a Key in id|title form, the agent's line
                    // without its A: prefix.
                    Ui.Find<ComboBox>(f, "cmbAgents").SelectedItem = "Google Maps Crawler Free";
                    Ui.Press(f, "btnOK");
                    return true;
                }
                return false;
            }, show: false).Dispose();

            Assert.True(asked);
            Assert.Equal("9650595039EA|Google Maps Crawler Free", BotConfig.Key);
            Assert.Contains("User:jane@example.org", File.ReadAllLines(BotConfig.filePath));
        }

        [Fact]
        public void WithNoAgentTheKeyIsAskedAndShortUserAndEmptyKeyAreRefused()
        {
            Sandbox.Make("User:" + Environment.NewLine);
            var steps = "";
            // Kept in a variable so Messages can still be read after Dispose, which runs before
            // the asserts.
            var ui = new Ui(f =>
            {
                if (f is UserInfoForm)
                {
                    Ui.Type(f, "txtUser", "ab");
                    Ui.Press(f, "btnOK");
                    // Visible after the click means the form refused the value and stayed open; a
                    // taken value closes it.
                    steps += f.Visible ? "user refused;" : "user taken;";
                    Ui.Type(f, "txtUser", "bob");
                    Ui.Press(f, "btnOK");
                    return true;
                }
                if (f is UpdateForm)
                {
                    // The box is still empty, so this first save must be refused.
                    Ui.Press(f, "btnSave");
                    steps += f.Visible ? "key refused;" : "key taken;";
                    Ui.Type(f, "txtKey", "ABC123|My Agent");
                    Ui.Press(f, "btnSave");
                    return true;
                }
                return false;
            }, show: false);
            ui.Dispose();

            Assert.Equal("user refused;key refused;", steps);
            Assert.True(ui.HasMessage("at least 3 characters"));
            Assert.True(ui.HasMessage("Please enter an agent key"));
            Assert.Equal("ABC123|My Agent", BotConfig.Key);
            // The user line comes first and the key's line follows, with the A: prefix that Key
            // itself lacks.
            Assert.Equal(new[] { "User:bob", "A:ABC123|My Agent" }, File.ReadAllLines(BotConfig.filePath));
        }
    }
}
