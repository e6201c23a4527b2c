/*
 * Runs a Windows Forms front end that loads a bot definition, opens Chrome through Selenium and
 * runs the bot on background workers. At startup the constructor loads BotConfig and asks for user
 * info, a key or an agent as needed. Once the form is shown, bgbotLoader fetches the bot JSON for
 * the key, fills theBot, opens Chrome and enables Start. Start clears the grid and runs AutoRun on
 * bgBot, which is handed this form. Its public input, message, record and progress methods can be
 * called from the worker thread because each re-enters itself on the UI thread through Invoke.
 * Stop only clears keepRunning, and StopBot resets the buttons when the worker completes,
 * optionally writing the grid to a CSV file.
 */
using BotCore;
using HtmlAgilityPack;
using Microsoft.VisualBasic;
using Newtonsoft.Json;
using OpenQA.Selenium;
using OpenQA.Selenium.Chrome;
using OpenQA.Selenium.Firefox;
using OpenQA.Selenium.Interactions;
using OpenQA.Selenium.Remote;
using OpenQA.Selenium.Support.UI;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Timers;
using System.Web;
using System.Windows.Forms;
using Timer = System.Timers.Timer;

namespace IxvoTo
{
    public partial class BotForm : Form
    {
        /// <summary>
        /// True from StartBot until StopBot; while it is set, bgLocal_DoWork only sleeps in
        /// five-second steps instead of checking the browser URL.
        /// </summary>
        public bool isBotRunning = false;
        /// <summary>
        /// These delegates let AddRecord, SetProgress and EnableBot call themselves again through
        /// Invoke when reached from a non-UI thread.
        /// </summary>
        private delegate void AddRecordCallBack(ScrapedData record);
        private delegate void SetProgressCallBack(string itmtxt);
        private delegate void EnableBotCallBack();
        public string browserTitle = "";
        /// <summary>
        /// Null until bgbotLoader deserializes the downloaded JSON; OpenChrome reads its user agent
        /// from here, and the export file names depend on whether it is set.
        /// </summary>
        public Bot theBot = null;

        /// <summary>
        /// Null until OpenChrome runs, which is why every Quit call on it sits inside a try block.
        /// </summary>
        public ChromeDriver chrome = null;

        /// <summary>
        /// Set true by StartBot before the worker starts, and false by the Stop button or by a run
        /// that throws; StopBot reads it to choose between the stopped and complete messages.
        /// </summary>
        public bool keepRunning = true;


        /// <summary>
        /// Handle of the window Chrome has focused right after it starts.
        /// </summary>
        public string mainWindow = "";
        /// <summary>
        /// StopBot reads this after each run and then clears it, so it must be set again for every
        /// run that should save its data automatically.
        /// </summary>
        public bool autoExport = false;
        /// <summary>
        /// Last URL read from Chrome by bgLocal_DoWork while it waits for a page matching the bot's
        /// url_regex.
        /// </summary>
        public string currentUrl = "";
        public BotForm()
        {
            // InitializeComponent assigns its own title after this, and UpdateTexts replaces the
            // title again once the bot has loaded.
            this.Text = "Ixvoto v" + AppConstants.version;
            BotConfig.Load();
            InitializeComponent();
            // A stored user name shorter than three characters opens the user info dialog before
            // anything else.
            if (BotConfig.User.Length<3)
            {
                ShowUserInfoForm();
            }
            // BotConfig is reloaded after the dialog closes, so any value it stored is read before
            // bgbotLoader uses BotConfig.Key.
            if (string.IsNullOrEmpty(BotConfig.Key))
            {
                var frm = new UpdateForm();
                frm.ShowDialog();
                BotConfig.Load();
            }
            // The agent selector appears only when at least one agent is configured.
            if (BotConfig.Agents.Count>0)
            {
                var frm = new frmAgentSelector();
                frm.ShowDialog();    
            }
            
        }
        private void ShowUserInfoForm()
        {
            var frm = new UserInfoForm();
            frm.ShowDialog();
        }
        /// <summary>
        /// When called from the bot's worker thread, the method calls itself again on the UI thread
        /// through Invoke and hands back that result, so the worker blocks until the user closes
        /// the dialog; the other Get...Input methods follow the same pattern.
        /// </summary>
        public String GetTextAreaInput(UserInput input)
        {
            if (InvokeRequired)
            {
                return (string)Invoke(new Func<string>(() => GetTextAreaInput(input)));
            }

            InputTextArea iFrm = new InputTextArea(input);
            iFrm.StartPosition = FormStartPosition.CenterParent;
            iFrm.ShowDialog(this);

            return iFrm.outPut;
        }
        public string GetFilePathFromUser(UserInput input)
        {
            if (InvokeRequired)
            {
                return (string)Invoke(new Func<string>(() => GetFilePathFromUser(input)));
            }
            // Any exception while building or showing the dialog gives null, so callers must
            // handle a null path as well as a cancelled one.
            try
            {
                InputFile iFrm = new InputFile(input);
                iFrm.StartPosition= FormStartPosition.CenterParent;
                iFrm.ShowDialog(this);

                return iFrm.outPut;
            }
            catch (Exception)
            {

                return null;
            }
          
        }
        public int GetIntegerInput(UserInput input)
        {
            if (InvokeRequired)
            {
                return (int)Invoke(new Func<int>(() => GetIntegerInput(input)));
            }


            // This dialog keeps its default start position, unlike the other input dialogs, which
            // are placed relative to this form.
            InputInteger iFrm = new InputInteger(input);
            iFrm.ShowDialog(this);

            return iFrm.outPut;
        }
        public string GetStringInput(UserInput input)
        {
            if (InvokeRequired)
            {
                return (string)Invoke(new Func<string>(() => GetStringInput(input)));
            }

            stringInputFrm iFrm = new stringInputFrm(input);
            iFrm.StartPosition = FormStartPosition.CenterParent;
            iFrm.ShowDialog(this);

            return iFrm.outPut;
        }
        #region Deprecated
        /// <summary>
        /// Yes gives true, No gives false, and any other dialog result gives null.
        /// </summary>
        public bool? GetBoolInput_OLD(UserInput input)
        {
            if (InvokeRequired)
            {
                return(bool?)Invoke(new Func<bool?>(() => GetBoolInput_OLD(input)));
            }

            string message = input.Label;
            string title = "Make a selection";
            MessageBoxButtons buttons = MessageBoxButtons.YesNo;
            DialogResult result = MessageBox.Show(message, title, buttons);
            if (result == DialogResult.Yes)
            {
                return true;
            }
            else if (result == DialogResult.No)
            {
                return false;
            }
            else
            {
                return null;
            }
        } 
        #endregion

        public bool? GetBoolInput(UserInput input)
        {
            if (InvokeRequired)
            {
                return (bool?)Invoke(new Func<bool?>(() => GetBoolInput(input)));
            }




            // Manual positioning with this form's Location puts the dialog's top-left corner on
            // the main window's top-left corner.
            frmBoolInput iFrm = new frmBoolInput(input);
            iFrm.StartPosition = FormStartPosition.Manual;
            iFrm.Location = this.Location;

            iFrm.ShowDialog(this);

            return iFrm.outPut;
        }
        /// <summary>
        /// Always returns true once the user closes the OK box; the bool? return type only lets the
        /// call go through Invoke.
        /// </summary>
        public bool? ShowMessage(BotCore.Message msg)
        {
            if (InvokeRequired)
            {
                return (bool?)Invoke(new Func<bool?>(() => ShowMessage(msg)));
            }



            string message = msg.description;
            string title = msg.title;
            MessageBoxButtons buttons = MessageBoxButtons.OK;
            MessageBox.Show(message, title, buttons);
            return true;
        }
        public void AddRecord(ScrapedData record)
        {
            if (grdData.InvokeRequired)
            {
                AddRecordCallBack d = new AddRecordCallBack(AddRecord);
                Invoke(d, new object[] { record });
            }
            else
            {
                // Columns are built from the first record of a run, since btnStart_Click clears
                // them. Each column is named with the full key and headed with the text after its
                // first dot, so "item.price" becomes the header "price". Null keys get no column.
                if (grdData.Columns.Count < 1)
                {
                    for (int i = 0; i < record.Data.Count; i++)
                    {
                        var key = record.Data[i].Key;
                        if (key == null)
                            continue;
                        if (key.Contains("."))
                        {
                            key = key.Substring(key.IndexOf(".") + 1);
                        }
                        grdData.Columns.Add(record.Data[i].Key, key);
                    }
                }
                // Values are added in the order ToArray returns them, so they land in columns only
                // by position.
                string[] arr = record.ToArray();
               
                grdData.Rows.Add(arr);
            }

        }
        public void SetProgress(string itmtxt)
        {
            if (this.InvokeRequired)
            {
                SetProgressCallBack d = new SetProgressCallBack(SetProgress);
                Invoke(d, new object[] { itmtxt });
            }
            else
            {
                // Newest messages go on top. Once the box holds more than 5000 characters it is
                // emptied before the next message is added, so after that point only the new
                // message is left.
                if (txtProgress.Text.Length > 5000)
                {
                    txtProgress.Text = "";
                }
                txtProgress.Text = (itmtxt + Environment.NewLine + txtProgress.Text);
            }

        }
        /// <summary>
        /// Enables Start from any thread, going through Invoke when needed.
        /// </summary>
        public void EnableBot()
        {
            if (this.InvokeRequired)
            {
                EnableBotCallBack d = new EnableBotCallBack(EnableBot);
                Invoke(d);
            }
            else
            {
                btnStart.Enabled = true;
            }

        }
        /// <summary>
        /// Builds the CSV from the grid: a header row of escaped column titles, then one line per
        /// row, with every value followed by a comma, so each line ends in a trailing comma.
        /// </summary>
        private void AutoExportFile()
        {
            string csv ="";
            string columnHeadings = "";

            for (int i = 0; i < grdData.Columns.Count; ++i)
            {
                columnHeadings += grdData.Columns[i].HeaderText.ToCSVColumn() + ",";
            }
            csv += columnHeadings + Environment.NewLine;

            for (int i = 0; i < grdData.Rows.Count; i++)
            {
                string line = "";
                for (int j = 0; j < grdData.Columns.Count; j++)
                {
                    line += grdData.Rows[i].Cells[j].Value.ToString().ToCSVColumn() + ",";
                }
                csv += line + Environment.NewLine;
            }
            // Environment.TickCount makes each name differ between runs; the prefix changes when a
            // bot definition is loaded.
            var fileName = "exported_data_" + Environment.TickCount + ".csv";
            if (theBot != null)
            {
                fileName = "evretia_data_" + Environment.TickCount + ".csv";
            }
            // The file goes into an "evretia" folder under the user's roaming application data;
            // StreamWriter does not create that folder, so if it is missing the catch branch
            // reports the failure.
            string outpath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
            outpath = Path.Combine(outpath, "evretia");

            outpath = Path.Combine(outpath, fileName);

            try
            {
                // The writer opens in append mode, so a file that already exists is added to
                // rather than replaced.
                var sw = new System.IO.StreamWriter(outpath, true, System.Text.Encoding.UTF8);
                sw.WriteLine(csv);
                sw.Close();
                SetProgress("Scraped data saved to file " + outpath);
                MessageBox.Show("Crawler complete, Scraped data saved to file " + outpath);
            }
            catch (Exception ex)
            {
                SetProgress("Failed to export data to file " + outpath + " ERROR: " + ex.Message);
                MessageBox.Show("Crawler complete, but the data could not be saved to file " + outpath + ", now you can click on the \"Export to Excel\" button to save data in csv format.");
            }

        }
        /// <summary>
        /// Builds the same CSV as AutoExportFile, but lets the user choose the path, and
        /// File.WriteAllText replaces any existing file there.
        /// </summary>
        private void btnExport_Click(object sender, EventArgs e)
        {
            var csv = "";
            var columnHeadings = "";

            for (int i = 0; i < grdData.Columns.Count; ++i)
            {
                columnHeadings += grdData.Columns[i].HeaderText.ToCSVColumn() + ",";
            }
            csv += columnHeadings + Environment.NewLine;

            for (int i = 0; i < grdData.Rows.Count; i++)
            {
                string line = "";
                for (int j = 0; j < grdData.Columns.Count; j++)
                {
                    line += grdData.Rows[i].Cells[j].Value.ToString().ToCSVColumn() + ",";
                }
                csv += line + Environment.NewLine;
            }

            SaveFileDialog sfd = new SaveFileDialog();
            sfd.ShowHelp = true;
            sfd.FileName = "evretia_data_" + Environment.TickCount + ".csv";
            // This gives the same name as the default above, so a loaded bot does not change the
            // suggested file name.
            if (theBot != null)
            {
                sfd.FileName = "evretia_data_" + Environment.TickCount + ".csv";
            }
            sfd.Filter = "Csv files (*.csv)|*.csv";
            sfd.AddExtension = true;
            sfd.RestoreDirectory = true;
            if (sfd.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    File.WriteAllText(sfd.FileName, csv, Encoding.UTF8);
                    MessageBox.Show($"Data saved to {sfd.FileName}");
                }
                catch (Exception)
                {
                    MessageBox.Show("Failed to write data to the file, please choose a different folder. ");
                }

            }


        }

        private void btnStart_Click(object sender, EventArgs e)
        {


            // Clearing the columns as well as the rows makes AddRecord rebuild the headers from
            // the first record of the new run.
            grdData.Rows.Clear();
            grdData.Columns.Clear();
            StartBot();


        }
        /// <summary>
        /// Runs on the UI thread from bgBot_RunWorkerCompleted and puts the buttons back to their
        /// idle state.
        /// </summary>
        private void StopBot()
        {
            btnStop.Text = "Stop Bot";
            btnStart.Enabled = true;
            btnStop.Enabled = false;
            btnExport.Enabled = true;
            btnExport.Visible = true;
            picProgress.Visible = false;
            // keepRunning is false only after the Stop button or a failed run, which tells these
            // apart from a normal finish.
            if (keepRunning == false)
            {
                SetProgress("Crawler stopped...");
                MessageBox.Show("Crawler stopped, now you can click on the \"Export to Excel\" button to save data in csv format.");
            }
            else
            {
                SetProgress("Crawler complete...");

                // With auto-export on, the completion box is skipped because AutoExportFile shows
                // its own message.
                if (autoExport == false)
                {
                    MessageBox.Show("Crawler complete, now you can click on the \"Export to Excel\" button to save data in csv format.");
                }
            }
            // Clearing this lets bgLocal_DoWork resume checking the browser URL.
            this.isBotRunning = false;
            if (autoExport)
            {

                AutoExportFile();
            }
            autoExport = false;
        }
        /// <summary>
        /// The flags are set before RunWorkerAsync so the worker sees keepRunning as true from its
        /// first step. Start is disabled here because RunWorkerAsync throws while the worker is
        /// still busy.
        /// </summary>
        private void StartBot()
        {
            this.isBotRunning = true;
            keepRunning = true;
            btnStart.Enabled = false;
            btnStop.Enabled = true;
            btnStop.Visible = true;
            btnExport.Enabled = false;
            picProgress.Visible = true;
            bgBot.RunWorkerAsync();
        }

        /// <summary>
        /// Catching here means RunWorkerCompleted never carries an error; the error box goes
        /// through Invoke because this code runs on the worker thread.
        /// </summary>
        private void bgBot_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                AutoRun al = new AutoRun();
                al.Run(this);
            }
            catch (Exception ex)
            {
                // The run ended early: StopBot reports it as stopped and nothing is auto-exported.
                keepRunning = false;
                autoExport = false;
                this.Invoke(new MethodInvoker(() =>
                        {
                            MessageBox.Show("ERROR! Please contact evretia support to fix this." + Environment.NewLine + ex.Message);
                        }));
            }
        }

        /// <summary>
        /// Raised on the UI thread when the worker was started from it, so StopBot can update the
        /// controls directly.
        /// </summary>
        private void bgBot_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            StopBot();
        }

        private void BotForm_Shown(object sender, EventArgs e)
        {
            // Loading the bot and starting Chrome runs off the UI thread, after the window is
            // already on screen.
            bgbotLoader.RunWorkerAsync();
        }

        /// <summary>
        /// Called from bgbotLoader's worker thread; SetProgress handles the thread switch for the
        /// version message.
        /// </summary>
        public void OpenChrome()
        {
            string exedir = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            string usrDataPath = "";
            // This puts the program folder in front of PATH so the driver service finds a
            // chromedriver shipped beside the executable first, and else the one on PATH.
            Environment.SetEnvironmentVariable("PATH", exedir + Path.PathSeparator + Environment.GetEnvironmentVariable("PATH"));
            // A configured DataPath becomes Chrome's profile folder and is created first if
            // missing; with no DataPath Chrome gets no user-data-dir argument.
            if (!string.IsNullOrEmpty(BotConfig.DataPath))
            {
                usrDataPath = BotConfig.DataPath;
                if (!Directory.Exists(usrDataPath))
                {
                    Directory.CreateDirectory(usrDataPath);
                }
            }
            OpenQA.Selenium.Chrome.ChromeDriverService chromeService = OpenQA.Selenium.Chrome.ChromeDriverService.CreateDefaultService();
            chromeService.HideCommandPromptWindow = true;

            ChromeOptions options = new ChromeOptions();
            options.AddArgument("--disable-infobars");
            options.AddArgument("disable-infobars");
            if (!string.IsNullOrEmpty(BotConfig.DataPath))
            {
                options.AddArguments("--user-data-dir=" + usrDataPath);
            }
            // The bot's user agent is passed only when a bot is loaded and its ua value is not
            // empty.
            if (theBot!=null)
            {
                if(!string.IsNullOrEmpty(theBot.ua))
                    options.AddArguments("--user-agent=" + theBot.ua);
            }

            chrome = new ChromeDriver(chromeService, options);
            string version = chrome.Capabilities.Version;
            SetProgress("Chrome Version : " + version);
            mainWindow = chrome.CurrentWindowHandle;
        }



        /// <summary>
        /// Checks Chrome's URL every two seconds against the bot's url_regex, and sleeps five
        /// seconds at a time while a run is in progress. On the first match it waits two more
        /// seconds, enables Start and ends. Any exception, for example while chrome or theBot is
        /// still null, is ignored and the loop tries again.
        /// </summary>
        private void bgLocal_DoWork(object sender, DoWorkEventArgs e)
        {
            while (true)
            {
                try
                {
                    if (isBotRunning==true)
                    {
                        Thread.Sleep(new TimeSpan(0, 0, 5));
                        continue;
                    }
                    currentUrl = chrome.Url;
                    if (Regex.IsMatch(currentUrl, theBot.url_regex))
                    {
                        Thread.Sleep(new TimeSpan(0, 0, 2));

                        this.Invoke(new MethodInvoker(() =>
                      {
                          btnStart.Enabled = true;
                      }));

                        return;
                    }
                    Thread.Sleep(new TimeSpan(0, 0, 2));

                }
                catch (Exception)
                {

                }
            }


        }

        /// <summary>
        /// Only signals the run to end; the buttons are restored by StopBot once the worker
        /// actually completes.
        /// </summary>
        private void btnStop_Click(object sender, EventArgs e)
        {

            btnStop.Text = "Stopping....";
            SetProgress("Stopping the bot, please wait..");
            keepRunning = false;


        }

        private void BotForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                // Ignoring the exception lets the form close even when Chrome never started or was
                // already shut down.
                chrome.Quit();
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// A public way to shut Chrome down, with any failure ignored for the same reason as in
        /// FormClosing.
        /// </summary>
        public void CloseChrome()
        {
            try
            {
                chrome.Quit();
            }
            catch (Exception)
            {
            }
        }

        private void bgbotLoader_DoWork(object sender, DoWorkEventArgs e)
        {
            //now load the bot from key
            var key = BotConfig.Key;
            // Without a key the app shows an error and exits.
            if (string.IsNullOrEmpty(key))
            {
                MessageBox.Show("Failed to start the app, Please contact Evretia.example ", "Error");
                try
                {
                    chrome.Quit();
                }
                catch (Exception)
                {
                }
                Application.Exit();
                return;
            }

            var response = "";
            // On success the bot JSON comes back through the response string; on failure the
            // method returns and Start stays disabled.
            bool res = Evretia.GetApp(this, key, ref response);
            if (!res)
            {
                return;
            }

            // The steps run in order: the bot definition is read, then the texts and title are
            // updated, then Chrome opens with the bot's user agent, and only then is Start
            // enabled.
            theBot = JsonConvert.DeserializeObject<Bot>(response);
            UpdateTexts();
            OpenChrome();
            // The browser moves to the bot's starting page only when open_url is not empty.
            if (!string.IsNullOrEmpty(theBot.open_url))
            {
                chrome.Navigate().GoToUrl(theBot.open_url);
            }
            this.Invoke(new MethodInvoker(() =>
            {
                btnStart.Enabled = true;
            }));

        }

        /// <summary>
        /// Returns a bool only so the call can go through Invoke as a Func; it always returns true.
        /// It also publishes the bot through AppConstants.currentBot.
        /// </summary>
        public bool UpdateTexts()
        {
            if (this.InvokeRequired)
            {
                return (bool)Invoke(new Func<bool>(() => UpdateTexts()));
            }
            txtinstructions.Text = theBot.instruction;
            AppConstants.currentBot = theBot;
            this.Text = theBot.title + " : Ixvoto v" + AppConstants.version;
            return true;
        }

        /// <summary>
        /// Opens the site address in the system's default handler through Process.Start.
        /// </summary>
        private void pictureBox1_Click(object sender, EventArgs e)
        {
            Process.Start("http://www.evretia.example");
        }

        /// <summary>
        /// Hooked to the Contact menu item in InitializeComponent, and opens the contact page the
        /// same way.
        /// </summary>
        private void lnkGetinTouch_LinkClicked(object sender, EventArgs e)
        {
            Process.Start("http://www.evretia.example/contact");
        }

        private void button1_Click(object sender, EventArgs e)
        {
            var frm = new UpdateForm();
            frm.ShowDialog();
        }

        /// <summary>
        /// Opens the update dialog modally, the same dialog the constructor shows when no key is
        /// stored.
        /// </summary>
        private void updateToolStripMenuItem_Click(object sender, EventArgs e)
        {
            var frm = new UpdateForm();
            frm.ShowDialog();
        }



        private void instructionsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            var frm = new frmInstructions();
            frm.ShowDialog();
        }

        private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            var frm = new frmAbout();
            frm.ShowDialog();
        }

        /// <summary>
        /// Subscribed to grdData.CellContentClick in InitializeComponent, so removing this method
        /// also requires removing that subscription.
        /// </summary>
        private void grdData_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {

        }
    }
}
