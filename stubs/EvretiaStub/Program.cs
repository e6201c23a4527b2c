// Stand-in for the Evretia web service, which cannot be had here. It listens on loopback at the
// EvretiaService address of the program's App.config and:
//   GET  /app?id=ID&user=USER  answers the bot definition held in bots/ID.json, "{service}" in it
//                              replaced by its own address; an unknown id is refused with a reason;
//   POST /result               appends the posted run report as one line to the results file;
//   GET  /site/...             serves the static pages of site/, the stand-in for the crawled sites.
// Usage: EvretiaStub.exe [bots folder] [results file]
using System;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Web;

namespace EvretiaStub
{
    class Program
    {
        static void Main(string[] args)
        {
            string home = AppDomain.CurrentDomain.BaseDirectory;
            string service = ConfigurationManager.AppSettings["EvretiaService"];
            string bots = args.Length > 0 ? Path.GetFullPath(args[0]) : Path.Combine(home, "bots");
            string results = args.Length > 1 ? Path.GetFullPath(args[1]) : Path.Combine(home, "results.txt");
            string site = Path.Combine(home, "site");

            var listener = new HttpListener();
            listener.Prefixes.Add(service);
            listener.Start();
            Console.WriteLine("Evretia stand-in at " + service);
            Console.WriteLine("Bots: " + bots);
            Console.WriteLine("Results: " + results);

            while (true)
            {
                var context = listener.GetContext();
                try
                {
                    Answer(context, service, bots, results, site);
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex.Message);
                }
                finally
                {
                    context.Response.Close();
                }
            }
        }

        static void Answer(HttpListenerContext context, string service, string bots, string results, string site)
        {
            var request = context.Request;
            var response = context.Response;
            string path = request.Url.AbsolutePath;
            Console.WriteLine(request.HttpMethod + " " + request.RawUrl);

            if (path == "/app")
            {
                string id = request.QueryString["id"] ?? "";
                string file = Path.Combine(bots, id + ".json");
                // Only a plain file name of bots/ is an agent.
                if (id.Length == 0 || id.IndexOfAny(Path.GetInvalidFileNameChars()) > -1 || !File.Exists(file))
                {
                    Write(response, 404, "text/plain", "Unknown agent key " + id + ", please contact Evretia for a valid key.");
                    return;
                }
                Write(response, 200, "application/json", File.ReadAllText(file).Replace("{service}", service));
                return;
            }

            if (path == "/result" && request.HttpMethod == "POST")
            {
                string body;
                using (var reader = new StreamReader(request.InputStream, Encoding.UTF8))
                {
                    body = reader.ReadToEnd();
                }
                var report = HttpUtility.ParseQueryString(body);
                var fields = report.AllKeys.Select(k => k + "=" + (report[k] ?? "").Replace("\r", " ").Replace("\n", " "));
                File.AppendAllText(results, DateTime.Now.ToString("s") + "\t" + string.Join("\t", fields) + Environment.NewLine);
                Write(response, 200, "text/plain", "OK");
                return;
            }

            if (path.StartsWith("/site/"))
            {
                string file = Path.GetFullPath(Path.Combine(site, Uri.UnescapeDataString(path.Substring("/site/".Length))));
                if (file.StartsWith(site) && File.Exists(file))
                {
                    Write(response, 200, "text/html; charset=utf-8", File.ReadAllText(file));
                    return;
                }
            }
            Write(response, 404, "text/plain", "Not found");
        }

        static void Write(HttpListenerResponse response, int status, string type, string text)
        {
            byte[] bytes = Encoding.UTF8.GetBytes(text);
            response.StatusCode = status;
            response.ContentType = type;
            response.ContentLength64 = bytes.Length;
            response.OutputStream.Write(bytes, 0, bytes.Length);
        }
    }
}
