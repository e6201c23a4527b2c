/*
 * Runs a scripted browser crawl over the Chrome session that a BotForm owns. Run binds the driver
 * and main window, Start copies the user's form inputs into the bot and passes each top-level
 * action to ProcessAction. ProcessAction dispatches to handlers for waits, clicks, typing,
 * navigation, tabs, loops, list iteration and extraction, and extraction parses page source with
 * HtmlAgilityPack into the current ScrapedData record. Shared fields carry state between actions:
 * dataStore holds named values that later actions substitute, tabs maps tab names to window
 * handles, and currentDom is the fragment that list handlers scope extraction to. Most loops check
 * form.keepRunning so a stop request ends the run between steps, and Run finally reports the
 * record count and any error through Evretia.PostResult.
 */
using BotCore;
using HtmlAgilityPack;
using Microsoft.VisualBasic.FileIO;
using OpenQA.Selenium;
using OpenQA.Selenium.Chrome;
using OpenQA.Selenium.Interactions;
using OpenQA.Selenium.Remote;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using System.Web;
using System.Windows.Forms;
using Action = BotCore.Action;

namespace IxvoTo
{
    /// <summary>
    /// Holds per-run state in fields, and Run must be the entry point because it assigns form and
    /// chrome, which every handler reads.
    /// </summary>
    public class AutoRun
    {
        /// <summary>
        /// Extraction with load_dom false reads this document. ExecuteListScrape sets it to each
        /// list item's outer HTML, and ProcessXpath sets it to the full page when load_dom is true,
        /// so what an XPath sees depends on whichever of these ran last.
        /// </summary>
        HtmlAgilityPack.HtmlDocument currentDom = new HtmlAgilityPack.HtmlDocument();

        /// <summary>
        /// Every exported record is appended here as well as being handed to the form. Several
        /// methods declare a local named data that hides this field.
        /// </summary>
        private List<ScrapedData> data = new List<ScrapedData>();
        /// <summary>
        /// Scrape and special actions write into this object, so a NewRecord action has to run
        /// before them. ExportRecord adds this same instance, so exporting twice without a
        /// NewRecord in between adds one object twice.
        /// </summary>
        ScrapedData record = null;
        ChromeDriver chrome = null;
        BotForm form = null;

        /// <summary>
        /// Collects one "name:value" line per successful extraction. ExportRecord shows it under a
        /// record header and then empties it.
        /// </summary>
        string progressText = "";
        Bot currentBot = null;
        /// <summary>
        /// Counts ExportRecord actions during the run and is sent with the final report.
        /// </summary>
        int TotalRecords = 0;
        /// <summary>
        /// Keys are either the action.value of Store actions or "file[n]" entries set by file
        /// lists. Values are pulled into later actions through store|key|store markers.
        /// </summary>
        public Dictionary<string, string> dataStore = new Dictionary<string, string>();
        /// <summary>
        /// Maps a tab name to its window handle. Start registers "main", and ActionSwitchTab adds
        /// other names as it opens windows.
        /// </summary>
        Dictionary<string, string> tabs = new Dictionary<string, string>();

        /// <summary>
        /// RUN
        /// </summary>
        /// <param name="f"></param>
        public void Run(BotForm f)
        {
            // The driver's first window handle becomes the main window, and focus moves there
            // before any action runs.
            form = f;
            chrome = form.chrome;
            form.mainWindow = chrome.WindowHandles[0];
            chrome.SwitchTo().Window(form.mainWindow);

            var bot = form.theBot;
            
            // Messages defined on the bot are shown before the crawl starts.
            if (bot.messages != null)
            {
                //Show messages
                foreach (var message in bot.messages)
                {
                    form.ShowMessage(message);
                }
            }
            
            // data to report
            string chromeVersion = "";
            // Stays empty when the run finishes without an uncaught exception, so the report can
            // tell success from failure.
            string errorException = "";

            try
            {
                // Both stores are replaced for every run, so values and tab handles from an
                // earlier run cannot be substituted or switched to.
                dataStore = new Dictionary<string, string>();
                tabs = new Dictionary<string, string>();
                // The title is captured before any action navigates, and it is what gets reported
                // later.
                form.browserTitle = chrome.Title;
                Start(bot);
            }
            catch (Exception ex)
            {
                // Start swallows each action's own exceptions, so only failures outside that loop
                // end up here, for example in SetInput or SetProgress. Message and stack trace are
                // joined into one string.
                errorException = ex.Message + ex.StackTrace;
            }

            try
            {
                // Read in its own try so that a failing capability lookup still lets the report go
                // out, just with an empty version.
                chromeVersion = chrome.Capabilities.Version;
            }
            catch { }

            // report status
            Evretia.PostResult(bot.id, TotalRecords.ToString(), form.browserTitle, errorException, chromeVersion);
        }

        /// <summary>
        /// Copies each input's current value from its form control into the input, choosing the
        /// getter by input type. An input of any other type keeps its existing Value.
        /// </summary>
        public void SetInput(ref Bot bot)
        {
            if (bot.inputs == null)
                return;

            for (int i = 0; i < bot.inputs.Count; i++)
            {
                if (bot.inputs[i].Type == InputType.CheckBox)
                {
                    bot.inputs[i].Value = form.GetBoolInput(bot.inputs[i]);
                }
                if (bot.inputs[i].Type == InputType.Text)
                {
                    bot.inputs[i].Value = form.GetStringInput(bot.inputs[i]);
                }
                if (bot.inputs[i].Type == InputType.Number)
                {
                    bot.inputs[i].Value = form.GetIntegerInput(bot.inputs[i]);
                }
                if (bot.inputs[i].Type == InputType.TextArea)
                {
                    bot.inputs[i].Value = form.GetTextAreaInput(bot.inputs[i]);
                }
                // This check runs after the value is refreshed, so special_data receives the
                // user's latest entry. ExecuteListFixedURL later splits that entry into URLs, and
                // Value must not be null for an input named "main".
                if (bot.inputs[i].ActionName == "main")
                {
                    bot.special_data = bot.inputs[i].Value.ToString();
                }
            }
        }

        /// <summary>
        /// START
        /// </summary>
        /// <param name="bot"></param>
        public void Start(Bot bot)
        {
            // Progress text is shown before inputs are read, so the user sees activity right away.
            form.SetProgress("Starting the crawler, please wait...");
            // Inputs must be read before any action runs, because ProcessAction consults their
            // values to skip actions or override action.value.
            SetInput(ref bot);
            // Registering the main window lets a SwitchTab action with an empty name return to it.
            tabs["main"] = form.mainWindow;
            // ProcessAction reads inputs and special_data from currentBot, so it must be set
            // before the loop.
            currentBot = bot;

            for (int i = 0; i < bot.actions.Count; i++)
            {
                try
                {
                    // The stop flag is checked before each top-level action. Returning here skips
                    // the final switch back to the main window.
                    if (form.keepRunning == false)
                        return;

                    var action = bot.actions[i];
                    // An exception from one top-level action is swallowed so the next action still
                    // runs.
                    ProcessAction(action);
                }
                catch (Exception ex)
                { }
            }
            // Focus returns to the main window once all actions finish, which undoes any tab
            // switch they made.
            chrome.SwitchTo().Window(form.mainWindow);
        }

        #region ACTIONS

        /// <summary>
        /// ACTIONS
        /// </summary>
        /// @update: timeout support
        /// <param name="action"></param>
        /// <returns></returns>
        private ReturnTypes WaitForElement(Action action)
        {
            // NotFoundWait is a budget in seconds, and the page is polled once per second. With a
            // value of 3 the loop tries four times with three one-second sleeps before returning
            // Fail; with 0 it tries once.
            int timeLimit = action.xpath.NotFoundWait;

            while (true)
            {
                try
                {
                    // FindElement throws when nothing matches, and the empty catch turns that into
                    // another polling round.
                    var element = chrome.FindElement(By.XPath(action.xpath.Value));
                    if (element != null)
                    {
                        return ReturnTypes.Success;
                    }
                }
                catch (Exception e)
                { }

                if (timeLimit > 0)
                    Sleep(1);
                else
                    return ReturnTypes.Fail;

                timeLimit -= 1;
            }
        }

        /// <summary>
        /// ACTIONS
        /// </summary>
        /// @update: timeout support
        /// <param name="action"></param>
        /// <returns></returns>
        private ReturnTypes WaitForURL(Action action)
        {
            // action.xpath.Value holds a regular expression matched case-insensitively against the
            // browser URL, not an XPath.
            int timeLimit = action.xpath.NotFoundWait;

            while (true)
            {
                var currentUrl = chrome.Url;
                var urlMatch = action.xpath.Value;
                if (Regex.IsMatch(currentUrl, urlMatch, RegexOptions.IgnoreCase))
                {
                    return ReturnTypes.Success;
                }
                // Sleeping comes before the budget check, so NotFoundWait 2 gives three checks and
                // three seconds of sleep before Fail. A value of 0 still sleeps once.
                Sleep(1);
                timeLimit -= 1;
                if (timeLimit < 0)
                {
                    break;
                }
            }

            return ReturnTypes.Fail;
        }

        /// <summary>
        /// ACTIONS
        /// </summary>
        /// <param name="loopAction"></param>
        /// <returns></returns>
        private ReturnTypes ProcessLoop(Action loopAction)
        {
            // Counts the iterations started. A loop.Limit of 0 means no cap, so the loop then ends
            // only on a failed condition or a stop request.
            int limit = 0;
            while (true)
            {
                if (form.keepRunning == false)
                    return ReturnTypes.Success;

                limit++;
                // With BeforeAction the condition is evaluated first, so a condition that fails
                // straight away means the body never runs.
                if (loopAction.loop.conditionCheck == ConditionCheckOn.BeforeAction)
                {
                    var conditionResult = ProcessCondition(loopAction.loop.condition);
                    // condition return false
                    if (conditionResult != ReturnTypes.Success) break;
                }

                // A non-success sub-action ends only the current iteration, and the loop then goes
                // on to the limit and condition checks.
                for (int j = 0; j < loopAction.loop.actions.Count; j++)
                {
                    if (form.keepRunning == false)
                        return ReturnTypes.Success;

                    var result = ProcessAction(loopAction.loop.actions[j]);
                    //loop break : skip subaction
                    if (result != ReturnTypes.Success) break;
                }

                //limit exceed : skip condition check
                if (limit >= loopAction.loop.Limit && loopAction.loop.Limit != 0) break;

                if (loopAction.loop.conditionCheck == ConditionCheckOn.AfterAction)
                {
                    var conditionResult = ProcessCondition(loopAction.loop.condition);
                    // condition return false
                    if (conditionResult != ReturnTypes.Success) break;
                }
            }
            // Every exit reports Success, including a limit hit or a failed condition, so callers
            // cannot tell how the loop ended.
            return ReturnTypes.Success;
        }

        /// <summary>
        /// ACTIONS
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        private ReturnTypes ProcessCondition(Action condition)
        {
            // The condition is an ordinary action run through ProcessAction. Any result other than
            // Success, such as Fail from a WaitForElement, counts as false.
            var conditionResult = ProcessAction(condition);

            if (conditionResult != ReturnTypes.Success)
            {
                return conditionResult;
            }
            else
                return ReturnTypes.Success;
        }

        /// <summary>
        /// ACTIONS
        /// </summary>
        /// <param name="action"></param>
        /// <returns></returns>
        private ReturnTypes ExecuteFileList(Action action)
        {
            // Turns on the form's autoExport before any rows run.
            form.autoExport = true;
            List<Action> actions = action.subactions;
            UserInput input = new UserInput();
            // The action's value becomes the label of the file prompt.
            input.Label = action.value;

            //get file path from user
            var filePath = form.GetFilePathFromUser(input);

            // The extension check ignores case. A .txt file is read line by line, and any other
            // path is parsed as CSV.
            if (filePath.ToLower().EndsWith(".txt"))
            {
                return ExecuteFileListTXT(action, filePath);
            }

            using (TextFieldParser parser = new TextFieldParser(filePath))
            {
                // Lines starting with "#" are skipped, fields are split on commas, and quoted
                // fields may contain commas.
                parser.CommentTokens = new string[] { "#" };
                parser.SetDelimiters(new string[] { "," });
                parser.HasFieldsEnclosedInQuotes = true;
                //bypass first line data
                parser.ReadLine();
                // The first line has already been discarded as a header, so a file with only one
                // line runs no sub-actions.
                if (form.keepRunning == false)
                    return ReturnTypes.Success;

                while (!parser.EndOfData)
                {
                    //Processing row
                    string[] fields = parser.ReadFields();
                    // Each field goes into dataStore as file[0], file[1] and so on. Keys are never
                    // cleared between rows, so a short row after a longer one leaves the extra
                    // file[n] values from the earlier row.
                    int l = 0;
                    for (; l < fields.Length; l++)
                    {
                        this.dataStore["file[" + l + "]"] = fields[l];
                    }

                    if (form.keepRunning == false)
                        return ReturnTypes.Success;

                    //Execute actions
                    for (int i = 0; i < actions.Count; i++)
                    {
                        /// error catch for crawler
                        try
                        {
                            // Sub-actions run once per row, and an exception only skips the
                            // failing sub-action.
                            ProcessAction(actions[i]);

                            if (form.keepRunning == false)
                                return ReturnTypes.Success;
                        }
                        catch (Exception e)
                        { }
                    }
                }
            }
            return ReturnTypes.Success;
        }

        private ReturnTypes ExecuteFileListTXT(Action action, string path)
        {
            form.autoExport = true;
            List<Action> actions = action.subactions;

            List<String> txt = new List<String>();
            // The whole file is read into memory before any line is processed.
            using (StreamReader sr = new StreamReader(path))
            {
                while (sr.Peek() >= 0)
                    txt.Add(sr.ReadLine());
            }

            for (int k = 0; k < txt.Count; k++)
            {
                //Processing line
                string fields = txt[k];
                
                    // Each line, blank lines included, replaces file[0], and that is the only key
                    // this text mode sets.
                    this.dataStore["file[" +"0" + "]"] = fields;
                
                

                if (form.keepRunning == false)
                    return ReturnTypes.Success;

                //Execute actions
                for (int i = 0; i < actions.Count; i++)
                {
                    /// error catch for crawler
                    try
                    {
                        // As in CSV mode, an exception skips only the failing sub-action, not the
                        // rest of the line.
                        ProcessAction(actions[i]);

                        if (form.keepRunning == false)
                            return ReturnTypes.Success;
                    }
                    catch (Exception e)
                    { }
                }

            }

            return ReturnTypes.Success;
        }

        /// <summary>
        /// ACTIONS
        /// </summary>
        /// <param name="action"></param>
        /// <returns></returns>
        private ReturnTypes CloseChrome(Action action)
        {
            form.CloseChrome();
            // A fixed two-second pause follows the close before the next action runs.
            Sleep(2);
            return ReturnTypes.Success;
        }

        /// <summary>
        /// ACTIONS
        /// </summary>
        /// <param name="action"></param>
        /// <returns></returns>
        private ReturnTypes OpenChrome(Action action)
        {
            // The form creates the new driver, so the pause gives it time before this class reads
            // form.chrome again.
            form.OpenChrome();
            Sleep(2);
            // The chrome field and the main window are rebound to the new session, because handles
            // from the old driver are no longer valid. Entries already in tabs are not updated
            // here.
            chrome = form.chrome;
            form.mainWindow = chrome.WindowHandles[0];
            chrome.SwitchTo().Window(form.mainWindow);
            return ReturnTypes.Success;
        }

        /// <summary>
        /// ACTIONS
        /// </summary>
        /// <param name="action"></param>
        /// <returns></returns>
        private ReturnTypes ExecuteListScrape(Action action)
        {
            List<Action> actions = action.subactions;

            //Build html dom
            HtmlAgilityPack.HtmlDocument doc = new HtmlAgilityPack.HtmlDocument();
            // The list comes from one snapshot of the page source, so changes the sub-actions make
            // in the browser do not change which items get iterated.
            doc.LoadHtml(chrome.PageSource);

            string selector = action.xpath.Value;
            // SelectNodes returns null when nothing matches, and that case is reported as Fail.
            var currentList = doc.DocumentNode.SelectNodes(selector);
            if (currentList == null)
                return ReturnTypes.Fail;

            var currentUrl = chrome.Url;
            for (int i = 0; i < currentList.Count; i++)
            {
                var data = currentList[i];
                //### FIND DOM and REPLACE InnerText
                var currentDomString = data.OuterHtml;
                // Each item's outer HTML becomes currentDom. Sub-actions with load_dom false
                // therefore extract from this item only, and an XPath like //span finds spans
                // inside it rather than in the whole page.
                currentDom = new HtmlAgilityPack.HtmlDocument();
                currentDom.LoadHtml(currentDomString);
                try
                {
                    for (int j = 0; j < actions.Count; j++)
                    {
                        if (form.keepRunning == false)
                            break;

                        /// error catch for crawler
                        try
                        {
                            // An exception skips only that sub-action, and the remaining
                            // sub-actions for the same item still run.
                            ProcessAction(actions[j]);
                        }
                        catch (Exception ex)
                        { continue; }
                    }
                }
                catch (Exception ex)
                { }
            }

            return ReturnTypes.Success;
        }

        /// <summary>
        /// ACTIONS
        /// </summary>
        /// <param name="action"></param>
        /// <returns></returns>
        private ReturnTypes ExecuteListFixedURL(Action action)
        {
            List<Action> actions = action.subactions;

            List<string> fullUrls = new List<string>();

            //### Start with - < current > - page
            var currentUrl = chrome.Url;
            // The URLs come from the input whose ActionName is "main", one per line. For
            // "a\r\n\r\nb" the split gives "a\r", "\r" and "b", trimming leaves "a", "" and "b",
            // and the blank entry is dropped, so two URLs remain.
            string[] lines = currentBot.special_data.Split('\n');
            for (int j = 0; j < lines.Length; j++)
            {
                var line = lines[j].Trim();
                if (string.IsNullOrEmpty(line))
                    continue;

                fullUrls.Add(line);
            }
            var curHandle = chrome.CurrentWindowHandle;

            // The number of URLs found is shown before any navigation starts.
            form.SetProgress("" + fullUrls.Count + " pages found on this list");
            for (int i = 0; i < fullUrls.Count; i++)
            {
                if (form.keepRunning == false)
                    break;

                /// error catch for crawler
                try
                {
                    //Go url
                    chrome.Navigate().GoToUrl(fullUrls[i]);
                    //Execute other actions
                    for (int j = 0; j < actions.Count; j++)
                    {
                        if (form.keepRunning == false)
                            break;

                        /// error catch for crawler
                        try
                        {
                            ProcessAction(actions[j]);
                        }
                        catch (Exception ex)
                        { continue; }
                    }
                }
                catch (Exception ex)
                { }
            }

            return ReturnTypes.Success;
        }

        /// <summary>
        /// Resolves a link against a page URL. For a base ending in /a/b.html, "c.html" becomes
        /// .../a/c.html, and "/x" becomes the scheme and host plus /x.
        /// </summary>
        private string MakeFullUrl(string baseUrl, string relativeUrl)
        {
            // The check ignores case and passes any link starting with "http" through unchanged,
            // whatever the base is.
            if (relativeUrl.ToLower().StartsWith("http"))
                return relativeUrl;
            // When no base is given the browser's current URL is used. If that is blank or
            // about:blank, the bot's open_url is used instead.
            if (string.IsNullOrEmpty(baseUrl))
                baseUrl = chrome.Url;
            if (string.IsNullOrEmpty(baseUrl) || baseUrl.ToLower() == "about:blank")
                baseUrl = form.theBot.open_url;

            // The base has to be an absolute URI, because Uri's constructor throws otherwise.
            Uri uri = new Uri(baseUrl);
            string result = baseUrl;
            if (baseUrl.Contains("/"))
                result = baseUrl.Substring(0, baseUrl.LastIndexOf("/") + 1);

            // A root-relative link drops the whole path and keeps only scheme and authority, so
            // its leading slash supplies the separator.
            if (relativeUrl.StartsWith("/"))
                result = uri.Scheme + "://" + uri.Authority;

            result += relativeUrl;
            return result;
        }

        /// <summary>
        /// ACTIONS
        /// </summary>
        /// <param name="action"></param>
        /// <returns></returns>
        private ReturnTypes ExecuteListClick(Action action)
        {
            List<Action> actions = action.subactions;
            // The matched XPath is reused as a base to build one positional selector per item.
            string currentParent = action.xpath.Value;

            //Build html dom
            HtmlAgilityPack.HtmlDocument doc = new HtmlAgilityPack.HtmlDocument();
            // The item count is taken from a snapshot of the page before any click happens.
            doc.LoadHtml(chrome.PageSource);

            var currentList = doc.DocumentNode.SelectNodes(action.xpath.Value);
            if (currentList == null)
                return ReturnTypes.Fail;

            for (int k = 0; k < currentList.Count; k++)
            {
                if (form.keepRunning == false)
                    return ReturnTypes.Success;

                //### Click on current item
                string selector = currentParent + "[" + (k + 1) + "]";
                Action newK = new Action();
                // The per-item action copies the list action's XPath settings, so NotFoundWait
                // applies separately to every item click.
                newK.xpath = new Xpath(selector, action.xpath.Type, action.xpath.OnNull, action.xpath.NotFoundWait, null, null);
                // MouseClickList uses a real mouse click, and ClickList sends the Return key
                // through Click.
                if (action.type == ActionType.MouseClickList)
                {
                    MouseClick(newK);
                }
                else
                {
                    Click(newK);
                }

                //### Extract data
                for (int j = 0; j < actions.Count; j++)
                {
                    if (form.keepRunning == false)
                        return ReturnTypes.Success;

                    // Sub-actions run right after each click. Unlike the other list handlers there
                    // is no try here, so an exception leaves this method.
                    ProcessAction(actions[j]);
                }
            }

            return ReturnTypes.Success;
        }

        /// <summary>
        /// Collects the actions that follow the given one up to the endloop entry with the same
        /// value. For [loop v=1, B, endloop v=1, D] the result is [B], since the endloop clears
        /// Start before the add is reached.
        /// </summary>
        private List<Action> GetLoopActions(Action action, List<Action> AllActions)
        {
            var LoopActions = new List<Action>();
            bool Start = false;
            for (int j = 0; j < AllActions.Count; j++)
            {
                if (AllActions[j] == action)
                {
                    Start = true;
                }
                else
                {
                    // MALFUNCTION: nested loops not supported
                    if (Start)
                    {
                        if (AllActions[j].value == action.value && AllActions[j].name == "endloop")
                            Start = false;
                    }

                    //after start - allways collect
                    if (Start)
                        LoopActions.Add(AllActions[j]);
                }
            }

            return LoopActions;
        }

        private void ProcessList(Action mainAction, List<Action> LoopActions)
        {
            int limit = 0;
            for (int j = 0; j < LoopActions.Count; j++)
            {
                limit++;
            }
        }

        /// <summary>
        /// ACTIONS
        /// </summary>
        /// <param name="WaitAction"></param>
        private void Sleep(Action WaitAction)
        {
            int from = 0;
            int to = 0;
            int seconds = 0;

            // Accepts either a fixed count "5" or a range "3-7" in seconds. int.Parse throws on
            // anything else.
            if (WaitAction.value.Contains("-"))
            {
                from = int.Parse(WaitAction.value.Split('-')[0]);
                to = int.Parse(WaitAction.value.Split('-')[1]);
            }
            else
            {
                from = int.Parse(WaitAction.value);
            }

            seconds = from;
            // Random.Next excludes its upper bound, so "3-7" waits 3 to 6 seconds. A range whose
            // upper part is 0 waits the lower number of seconds.
            if (to > 0)
            {
                Random rnd = new Random();
                seconds = rnd.Next(from, to);
            }

            // Waiting in one-second steps lets a stop request end the wait within about a second,
            // because Sleep(int) returns at once when keepRunning is false.
            for (int x = 0; x < seconds; x++)
            {
                Sleep(1);
            }
        }

        /// <summary>
        /// Blocks the calling thread for whole seconds. With max set, the count is drawn from [min,
        /// max).
        /// </summary>
        private void Sleep(int min, int max = 0)
        {
            int seconds = min;
            if (max > 0)
            {
                Random rnd = new Random();
                seconds = rnd.Next(min, max);
            }

            // The stop flag is checked only before sleeping, so a stop during a sleep takes effect
            // after it ends.
            if (form.keepRunning == false)
                return;

            System.Threading.Thread.Sleep(new TimeSpan(0, 0, seconds));
        }

        /// <summary>
        /// ACTIONS
        /// </summary>
        /// @update: timeout support
        /// <param name="action"></param>
        /// <returns></returns>
        private ReturnTypes Click(Action action)
        {
            int timeLimit = action.xpath.NotFoundWait;

            while (true)
            {
                try
                {
                    var l = chrome.FindElement(By.XPath(action.xpath.Value));
                    // Only an enabled element counts. A disabled one is treated like a missing one
                    // and retried until NotFoundWait runs out.
                    if (l != null && l.Enabled)
                    {
                        // The "click" sends the Return key to the element instead of a mouse
                        // click, which is the difference from MouseClick.
                        l.SendKeys(OpenQA.Selenium.Keys.Return);
                        return ReturnTypes.Success;
                    }
                }
                catch (Exception e)
                { }

                if (timeLimit > 0)
                    Sleep(1);
                else
                    return ReturnTypes.Fail;

                timeLimit -= 1;
            }
        }

        /// <summary>
        /// ACTIONS
        /// </summary>
        /// @update: timeout support
        /// <param name="action"></param>
        /// <returns></returns>
        private ReturnTypes MouseClick(Action action)
        {
            int timeLimit = action.xpath.NotFoundWait;

            while (true)
            {
                try
                {
                    var l = chrome.FindElement(By.XPath(action.xpath.Value));
                    // Any exception, whether the element is missing or cannot be clicked yet,
                    // leads to another try a second later.
                    l.Click();
                    return ReturnTypes.Success;
                }
                catch (Exception e)
                { }

                if (timeLimit > 0)
                    Sleep(1);
                else
                    return ReturnTypes.Fail;

                timeLimit -= 1;
            }
        }

        /// <summary>
        /// ACTIONS
        /// </summary>
        /// @update: timeout support
        /// <param name="action"></param>
        /// <returns></returns>
        private ReturnTypes TypeText(Action action)
        {
            int timeLimit = action.xpath.NotFoundWait;

            while (true)
            {
                try
                {
                    var l = chrome.FindElement(By.XPath(action.xpath.Value));
                    // Keys are appended to whatever the field already holds. A ClearTextBox action
                    // has to run first to replace the text.
                    l.SendKeys(action.value);
                    return ReturnTypes.Success;
                }
                catch (Exception e)
                { }

                if (timeLimit > 0)
                    Sleep(1);
                else
                    return ReturnTypes.Fail;

                timeLimit -= 1;
            }
        }

        /// <summary>
        /// ACTIONS
        /// </summary>
        /// @update: timeout support
        /// <param name="action"></param>
        /// <returns></returns>
        private ReturnTypes ClearTextBox(Action action)
        {
            int timeLimit = action.xpath.NotFoundWait;

            while (true)
            {
                try
                {
                    var l = chrome.FindElement(By.XPath(action.xpath.Value));
                    l.Clear();
                    return ReturnTypes.Success;
                }
                catch (Exception e)
                { }

                if (timeLimit > 0)
                    Sleep(1);
                else
                    return ReturnTypes.Fail;

                timeLimit -= 1;
            }
        }

        /// <summary>
        /// ACTIONS
        /// </summary>
        /// @update: timeout support
        /// <param name="action"></param>
        /// <returns></returns>
        private ReturnTypes ProcessJsOnElement(Action action)
        {
            int timeLimit = action.xpath.NotFoundWait;

            while (true)
            {
                try
                {
                    var element = chrome.FindElement(By.XPath(action.xpath.Value));
                    // Selenium passes the element to the script as arguments[0], and action.value
                    // holds the script body.
                    chrome.ExecuteScript(action.value, element);
                    return ReturnTypes.Success;
                }
                catch (Exception e)
                { }

                if (timeLimit > 0)
                    Sleep(1);
                else
                    return ReturnTypes.Fail;

                timeLimit -= 1;
            }
        }

        /// <summary>
        /// Fills store|key|store markers in value, xpath.Value and name with entries from
        /// dataStore, but only for actions marked from_store.
        /// </summary>
        private Action ReplaceStoredValues(Action actionprm)
        {
            //Replace values from data store
            if (actionprm.from_store)
            {
                // Substitution happens on a deep clone, so the bot's own action keeps its marker
                // and can be filled again with new data on the next loop pass or list item.
                Action action = _Extensions.DeepClone(actionprm);
                //extract keyword
                var keyword = "store|";
                var startW = keyword.Length;

                if (action.value != null && action.value.Contains(keyword))
                {
                    var startindex = action.value.IndexOf(keyword);
                    var endindex = action.value.IndexOf("|store");
                    // Only the first marker in each field is found, since the first "store|" and
                    // the first "|store" are used. For "q=store|city|store" with city = "Oslo" the
                    // key is "city" and the result is "q=Oslo". A key missing from dataStore
                    // throws.
                    var data = action.value.Substring(startindex + startW, endindex - startindex - startW);

                    action.value = action.value.Replace("store|" + data + "|store", dataStore[data]);
                }

                if (action.xpath != null && action.xpath.Value.Contains(keyword))
                {
                    var startindex = action.xpath.Value.IndexOf(keyword);
                    var endindex = action.xpath.Value.IndexOf("|store");
                    var data = action.xpath.Value.Substring(startindex + startW, endindex - startindex - startW);

                    action.xpath.Value = action.xpath.Value.Replace("store|" + data + "|store", dataStore[data]);
                }

                if (action.name != null && action.name.Contains(keyword))
                {
                    var startindex = action.name.IndexOf(keyword);
                    var endindex = action.name.IndexOf("|store");
                    var data = action.name.Substring(startindex + startW, endindex - startindex - startW);

                    action.name = action.name.Replace("store|" + data + "|store", dataStore[data]);
                }

                return action;
            }

            return actionprm;
        }

        /// <summary>
        /// ACTIONS
        /// </summary>
        /// <param name="action"></param>
        /// <returns></returns>
        private ReturnTypes ProcessAction(Action action)
        {
            //Replace values from data store
            action = ReplaceStoredValues(action);
            //Default
            ReturnTypes result = ReturnTypes.Success;

            //skips user unselected inputs
            if (currentBot.inputs != null)
            {
                // The input is matched by name: an input whose ActionName equals the action's name
                // controls that action.
                var input = (from i in currentBot.inputs
                             where i.ActionName == action.name
                             select i).FirstOrDefault();
                if (input != null && input.Type == InputType.CheckBox)
                {
                    // An unchecked checkbox input skips the action entirely and reports Success,
                    // so loops and lists carry on.
                    if (bool.Parse(input.Value.ToString()) == false)
                        return ReturnTypes.Success;
                }

                if (input != null && input.Type == InputType.Number)
                {
                    // Number and Text inputs replace action.value after store substitution, so the
                    // user's value wins. When from_store is false, this assignment writes into the
                    // bot's own action object.
                    action.value = input.Value.ToString();
                }

                if (input != null && input.Type == InputType.Text)
                {
                    action.value = input.Value.ToString();
                }
            }

            if (form.keepRunning == false)
                return ReturnTypes.Success;

            // List and loop types return here, before the generic sub-action pass below, so their
            // sub-actions run only inside their handlers, once per item, row or iteration.
            if (action.type == ActionType.FileList)
            {
                return ExecuteFileList(action);
            }
            else if (action.type == ActionType.ClickList || action.type == ActionType.MouseClickList)
            {
                return ExecuteListClick(action);
            }
            else if (action.type == ActionType.ProcessJsOnElement)
            {
                return ProcessJsOnElement(action);
            }
            else if (action.type == ActionType.LoopStart || action.type == ActionType.Loop)
            {
                return ProcessLoop(action);
            }
            else if (action.type == ActionType.ScrapeList)
            {
                return ExecuteListScrape(action);
            }
            else if (action.type == ActionType.FixedUrlList)
            {
                return ExecuteListFixedURL(action);
            }

            switch (action.type)
            {
                //Process Action
                case ActionType.Wait:
                    // Wait leaves result as Success, so its sub-actions always run afterwards.
                    Sleep(action);
                    break;
                case ActionType.WaitForURL:
                    result = WaitForURL(action);
                    break;
                case ActionType.WaitForElement:
                    result = WaitForElement(action);
                    break;
                case ActionType.NewRecord:
                    record = new ScrapedData();
                    break;
                case ActionType.Scrape:
                    result = ProcessData(action);
                    break;
                case ActionType.ExportRecord:
                    TotalRecords += 1;
                    // The header goes in front of the lines collected for this record, and the
                    // text is shown and then cleared for the next record.
                    progressText = "Record # " + TotalRecords + " --------------" + Environment.NewLine + progressText;
                    form.SetProgress(progressText);
                    progressText = "";
                    data.Add(record);
                    form.AddRecord(record);
                    break;
                case ActionType.SwitchTab:
                    result = ActionSwitchTab(action);
                    break;
                case ActionType.Navigate:
                    result = ActionNavigate(action);
                    break;
                case ActionType.Progress:
                    result = ProgressAction(action);
                    break;
                case ActionType.Store:
                    result = ProcessStoreAction(action);
                    break;
                case ActionType.Click:
                    result = Click(action);
                    break;
                case ActionType.MouseClick:
                    result = MouseClick(action);
                    break;
                case ActionType.ExecuteJs:
                    ExecuteJs(action);
                    break;
                case ActionType.LoopEnd:
                    // The cases that return directly skip the sub-action pass below, so
                    // sub-actions on these types never run.
                    return ProcessLoop(action);
                case ActionType.TypeText:
                    return TypeText(action);
                case ActionType.ClearTextBox:
                    return ClearTextBox(action);
                case ActionType.CloseChrome:
                    return CloseChrome(action);
                case ActionType.OpenChrome:
                    return OpenChrome(action);
                default:
                    break;
            }

            //Process Next
            if (action.subactions != null && result == ReturnTypes.Success)
            {
                for (int j = 0; j < action.subactions.Count; j++)
                {
                    ProcessAction(action.subactions[j]);
                }
            }

            return result;
        }

        #endregion

        #region PROCESS

        /// <summary>
        /// PROCESS
        /// </summary>
        /// @update: timeout support
        /// <param name="action"></param>
        /// <returns></returns>
        private ReturnTypes ProcessData(Action action)
        {
            //if allready found - simply return
            ReturnTypes result = ProcessDataCall(action);

            //Increment wait
            if (result != ReturnTypes.Success && action.xpath.NotFoundWait > 0)
            {
                int totalWaitTime = action.xpath.NotFoundWait;

                while (true)
                {
                    if (totalWaitTime < 0)
                        break;

                    // With load_dom false every retry reads the same currentDom, so only actions
                    // with load_dom true can see the page change while waiting.
                    result = ProcessDataCall(action);
                    //already found
                    if (result == ReturnTypes.Success)
                        return ReturnTypes.Success;

                    Sleep(1);
                    totalWaitTime -= 1;
                }
            }

            return result;
        }

        /// <summary>
        /// PROCESS
        /// </summary>
        /// <param name="action"></param>
        /// <returns></returns>
        private ReturnTypes ProgressAction(Action action)
        {
            try
            {
                // Shows the action's value as progress text. Exceptions from the form are ignored,
                // so the result is always Success.
                form.SetProgress(action.value);
            }
            catch (Exception e) { }
            return ReturnTypes.Success;
        }

        /// <summary>
        /// PROCESS
        /// </summary>
        /// <param name="action"></param>
        /// <returns></returns>
        private ReturnTypes ActionNavigate(Action action)
        {
            string data = "";
            // The target URL is extracted like any scraped value, including the literal value,
            // store lookups and cleaning.
            ReturnTypes result = ProcessXpath(action, ref data);

            // Any result other than Fail navigates, including None, and a relative link is
            // resolved against the current page by MakeFullUrl.
            if (result != ReturnTypes.Fail)
            {
                var fullurl = MakeFullUrl("", data);
                chrome.Navigate().GoToUrl(fullurl);
            }

            return result;
        }

        /// <summary>
        /// PROCESS
        /// </summary>
        /// <param name="action"></param>
        /// <returns></returns>
        private ReturnTypes ProcessStoreAction(Action action)
        {
            string data = "";
            ReturnTypes result = ReturnTypes.None;

            // The key is the action's value, and the extracted text is stored even when extraction
            // failed, which then stores an empty string.
            result = ProcessXpath(action, ref data);

            dataStore[action.value] = data;

            return result;
        }

        /// <summary>
        /// PROCESS
        /// </summary>
        /// <param name="action"></param>
        /// <returns></returns>
        private ReturnTypes ActionSwitchTab(Action action)
        {
            // An empty tab name means the main window that Start registered.
            string tabname = action.value;
            if (string.IsNullOrEmpty(tabname))
                tabname = "main";

            string windowId = "";
            if (tabs.ContainsKey(tabname))
            {
                windowId = tabs[tabname];
            }

            // A handle that is no longer among the open windows, because it was closed or never
            // registered, is treated as missing.
            bool exists = false;
            foreach (var item in chrome.WindowHandles)
            {
                if (item == windowId)
                {
                    exists = true;
                    break;
                }
            }

            if (!exists)
            {
                // Open new window
                string js = "window.open('about:blank', '" + action.value + "');";
                // A new blank window is opened through JavaScript. The newest handle is taken as
                // the last entry of WindowHandles and saved under the tab name.
                chrome.ExecuteScript(js);
                tabs[tabname] = chrome.WindowHandles[chrome.WindowHandles.Count - 1];
            }

            // After this switch, later actions in this run act on the chosen tab until another
            // switch happens.
            chrome.SwitchTo().Window(tabs[tabname]);

            return ReturnTypes.Success;
        }

        /// <summary>
        /// PROCESS
        /// </summary>
        /// <param name="action"></param>
        /// <returns></returns>
        private ReturnTypes ProcessXpath(Action action, ref string data)
        {
            //passing a data
            if (action.xpath == null && action.value != "")
            {
                data = action.value;
                return ReturnTypes.Success;
            }

            var result = ReturnTypes.None;
            //Get DATA
            if (action.xpath.Type == XpathType.Store)
            {
                // Store-type XPaths read a value saved earlier by a Store action or a file list,
                // and a missing key throws.
                data = dataStore[action.xpath.Value];
                return ReturnTypes.Success;
            }

            string xpath = action.xpath.Value;
            // Removes a trailing attribute marker from xpath before the selection below.
            string attribute = GetAttribute(ref xpath);

            //Build html dom
            HtmlAgilityPack.HtmlDocument doc = new HtmlAgilityPack.HtmlDocument();
            // load_dom true parses the live page and also makes it currentDom for later actions.
            // Otherwise the last loaded page or list item is reused.
            if (action.load_dom)
            {
                doc.LoadHtml(chrome.PageSource);
                currentDom = doc;
            }
            else
            {
                doc = currentDom;
            }

            //Select xpath
            if (action.xpath.Type == XpathType.XPathList)
            {
                var els = doc.DocumentNode.SelectNodes(xpath);
                if (els != null)
                {
                    string outData = "";
                    for (int i = 0; i < els.Count; i++)
                    {
                        // With an attribute, each node overwrites outData, so only the last node's
                        // attribute survives. Without one, the inner texts are joined with ", ".
                        if (!string.IsNullOrEmpty(attribute))
                        {
                            outData = els[i].GetAttributeValue(attribute, "");
                        }
                        else
                        {
                            outData += els[i].InnerText.Trim() + ", ";
                        }
                    }
                    // For texts a, b and c the join is "a, b, c, ", and Trim leaves "a, b, c,"
                    // before TrimLast(",") is applied.
                    outData = outData.Trim().TrimLast(",");
                    data = outData;
                    result = ReturnTypes.Success;
                }
                else
                    result = ReturnTypes.Fail;
            }
            if (action.xpath.Type == XpathType.XPath)
            {
                var els = doc.DocumentNode.SelectSingleNode(xpath);
                if (els != null)
                {
                    // A single node gives its trimmed inner text, or the named attribute's value,
                    // with an empty string when the attribute is absent.
                    string outData = els.InnerText.Trim();
                    if (!string.IsNullOrEmpty(attribute))
                    {
                        outData = els.GetAttributeValue(attribute, "");
                    }
                    data = outData;
                    result = ReturnTypes.Success;
                }
                else
                    result = ReturnTypes.Fail;
            }
            if (action.xpath.Type == XpathType.XPathHtml)
            {
                var els = doc.DocumentNode.SelectSingleNode(xpath);
                if (els != null)
                {
                    // XPathHtml returns the node's inner markup instead of its text.
                    string outData = els.InnerHtml.Trim();
                    data = outData;
                    result = ReturnTypes.Success;
                }
                else
                    result = ReturnTypes.Fail;
            }

            // Existence checks always succeed and return "Yes" or "No". NotExists reverses the
            // answer, so the result describes the condition asked for.
            if (action.xpath.Type == XpathType.XpathExists || action.xpath.Type == XpathType.XpathNotExists)
            {
                var els = doc.DocumentNode.SelectSingleNode(xpath);
                if (els != null)
                {
                    data = "Yes";
                    if (action.xpath.Type == XpathType.XpathNotExists)
                        data = "No";
                    result = ReturnTypes.Success;
                }
                else
                {
                    data = "No";
                    if (action.xpath.Type == XpathType.XpathNotExists)
                        data = "Yes";
                    result = ReturnTypes.Success;
                }
            }

            //Special Data
            SpecialData(ref data, action);

            //Replace String
            data = GetCleanData(data, action);

            return result;
        }

        /// <summary>
        /// PROCESS
        /// </summary>
        /// <param name="action"></param>
        /// <returns></returns>
        private ReturnTypes ProcessDataCall(Action action)
        {
            ReturnTypes result = ReturnTypes.None;

            string data = "";
            // An XPath value starting with "ish." or an XPath of Special type goes to
            // ExecuteSpecial and skips normal extraction.
            if (action.xpath.Value.StartsWith("ish.") || action.xpath.Type == XpathType.Special)
            {
                return ExecuteSpecial(action);
            }

                result = ProcessXpath(action, ref data);

                // The value is written into the record even when extraction failed, so a miss
                // leaves an empty entry under the action's name.
                record.AddData(action.name, data);

                if (result == ReturnTypes.Success)
                    progressText = progressText + action.name.StartFrom(".") + ":" + record.Get(action.name) + Environment.NewLine;

                return result;
            
        }

        /// <summary>
        /// PROCESS
        /// </summary>
        /// <param name="action"></param>
        private void ExecuteJs(Action action)
        {
            try
            {
                // Runs the script on the current page, and any script error is ignored.
                chrome.ExecuteScript(action.value);
            }
            catch (Exception ex)
            { }
        }

        /// <summary>
        /// PROCESS
        /// </summary>
        /// <param name="script"></param>
        /// <returns></returns>
        private String ExecuteJsResult(String script)
        {
            // The cast requires the script to return a string. Any other result type throws, and
            // the callers catch that.
            return (String)chrome.ExecuteScript(script);
        }

        /// <summary>
        /// PROCESS
        /// </summary>
        /// <param name="action"></param>
        /// <returns></returns>
        private string SpecialData(ref string data, Action action)
        {
            if (string.IsNullOrEmpty(action.special))
                return data;

            //full
            if (action.special == "full-url")
                data = MakeFullUrl(chrome.Url, data);

            return data;
        }

        /// <summary>
        /// PROCESS
        /// </summary>
        /// <param name="xpath"></param>
        /// <returns></returns>
        private string GetAttribute(ref string xpath)
        {
            string attribute = "";
            // A trailing "@" marks an attribute read. "//a/@href@" leaves xpath as "//a/@href" and
            // returns "href", the text after the last remaining "@".
            if (xpath.EndsWith("@"))
            {
                xpath = xpath.Substring(0, xpath.Length - 1);
                attribute = xpath.Substring(xpath.LastIndexOf("@") + 1);
            }

            return attribute;
        }

        /// <summary>
        /// PROCESS
        /// </summary>
        /// <param name="action"></param>
        /// <returns></returns>
        private string ExecuteJsOnData(string data, Action action)
        {
            try
            {
                if (!string.IsNullOrEmpty(action.xpath.Js))
                {
                    var js = action.xpath.Js;
                    // The data is inserted into the script as raw text, so the script has to put
                    // [data] inside its own quotes.
                    js = js.Replace("[data]", data);
                    // Each CRLF becomes a quote, a plus sign and a new quote. A multi-line value
                    // inside a double-quoted literal thus turns into concatenated strings, for
                    // example "a"+ and then "b" on the next line, which gives "ab".
                    js = js.Replace("\r\n", "\"+\r\n\"");
                    var updatedValue = ExecuteJsResult(js);
                    // The script has to return a string. Its trimmed result replaces the data,
                    // while any error or null result keeps the original data.
                    return updatedValue.Trim();
                }
            }
            catch (Exception ex)
            { }

            return data;
        }

        /// <summary>
        /// PROCESS
        /// </summary>
        /// <param name="action"></param>
        /// <returns></returns>
        private string GetCleanData(string data, Action action)
        {
            try
            {
                if (!string.IsNullOrEmpty(action.xpath.Js))
                {
                    // Cleaning runs in a fixed order: the optional script first, then the regex
                    // removal, then DecodeHtml.
                    data = ExecuteJsOnData(data, action);
                }

                //Regex Replace
                if (!string.IsNullOrEmpty(action.xpath.RegexReplace))
                {
                    var regx = new Regex(action.xpath.RegexReplace);
                    // Every regex match is deleted, not swapped for other text.
                    data = regx.Replace(data, "");
                }

                data = data.DecodeHtml();
                return data;
            }
            catch (Exception ex)
            { }

            // Reached only when a step throws, and the data then keeps the steps that finished, so
            // an invalid regex keeps the script result undecoded.
            return data;
        }

        /// <summary>
        /// PROCESS
        /// </summary>
        /// <param name="action"></param>
        /// <returns></returns>
        private ReturnTypes ExecuteSpecial(Action action)
        {
            // The value "url" records the browser's current address under the action's name.
            if (action.xpath.Value == "url")
            {
                record.AddData(action.name, chrome.Url);
                return ReturnTypes.Success;
            }

            //SPECIAL: will load all pages and data - <> pages> : lists are not supported but doable
            //delimiter is , - email1@sample.com,email2@sample.com, email3@sample.com
            if (action.xpath.Value.StartsWith("findemail") || action.xpath.Value.StartsWith("extractemail"))
            {
                var email = "";
                // The field name sits in brackets after the keyword: "findemail[site]" gives
                // "site", and that field must already be in the current record.
                var refName = action.xpath.Value.Substring(action.xpath.Value.IndexOf("["));
                refName = refName.Replace("[", "").Replace("]", "");

                if (record.ContainsKey(refName))
                {
                    var siteUrl = record.Get(refName);
                    if (!string.IsNullOrEmpty(siteUrl))
                    {
                        // The earlier field's value is used as the site to search. A missing or
                        // empty field records an empty email.
                        email = GetEmail(siteUrl);
                        email = GetCleanData(email, action);
                    }
                }

                progressText = progressText + action.name.StartFrom(".") + ":" + email + Environment.NewLine;
                record.AddData(action.name, email);
                return ReturnTypes.Success;
            }

            // Values matching neither form return None and write nothing to the record.
            return ReturnTypes.None;
        }

        /// <summary>
        /// PROCESS
        /// </summary>
        /// <param name="url"></param>
        /// <returns></returns>
        private string GetEmail(string url)
        {
            string data = "";
            form.SetProgress("Searching emails at :" + url);
            var pgExtractor = new emailfromurl();
            try
            {
                // The emailfromurl helper searches from the given URL with EmailSettings.URLLimit,
                // and a trailing comma on its comma-separated result is removed.
                data = pgExtractor.SetData(url, EmailSettings.URLLimit);
                if (data.EndsWith(","))
                    data = data.Substring(0, data.Length - 1);
            }
            catch (Exception ex)
            { }

            // The "Too Big" result is turned into an empty string, as are exceptions, so callers
            // receive only addresses or nothing.
            if (data == "Too Big")
                data = "";

            return data;
        }
        #endregion
    }
}
