using BotCore;
using IxvoTo;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Ixvoto.Tests
{
    /// <summary>
    /// A fresh ApplicationData folder (Mono: $XDG_CONFIG_HOME) for BotConfig; config, when given,
    /// becomes its bsdb.db.
    /// </summary>
    public static class Sandbox
    {
        public static void Make(string config = null)
        {
            var home = Path.Combine(Path.GetTempPath(), "ixvoto-tests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(home);
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", home);
            BotConfig.folderPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "evretia");
            BotConfig.filePath = Path.Combine(BotConfig.folderPath, "bsdb.db");
            BotConfig.Key = null;
            BotConfig.User = null;
            BotConfig.Agents.Clear();
            AppConstants.currentBot = null;
            if (config != null)
            {
                Directory.CreateDirectory(BotConfig.folderPath);
                File.WriteAllText(BotConfig.filePath, config);
            }
        }
    }

    /// <summary>
    /// The Evretia stand-in from stubs/, started once for the test run, with a bots folder of its
    /// own that holds the shipped agents and the bots that tests publish.
    /// </summary>
    public static class Service
    {
        public static readonly string Bots = Path.Combine(Path.GetTempPath(), "ixvoto-tests", "bots-" + Guid.NewGuid().ToString("N"));
        public static readonly string Results = Path.Combine(Bots, "results.txt");
        public static readonly string Home;
        static Process stub;

        static Service()
        {
            var dir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
            var configuration = dir.Parent.Name;
            while (!File.Exists(Path.Combine(dir.FullName, "Ixvoto.slnx")))
                dir = dir.Parent;
            Home = Path.Combine(dir.FullName, "stubs", "EvretiaStub", "bin", configuration, "net48");
            Directory.CreateDirectory(Bots);
            foreach (var file in Directory.GetFiles(Path.Combine(Home, "bots")))
                File.Copy(file, Path.Combine(Bots, Path.GetFileName(file)));
            stub = Process.Start(new ProcessStartInfo("mono", "EvretiaStub.exe \"" + Bots + "\" \"" + Results + "\"")
            {
                WorkingDirectory = Home,
                UseShellExecute = false,
                RedirectStandardOutput = true,
            });
            var ready = new ManualResetEvent(false);
            stub.OutputDataReceived += (s, e) => ready.Set();
            stub.BeginOutputReadLine();
            ready.WaitOne(TimeSpan.FromSeconds(30));
            AppDomain.CurrentDomain.DomainUnload += (s, e) => stub.Kill();
        }

        /// <summary>
        /// Does nothing itself: calling it runs the static constructor, which starts the stand-in.
        /// </summary>
        public static void Start()
        {
        }

        /// <summary>
        /// Hands the bot out as the service does and returns the agent line for bsdb.db.
        /// </summary>
        public static string Publish(Bot bot)
        {
            File.WriteAllText(Path.Combine(Bots, bot.id + ".json"), JsonConvert.SerializeObject(bot));
            return "A:" + bot.id + "|" + bot.title + Environment.NewLine;
        }
    }

    /// <summary>
    /// Serves pages on loopback, keyed by host and path; as a proxy it answers for any host.
    /// </summary>
    public sealed class Pages : IDisposable
    {
        readonly Dictionary<string, string> content = new Dictionary<string, string>();
        readonly TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
        public readonly string Root;

        public Pages()
        {
            listener.Start();
            Root = "http://127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port;
            new Thread(Accept) { IsBackground = true }.Start();
        }

        public string this[string path]
        {
            set { content[(path.StartsWith("/") ? "127.0.0.1" : "") + path] = value; }
        }

        void Accept()
        {
            while (true)
            {
                TcpClient client;
                try { client = listener.AcceptTcpClient(); }
                catch (Exception) { return; }
                new Thread(() => Answer(client)) { IsBackground = true }.Start();
            }
        }

        void Answer(TcpClient client)
        {
            try
            {
                using (client)
                using (var stream = client.GetStream())
                {
                    var reader = new StreamReader(stream);
                    var target = reader.ReadLine().Split(' ')[1];
                    string host = "", line, body;
                    while (!string.IsNullOrEmpty(line = reader.ReadLine()))
                        if (line.StartsWith("Host:", StringComparison.OrdinalIgnoreCase))
                            host = line.Substring(5).Trim().Split(':')[0];
                    var uri = target.StartsWith("http") ? new Uri(target) : new Uri("http://" + host + target);
                    bool found = content.TryGetValue(uri.Host + uri.AbsolutePath, out body);
                    var bytes = Encoding.UTF8.GetBytes(body ?? "Not found");
                    var head = "HTTP/1.1 " + (found ? "200 OK" : "404 Not Found") + "\r\nContent-Type: text/html; charset=utf-8\r\nContent-Length: "
                        + bytes.Length + "\r\nConnection: close\r\n\r\n";
                    stream.Write(Encoding.ASCII.GetBytes(head), 0, head.Length);
                    stream.Write(bytes, 0, bytes.Length);
                }
            }
            catch (Exception) { }
        }

        public void Dispose()
        {
            listener.Stop();
        }
    }

    /// <summary>
    /// Runs BotForm as Program does and answers its dialogs through their controls: answer gets
    /// each dialog once, and what it leaves is answered by default (the agent selector's OK).
    /// Message boxes are recorded in Messages and closed. All forms live on one UI thread for the
    /// whole test run, since Mono posts BackgroundWorker completions to the first UI thread only.
    /// </summary>
    public sealed class Ui : IDisposable
    {
        public BotForm Form;
        public readonly List<string> Messages = new List<string>();
        readonly Func<Form, bool> answer;
        readonly HashSet<Form> seen = new HashSet<Form>();
        static Ui current;
        static readonly Control host = StartHost();

        static Control StartHost()
        {
            Control control = null;
            var ready = new ManualResetEvent(false);
            var thread = new Thread(() =>
            {
                control = new Control();
                control.CreateControl();
                var timer = new System.Windows.Forms.Timer { Interval = 200 };
                timer.Tick += (s, e) => { if (current != null) current.Tick(); };
                timer.Start();
                ready.Set();
                Application.Run();
            }) { IsBackground = true };
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            ready.WaitOne();
            return control;
        }

        public Ui(Func<Form, bool> answer = null, bool show = true)
        {
            this.answer = answer ?? (f => false);
            if (show)
                Service.Start();
            current = this;
            var created = new ManualResetEvent(false);
            host.BeginInvoke(new MethodInvoker(() =>
            {
                Form = new BotForm();
                if (show)
                    Form.Show();
                created.Set();
            }));
            if (!created.WaitOne(TimeSpan.FromSeconds(60)))
                throw new TimeoutException("A start-up dialog was left open");
        }

        void Tick()
        {
            foreach (var form in Application.OpenForms.Cast<Form>().ToList())
            {
                if (form is BotForm || !form.Visible || !seen.Add(form))
                    continue;
                form.BeginInvoke(new MethodInvoker(() =>
                {
                    if (form.GetType().Name == "MessageBoxForm")
                    {
                        var text = form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                        lock (Messages)
                            Messages.Add(text == null ? form.Text : (string)text.GetValue(form));
                        form.Close();
                    }
                    else if (!answer(form) && form is frmAgentSelector)
                        Press(form, "btnOK");
                }));
            }
        }

        public static T Find<T>(Control root, string name) where T : Control
        {
            return (T)root.Controls.Find(name, true).Single();
        }

        public static void Press(Control root, string button)
        {
            Find<Button>(root, button).PerformClick();
        }

        public static void Type(Control root, string box, string text)
        {
            Find<Control>(root, box).Text = text;
        }

        /// <summary>
        /// Clicks a Help menu entry; a dialog it opens is answered before this returns.
        /// </summary>
        public void Menu(string text)
        {
            On(() => Find<MenuStrip>(Form, "menuStrip1").Items.Cast<ToolStripMenuItem>()
                .SelectMany(i => i.DropDownItems.Cast<ToolStripItem>()).Single(i => i.Text == text).PerformClick());
        }

        public T On<T>(Func<T> func)
        {
            return (T)Form.Invoke(func);
        }

        public void On(System.Action action)
        {
            Form.Invoke(action);
        }

        public void WaitFor(Func<bool> condition, int seconds = 60)
        {
            var end = DateTime.Now.AddSeconds(seconds);
            while (!On(condition))
            {
                if (DateTime.Now > end)
                    throw new TimeoutException("Progress: " + On(() => Progress));
                Thread.Sleep(200);
            }
        }

        public bool HasMessage(string part)
        {
            lock (Messages)
                return Messages.Any(m => m.Contains(part));
        }

        public string Progress
        {
            get { return Find<TextBox>(Form, "txtProgress").Text; }
        }

        public bool StartEnabled
        {
            get { return Find<Button>(Form, "btnStart").Enabled; }
        }

        /// <summary>
        /// Headings, then the rows of the grid, each as its cells joined by '|'.
        /// </summary>
        public List<string> Grid()
        {
            return On(() =>
            {
                var grid = Find<DataGridView>(Form, "grdData");
                var lines = new List<string> { string.Join("|", grid.Columns.Cast<DataGridViewColumn>().Select(c => c.HeaderText)) };
                foreach (DataGridViewRow row in grid.Rows)
                    lines.Add(string.Join("|", row.Cells.Cast<DataGridViewCell>().Select(c => c.Value)));
                return lines;
            });
        }

        /// <summary>
        /// Waits for the loaded agent, presses Start Bot and waits for the run's closing message.
        /// </summary>
        public Ui Run(int seconds = 90)
        {
            WaitFor(() => StartEnabled);
            On(() => Press(Form, "btnStart"));
            WaitFor(() => HasMessage("Crawler complete") || HasMessage("Crawler stopped"), seconds);
            return this;
        }

        /// <summary>
        /// Publishes the bot, makes a config whose only agent it is, and runs it.
        /// </summary>
        public static Ui RunBot(Bot bot, Func<Form, bool> answer = null)
        {
            Sandbox.Make(Service.Publish(bot) + "User:tester" + Environment.NewLine);
            return new Ui(answer).Run();
        }

        public void Dispose()
        {
            // Forms left to Mono's finalizers crash it at exit, so all are disposed here.
            host.Invoke(new MethodInvoker(() =>
            {
                Form.Close();
                foreach (var form in seen.Concat(new[] { Form }))
                    form.Dispose();
            }));
            current = null;
        }
    }
}
