using BotCore;
using IxvoTo;
using Newtonsoft.Json;
using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace Ixvoto.Tests
{
    public class ServiceTests
    {
        static readonly string NL = Environment.NewLine;

        [Fact]
        public void ShippedAgentLoadsOpensChromeAtItsPageAndItsRunIsReported()
        {
            // The copy in Service.Bots keeps the raw definition, placeholder included, so the
            // expected values are taken from it.
            var bot = JsonConvert.DeserializeObject<Bot>(File.ReadAllText(Path.Combine(Service.Bots, "9650595039EA.json")));
            Sandbox.Make("A:9650595039EA|Google Maps Crawler Free" + NL + "User:tester" + NL);
            using (var ui = new Ui())
            {
                ui.WaitFor(() => ui.StartEnabled);
                Assert.Equal(bot.instruction, ui.On(() => Ui.Find<TextBox>(ui.Form, "txtinstructions").Text));
                Assert.Equal("Google Maps Crawler Free : Ixvoto v" + AppConstants.version, ui.On(() => ui.Form.Text));
                Assert.Equal(bot.open_url.Replace("{service}", "http://127.0.0.1:8731/"), ui.Form.chrome.Url);

                ui.Run();
                Assert.Equal(new[] { "name|rating|address|phone|website", "Acme Plumbing|4.6|12 Main Street, Springfield|555-0101|http://acme-plumbing.test",
                    "Blue Pipe & Sons|4.2|7 Elm Road, Springfield|555-0102|", "Drain Masters|3.9|88 Oak Avenue, Springfield|555-0103|http://drain-masters.test" }, ui.Grid());
                // The last results line is this run's report; the tabs around each field keep
                // records=3 from matching records=30 and require an empty error.
                Assert.Contains("\tid=9650595039EA\trecords=3\ttitle=Plumbers near Springfield - Maps\terror=\t", File.ReadAllLines(Service.Results).Last());
            }
        }

        [Fact]
        public void UnknownKeyIsRefusedWithTheReasonAndStartStaysDisabled()
        {
            Sandbox.Make("A:NOPE|Unknown Agent" + NL + "User:tester" + NL);
            string instructions = null;
            using (var ui = new Ui(f =>
            {
                if (!(f is frmInstructions))
                    return false;
                instructions = Ui.Find<Label>(f, "lblTitle").Text;
                Ui.Press(f, "btnClose");
                return true;
            }))
            {
                ui.WaitFor(() => ui.Progress.Contains("Unknown agent key NOPE"));
                // The pause lets a late enable show up before Start is checked once.
                Thread.Sleep(1000);
                Assert.False(ui.On(() => ui.StartEnabled));
                Assert.Null(ui.Form.chrome);

                ui.Menu("Instructions");
                Assert.Equal("No agent is loaded yet.", instructions);
            }
        }

        [Fact]
        public void HelpMenuShowsTheAgentAndVersionOpensContactAndTakesAKey()
        {
            Sandbox.Make("A:9C00BF1E4816|Yellowpages Crawler Free" + NL + "User:tester" + NL);
            var seen = "";
            using (var ui = new Ui(f =>
            {
                if (f is frmInstructions)
                {
                    seen += Ui.Find<Label>(f, "lblTitle").Text + "|" + Ui.Find<TextBox>(f, "txtDetails").Text.Contains("yellow pages search") + "|";
                    Ui.Press(f, "btnClose");
                }
                if (f is frmAbout)
                {
                    seen += Ui.Find<Label>(f, "lblAbout").Text + "|";
                    Ui.Press(f, "btnOK");
                }
                if (f is UpdateForm)
                {
                    seen += Ui.Find<Label>(f, "lblVersion").Text;
                    Ui.Type(f, "txtKey", "ABC123|My Agent");
                    Ui.Press(f, "btnSave");
                }
                // False leaves the agent selector to the default answer, its OK button; every
                // other dialog counts as answered.
                return !(f is frmAgentSelector);
            }))
            {
                ui.WaitFor(() => ui.StartEnabled);
                ui.Menu("Instructions");
                ui.Menu("About");
                ui.Menu("Update");
                // The parts arrive in click order, since Menu returns only after its dialog is
                // answered.
                Assert.Equal("Yellowpages Crawler Free|True|Ixvoto v" + AppConstants.version + "|Ixvoto v" + AppConstants.version, seen);
                Assert.Equal("A:ABC123|My Agent", File.ReadAllLines(BotConfig.filePath).Last());

                // Mono's shell execute opens no address on these machines, so the contact page's
                // Process.Start ends in an error, which shows that the entry reached it.
                var error = Record.Exception(() => ui.Menu("Contact Evretia"));
                // The handler name in the stack trace ties the error to the Contact entry.
                Assert.Contains("lnkGetinTouch_LinkClicked", error.ToString());
            }
        }
    }
}
