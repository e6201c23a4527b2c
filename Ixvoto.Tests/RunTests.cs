using BotCore;
using IxvoTo;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading;
using System.Windows.Forms;
using Xunit;
using Action = BotCore.Action;

namespace Ixvoto.Tests
{
    /// <summary>
    /// Bots run through BotForm and AutoRun in Chromium, on pages served on loopback.
    /// </summary>
    public class RunTests : IDisposable
    {
        /// <summary>
        /// xUnit makes a new instance for each test, so each test serves its own pages and disposes
        /// them.
        /// </summary>
        readonly Pages pages = new Pages();

        public void Dispose()
        {
            pages.Dispose();
        }

        [Fact]
        public void ListingIsScrapedIntoTheGrid()
        {
            pages["/start.html"] = Page("<h1>Start</h1>");
            // The page moves to list.html by script after 1.5 s, inside the 5 s that arrive's
            // WaitForURL allows.
            pages["/go.html"] = Page("<script>setTimeout(function () { location.href = '/list.html'; }, 1500);</script>");
            pages["/list.html"] = Page(
                "<div class='item'><h2>Widget</h2><a href='/detail/1'>more</a><ul><li>red</li><li>blue</li></ul><p><b>Bold</b> text</p>"
                + "<span class='sale'>sale</span><span class='price'>$12.50</span><i>wdg</i></div>"
                + "<div class='item'><h2>Gadget</h2><a href='/detail/2'>more</a><ul><li>green</li></ul><p>Plain</p>"
                + "<span class='stock'>in stock</span><span class='price'>$3</span><i>gdt</i></div>");
            // The grid expects pages.Root + "/detail/1", so "full-url" turns the relative href
            // into an absolute one.
            var link = Scrape("item.link", "//a/@href@");
            link.special = "full-url";
            var price = Scrape("item.price", "//span[@class='price']");
            // Everything but digits and dots is removed: "$12.50" gives "12.50" and "$3" gives
            // "3".
            price.xpath.RegexReplace = "[^0-9.]";
            var code = Scrape("item.code", "//i");
            // "[data]" stands for the scraped text, so "wdg" comes out as "WDG".
            code.xpath.Js = "return '[data]'.toUpperCase();";
            // The Progress subaction runs only once the address matches, which is why "On the list
            // page" shows in the progress.
            var arrive = new Action(ActionType.WaitForURL, null, null, false, new Xpath("list\\.html", XpathType.XPath, null, 5));
            arrive.AddSubAction(ActionType.Progress, null, "On the list page");
            var bot = NewBot("/start.html",
                Act(ActionType.Navigate, null, "/go.html"),
                arrive,
                new Action(ActionType.WaitForElement, null, null, false, new Xpath("//div[@class='item']", XpathType.XPath, null, 5)),
                Records(ActionType.ScrapeList, "//div[@class='item']", Scrape("item.name", "//h2"), link, Scrape("item.tags", "//li", XpathType.XPathList),
                    Scrape("item.body", "//p", XpathType.XPathHtml), Scrape("item.sale", "//span[@class='sale']", XpathType.XpathExists),
                    Scrape("item.soldout", "//span[@class='stock']", XpathType.XpathNotExists), price, code));
            bot.messages = new List<BotCore.Message> { new BotCore.Message { title = "Before you start", description = "Keep Chrome open while the bot runs." } };

            using (var ui = Ui.RunBot(bot))
            {
                // Columns are named by the part after the dot, and cells are joined with "|".
                Assert.Equal(new[] { "name|link|tags|body|sale|soldout|price|code",
                    "Widget|" + pages.Root + "/detail/1|red, blue|<b>Bold</b> text|Yes|Yes|12.50|WDG",
                    "Gadget|" + pages.Root + "/detail/2|green|Plain|No|No|3|GDT" }, ui.Grid());
                var progress = ui.On(() => ui.Progress);
                // The progress text lists each record under a "Record # n" line, one name:value
                // line per field.
                Assert.Contains("Record # 2 --------------" + Environment.NewLine + "name:Gadget" + Environment.NewLine, progress);
                Assert.Contains("Crawler complete...", progress);
                Assert.Contains("On the list page", progress);
                Assert.True(ui.HasMessage("Keep Chrome open while the bot runs."));
            }
        }

        [Fact]
        public void LoopsAndClickListsGoThroughPages()
        {
            // p1 and p2 have a next link. p3 has none, so it is where the loops stop.
            Numbered(3);
            // e.detail counts real mouse clicks and is 0 for a scripted click. The expected grid
            // relies on this: ClickList gives "key" and MouseClickList gives "mouse".
            pages["/items.html"] = Page("<div id='list'><button onclick='show(this, event)'>Alpha</button><button onclick='show(this, event)'>Beta</button></div><p id='out'></p>"
                + "<script>function show(b, e) { document.getElementById('out').textContent = b.textContent + (e.detail ? ' mouse' : ' key'); }</script>");
            var value = Scrape("row.value", "//h1", XpathType.XPath, true);
            var before = Act(ActionType.LoopStart);
            // The condition is checked before each pass. p1 and p2 have the link, p3 does not, so
            // only Page 1 and Page 2 are recorded.
            before.loop = new Loop("before", Act(ActionType.WaitForElement, null, null, "//a[@id='next']"));
            before.loop.actions = new List<Action> { Act(ActionType.NewRecord), value, Act(ActionType.ExportRecord), Act(ActionType.Click, null, null, "//a[@id='next']") };
            // Checked after each pass. The loop records p1, clicks to p2 and records it. p2 still
            // has a next link, so Limit 2 is what stops it.
            var after = new Loop("after", Act(ActionType.MouseClick, null, null, "//a[@id='next']"));
            after.conditionCheck = ConditionCheckOn.AfterAction;
            after.Limit = 2;
            after.actions = new List<Action> { Act(ActionType.NewRecord), value, Act(ActionType.ExportRecord) };
            var shown = Scrape("row.value", "//p[@id='out']", XpathType.XPath, true);
            var bot = NewBot("/p1.html", before, Act(ActionType.Navigate, null, "/p1.html"), after.ToAction(), Act(ActionType.Navigate, null, "/items.html"),
                Records(ActionType.ClickList, "//div[@id='list']/button", shown), Records(ActionType.MouseClickList, "//div[@id='list']/button", shown));

            using (var ui = Ui.RunBot(bot))
            {
                Assert.Equal(new[] { "value", "Page 1", "Page 2", "Page 1", "Page 2", "Alpha key", "Beta key", "Alpha mouse", "Beta mouse" }, ui.Grid());
            }
        }

        [Fact]
        public void FormsTabsAndScriptsWork()
        {
            Numbered(3);
            pages["/form.html"] = Page("<input id='q' value='old'><button id='b' onclick=\"document.getElementById('echo').textContent = document.getElementById('q').value\">echo</button>"
                + "<p id='echo'></p><span id='city'>Paris</span>");
            var store = Act(ActionType.Store, null, "city", "//span[@id='city']", true);
            // The last argument makes "store|city|store" be replaced by the value Store saved
            // under "city", so "Paris" is typed.
            var type = new Action(ActionType.TypeText, "q", "store|city|store", false, new Xpath("//input[@id='q']"), null, true);
            // The box is cleared first. Without that, "old" would stay and the echo would read
            // "oldParis" instead of "Paris".
            var bot = NewBot("/form.html", Act(ActionType.ClearTextBox, null, null, "//input[@id='q']"), store, type,
                Act(ActionType.ExecuteJs, null, "document.getElementById('b').click();"),
                Act(ActionType.ProcessJsOnElement, null, "arguments[0].textContent += '!';", "//p[@id='echo']"),
                Act(ActionType.NewRecord), Scrape("form.echo", "//p[@id='echo']", XpathType.XPath, true),
                Act(ActionType.SwitchTab, null, "second"), Act(ActionType.Navigate, null, "/p2.html"), Scrape("form.tab", "//h1", XpathType.XPath, true),
                Act(ActionType.SwitchTab), Scrape("form.main", "//span[@id='city']", XpathType.XPath, true),
                Act(ActionType.Progress, null, "Halfway there"), new Action(ActionType.Progress, null, "City: store|city|store", false, null, null, true), Act(ActionType.ExportRecord),
                Act(ActionType.CloseChrome), Act(ActionType.OpenChrome), Act(ActionType.Navigate, null, pages.Root + "/p3.html"),
                Act(ActionType.NewRecord), Scrape("form.echo", "//h1", XpathType.XPath, true), Act(ActionType.ExportRecord));

            using (var ui = Ui.RunBot(bot))
            {
                Assert.Equal(new[] { "echo|tab|main", "Paris!|Page 2|Paris", "Page 3||" }, ui.Grid());
                Assert.Contains("Halfway there", ui.On(() => ui.Progress));
                Assert.Contains("City: Paris", ui.On(() => ui.Progress));
            }
        }

        [Fact]
        public void InputsAreAskedAndApplied()
        {
            Numbered(3);
            // A Progress action named after an input shows that input's answer, so "42" and
            // "Hello" appear in place of these texts.
            var bot = NewBot("/p1.html", Act(ActionType.Progress, "count", "no count"), Act(ActionType.Progress, "greeting", "no greeting"),
                Records(ActionType.FixedUrlList, null, Scrape("keepme", "//h1", XpathType.XPath, true), Scrape("skipme", "//a", XpathType.XPath, true)));
            // Checkbox inputs named after scrape actions decide whether those run. "Yes" keeps
            // keepme; "No" drops skipme, so no skipme column appears.
            bot.AddInput("keepme", InputType.CheckBox, "Scrape the title?");
            bot.AddInput("skipme", InputType.CheckBox, "Scrape the link?");
            bot.AddInput("count", InputType.Number, "How many?");
            bot.AddInput("greeting", InputType.Text, "Your greeting:");
            // The preset "Hi" is what the text box shows when asked, so it appears in asked.
            bot.inputs.Last().Value = "Hi";
            // The FixedUrlList takes its pages from this answer. The blank line is skipped, which
            // leaves "2 pages found on this list".
            bot.AddInput("main", InputType.TextArea, "The pages, one a line:");
            var asked = "";
            Func<Form, bool> answer = f =>
            {
                if (f is frmAgentSelector)
                    return false;
                asked += f.Name + ":" + Ui.Find<Label>(f, "lblLabel").Text + ";";
                if (f is frmBoolInput)
                    Ui.Press(f, f.Controls.Find("lblLabel", true)[0].Text.Contains("title") ? "btnYes" : "btnNo");
                if (f is InputInteger)
                {
                    Ui.Find<NumericUpDown>(f, "numValue").Value = 42;
                    Ui.Press(f, "btnOK");
                }
                if (f is stringInputFrm)
                {
                    asked += Ui.Find<TextBox>(f, "txtValue").Text + ";";
                    Ui.Type(f, "txtValue", "Hello");
                    Ui.Press(f, "btnOK");
                }
                if (f is InputTextArea)
                {
                    Ui.Type(f, "txtValue", pages.Root + "/p1.html\r\n\r\n" + pages.Root + "/p3.html\r\n");
                    Ui.Press(f, "btnOK");
                }
                return true;
            };

            using (var ui = Ui.RunBot(bot, answer))
            {
                // Inputs are asked in the order they were added.
                Assert.Equal("frmBoolInput:Scrape the title?;frmBoolInput:Scrape the link?;InputInteger:How many?;stringInputFrm:Your greeting:;Hi;InputTextArea:The pages, one a line:;", asked);
                Assert.Equal(new[] { "keepme", "Page 1", "Page 3" }, ui.Grid());
                var progress = ui.On(() => ui.Progress);
                Assert.Contains("42", progress);
                Assert.Contains("Hello", progress);
                Assert.Contains("2 pages found on this list", progress);
            }
        }

        [Fact]
        public void FileListRunsEachRowAndExportsTheGrid()
        {
            Numbered(3);
            // A fresh folder per run, so list files from other runs cannot mix in.
            var home = Path.Combine(Path.GetTempPath(), "ixvoto-tests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(home);
            var csv = Path.Combine(home, "list.csv");
            var txt = Path.Combine(home, "list.txt");
            // The header line is skipped. The quoted note keeps its comma. The line starting with
            // "#" is skipped, so p2 comes only from the txt list.
            File.WriteAllText(csv, "url,note\n" + pages.Root + "/p1.html,\"first, with a comma\"\n#" + pages.Root + "/p2.html,comment\n" + pages.Root + "/p3.html,third\n");
            File.WriteAllText(txt, pages.Root + "/p2.html\n");
            // Each call builds new action objects, so the two FileList actions share none. The
            // queue gives the csv to the first list and the txt to the second.
            Func<Action> records = () => Act(ActionType.FileList, null, "Choose the list", null, false,
                new Action(ActionType.Navigate, null, null, false, new Xpath("file[0]", XpathType.Store)), Act(ActionType.NewRecord),
                Scrape("row.title", "//h1", XpathType.XPath, true), Scrape("row.note", "file[1]", XpathType.Store), Act(ActionType.ExportRecord));
            var files = new Queue<string>(new[] { csv, txt });
            var bot = NewBot("/p1.html", records(), records());

            using (var ui = Ui.RunBot(bot, f =>
            {
                if (!(f is InputFile))
                    return false;
                Ui.Type(f, "txtPath", files.Dequeue());
                Ui.Press(f, "btnOK");
                return true;
            }))
            {
                // list.txt has no second column, yet its row shows "third", the note of the last
                // csv row.
                Assert.Equal(new[] { "title|note", "Page 1|first, with a comma", "Page 3|third", "Page 2|third" }, ui.Grid());
                // Single() asserts that the run wrote exactly one export file, named
                // evretia_data_*.csv and placed in the config folder.
                var export = Directory.GetFiles(Path.GetDirectoryName(BotConfig.filePath), "evretia_data_*.csv").Single();
                // Every field is quoted and each line ends with a comma. Blank lines are left out
                // before comparing.
                Assert.Equal(new[] { "\"title\",\"note\",", "\"Page 1\",\"first, with a comma\",", "\"Page 3\",\"third\",", "\"Page 2\",\"third\"," },
                    File.ReadAllLines(export).Where(l => l != ""));
                Assert.True(ui.HasMessage("Crawler complete, Scraped data saved to file " + export));
            }
        }

        [Fact]
        public void AutoExportThatCannotWriteSaysSo()
        {
            Numbered(1);
            var txt = Path.Combine(Path.GetTempPath(), "ixvoto-tests", Guid.NewGuid().ToString("N") + ".txt");
            File.WriteAllText(txt, pages.Root + "/p1.html\n");
            var bot = NewBot("/p1.html", Act(ActionType.FileList, null, "Choose the list", null, false,
                new Action(ActionType.Navigate, null, null, false, new Xpath("file[0]", XpathType.Store)), Act(ActionType.NewRecord),
                Scrape("row.title", "//h1", XpathType.XPath, true), Act(ActionType.ExportRecord)));
            Sandbox.Make(Service.Publish(bot) + "User:tester" + Environment.NewLine);

            using (var ui = new Ui(f =>
            {
                if (!(f is InputFile))
                    return false;
                Ui.Type(f, "txtPath", txt);
                Ui.Press(f, "btnOK");
                return true;
            }))
            {
                ui.WaitFor(() => ui.StartEnabled);
                // The export folder is made read-only, as a full or locked disk would be.
                Process.Start("chmod", "a-w \"" + BotConfig.folderPath + "\"").WaitForExit();
                try
                {
                    ui.Run();
                }
                finally
                {
                    // Write access comes back even when the run throws, so the folder can still be
                    // written and removed later.
                    Process.Start("chmod", "u+w \"" + BotConfig.folderPath + "\"").WaitForExit();
                }
                // The scraped row stays in the grid though saving it failed.
                Assert.Equal(new[] { "title", "Page 1" }, ui.Grid());
                Assert.True(ui.HasMessage("the data could not be saved"));
                Assert.False(ui.HasMessage("Scraped data saved"));
            }
        }

        [Fact]
        public void EmailsAreFoundOnTheListingsWebsites()
        {
            pages["/shops.html"] = Page("<div class='shop'><h3>Acme</h3><a href='http://acme-plumbing.test'>site</a></div>"
                + "<div class='shop'><h3>Drain</h3><a href='http://drain-masters.test'>site</a></div><div class='shop'><h3>Nosite</h3></div>"
                + "<div class='shop'><h3>Deli</h3><a href='http://www.deli-shop.test'>site</a></div>");
            pages["acme-plumbing.test/"] = Page("<a href='mailto:info@acme-plumbing.test'>Write to us</a>");
            pages["drain-masters.test/"] = Page("<a href='/about'>About us</a> <a href='/contact'>Contact us</a>");
            pages["drain-masters.test/contact"] = Page("<p>Mail sales@drain-masters.test for a quote.</p>");
            pages["www.deli-shop.test/"] = Page("<p>Mail orders&#64;deli-shop.test</p> <a href='/contact'>Contact us</a>");
            pages["www.deli-shop.test/contact"] = Page("<p>Call us.</p>");
            var email = Act(ActionType.Scrape, "shop.email", null, null);
            // findemail looks for an address on the site in shop.website. Acme's is a mailto link,
            // Drain's is on its contact page, and Deli's is written as "&#64;" on the home page,
            // which is found though its contact page has none.
            email.xpath = new Xpath("findemail[shop.website]", XpathType.Special);
            var bot = NewBot("/shops.html", Records(ActionType.ScrapeList, "//div[@class='shop']", Scrape("shop.name", "//h3"), Scrape("shop.website", "//a/@href@"), email));
            var proxy = WebRequest.DefaultWebProxy;
            // The proxy sends the .test hosts to the loopback server, which serves them by host
            // keys such as "acme-plumbing.test/". The second argument makes local addresses bypass
            // it.
            WebRequest.DefaultWebProxy = new WebProxy(pages.Root, true);
            try
            {
                using (var ui = Ui.RunBot(bot))
                {
                    Assert.Equal(new[] { "name|website|email", "Acme|http://acme-plumbing.test|info@acme-plumbing.test",
                        "Drain|http://drain-masters.test|sales@drain-masters.test", "Nosite||",
                        "Deli|http://www.deli-shop.test|orders@deli-shop.test" }, ui.Grid());
                }
            }
            finally
            {
                // DefaultWebProxy is process-wide, so it is restored whatever the outcome.
                WebRequest.DefaultWebProxy = proxy;
            }
        }

        [Fact]
        public void StopBotEndsALongRunWithTheRowsSoFar()
        {
            Numbered(1);
            var endless = Act(ActionType.LoopStart);
            endless.loop = new Loop("endless", Act(ActionType.WaitForElement, null, null, "//h1"));
            // The 1 s Wait keeps rows coming slowly enough to stop the bot mid-run.
            endless.loop.actions = new List<Action> { Act(ActionType.NewRecord), Scrape("row.value", "//h1", XpathType.XPath, true), Act(ActionType.ExportRecord), Act(ActionType.Wait, null, "1") };
            Sandbox.Make(Service.Publish(NewBot("/p1.html", endless)) + "User:tester" + Environment.NewLine);
            using (var ui = new Ui())
            {
                ui.WaitFor(() => ui.StartEnabled);
                ui.On(() => Ui.Press(ui.Form, "btnStart"));
                // Count > 2 means the header plus at least two records.
                ui.WaitFor(() => ui.Grid().Count > 2);
                ui.On(() => Ui.Press(ui.Form, "btnStop"));
                ui.WaitFor(() => ui.HasMessage("Crawler stopped"), 10);
                var rows = ui.Grid().Count;
                // No new rows in the 2 s after "Crawler stopped" shows that the loop really ended.
                Thread.Sleep(2000);
                Assert.Equal(rows, ui.Grid().Count);
                Assert.Contains("Stopping the bot, please wait..", ui.On(() => ui.Progress));
                Assert.True(ui.On(() => ui.StartEnabled));
            }
        }

        [Fact]
        public void ExportToExcelWritesTheGridAsCsv()
        {
            Numbered(1);
            var csv = Path.Combine(Path.GetTempPath(), "ixvoto-tests", Guid.NewGuid().ToString("N") + ".csv");
            var bot = NewBot("/p1.html", Act(ActionType.NewRecord), Scrape("row.title", "//h1", XpathType.XPath, true), Scrape("row.page", "//title", XpathType.XPath, true), Act(ActionType.ExportRecord));
            // Mono's own save dialog, answered through its file name box and Save button.
            using (var ui = Ui.RunBot(bot, f =>
            {
                if (f.Text != "Save As")
                    return false;
                // The dialog's file name box starts with the default evretia_data_ name; the test
                // swaps in its own path.
                f.Controls.OfType<ComboBox>().Single(c => c.Text.StartsWith("evretia_data_")).Text = csv;
                f.Controls.OfType<Button>().Single(b => b.Text == "Save").PerformClick();
                return true;
            }))
            {
                ui.On(() => Ui.Press(ui.Form, "btnExport"));
                ui.WaitFor(() => ui.HasMessage("Data saved to " + csv), 20);
                Assert.Equal(new[] { "\"title\",\"page\",", "\"Page 1\",\"Test page\"," }, File.ReadAllLines(csv).Where(l => l != ""));
            }
        }

        [Fact]
        public void BotMadeWithBotCoreBuildersRuns()
        {
            pages["/b1.html"] = Page("<div class='item'><h2>One</h2><span>1.00</span></div><div class='item'><h2>Two</h2><span>2.00</span></div><a id='next' href='/b2.html'>next</a>");
            pages["/b2.html"] = Page("<div class='item'><h2>Three</h2><span>3.00</span></div>");
            var open = new Action(ActionType.Navigate, null, "/b1.html");
            // The Navigate goes to b1 though the bot opens at b2.
            open.WaitForUrl("b1\\.html");
            open.Wait("1");
            var items = new Action(ActionType.ScrapeList, null, null, true, new Xpath("//div[@class='item']"));
            items.StartRow();
            items.AddData("item.name", "//h2");
            items.AddData("item.price", "//span");
            items.EndRow();
            // Checked after each pass. b1 is scraped and the click goes to b2. b2 is scraped and
            // has no next link, which ends the loop with no Limit.
            var pagesLoop = new Loop("pages", new Action(ActionType.MouseClick, null, null, false, new Xpath("//a[@id='next']")));
            pagesLoop.conditionCheck = ConditionCheckOn.AfterAction;
            pagesLoop.actions = new List<Action> { items };
            var bot = NewBot("/b2.html", open, pagesLoop.ToAction(), new Action(ActionType.Progress, "note", "no note"));
            bot.AddInput("note", InputType.Text, "A note:");

            using (var ui = Ui.RunBot(bot, f =>
            {
                if (!(f is stringInputFrm))
                    return false;
                Ui.Type(f, "txtValue", "Built with BotCore");
                Ui.Press(f, "btnOK");
                return true;
            }))
            {
                Assert.Equal(new[] { "name|price", "One|1.00", "Two|2.00", "Three|3.00" }, ui.Grid());
                Assert.Contains("Built with BotCore", ui.On(() => ui.Progress));
            }
        }

        [Fact]
        public void FailedAndBrokenActionsDoNotEndTheRun()
        {
            Numbered(1);
            var bot = NewBot("/p1.html",
                Scrape("row.early", "//h1", XpathType.XPath, true),
                Act(ActionType.WaitForElement, null, null, "//table", false, Act(ActionType.Progress, null, "after the missing element")),
                new Action(ActionType.WaitForURL, null, null, false, new Xpath("elsewhere", XpathType.XPath, null, 2)),
                Records(ActionType.ScrapeList, "//table", Scrape("row.cell", "//td")),
                Act(ActionType.NewRecord), Scrape("row.value", "//h1", XpathType.XPath, true), Act(ActionType.ExportRecord));
            // actions[2] is the WaitForURL above. Its subaction must not run, because the address
            // never matches "elsewhere".
            bot.actions[2].AddSubAction(ActionType.Progress, null, "after the other address");

            using (var ui = Ui.RunBot(bot))
            {
                Assert.Equal(new[] { "value", "Page 1" }, ui.Grid());
                var progress = ui.On(() => ui.Progress);
                Assert.DoesNotContain("after the", progress);
                Assert.Contains("Crawler complete...", progress);
            }
        }

        static Action Act(ActionType type, string name = null, string value = null, string xpath = null, bool load = false, params Action[] subactions)
        {
            // A null xpath leaves the action with no Xpath at all, not an empty one.
            var action = new Action(type, name, value, load, xpath == null ? null : new Xpath(xpath));
            foreach (var sub in subactions)
                action.AddSubAction(sub);
            return action;
        }

        static Action Scrape(string name, string xpath, XpathType type = XpathType.XPath, bool load = false)
        {
            return new Action(ActionType.Scrape, name, null, load, new Xpath(xpath, type));
        }

        /// <summary>
        /// A list action whose subactions make one record of the scrapes for each item.
        /// </summary>
        static Action Records(ActionType type, string xpath, params Action[] scrapes)
        {
            // NewRecord first and ExportRecord last, so each item gives exactly one row.
            return Act(type, null, null, xpath, false, new[] { Act(ActionType.NewRecord) }.Concat(scrapes).Concat(new[] { Act(ActionType.ExportRecord) }).ToArray());
        }

        Bot NewBot(string open, params Action[] actions)
        {
            // Each bot gets a new id, "T" plus 10 hex digits.
            return new Bot { id = "T" + Guid.NewGuid().ToString("N").Substring(0, 10), title = "Test bot", open_url = pages.Root + open, url_regex = ".*", actions = actions.ToList() };
        }

        static string Page(string body)
        {
            return "<html><head><title>Test page</title></head><body>" + body + "</body></html>";
        }

        void Numbered(int count)
        {
            for (int i = 1; i <= count; i++)
                pages["/p" + i + ".html"] = Page("<h1>Page " + i + "</h1>" + (i < count ? "<a id='next' href='/p" + (i + 1) + ".html'>next</a>" : ""));
        }
    }
}
