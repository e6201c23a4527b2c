using System;
using System.Collections.Specialized;
using System.Configuration;
using System.IO;
using System.Net;
using System.Text;

namespace IxvoTo
{
    /// <summary>
    /// Client of the Evretia web service, which hands out each agent's bot definition and receives
    /// each run's report. Its address is the EvretiaService setting of App.config.
    /// </summary>
    public static class Evretia
    {
        static readonly string ServiceUrl = ConfigurationManager.AppSettings["EvretiaService"];

        /// <summary>
        /// Asks for the bot definition of the agent whose id is the key's part before '|'. On
        /// success response holds the definition's JSON; on failure it holds the reason, which is
        /// also shown in the form's progress box.
        /// </summary>
        public static bool GetApp(BotForm form, string key, ref string response)
        {
            var id = key.Split('|')[0].Trim();
            try
            {
                using (var client = new WebClient())
                {
                    client.Encoding = Encoding.UTF8;
                    client.QueryString["id"] = id;
                    client.QueryString["user"] = BotConfig.User;
                    response = client.DownloadString(ServiceUrl + "app");
                    return true;
                }
            }
            catch (WebException ex)
            {
                response = ex.Message;
                // The service answers a refusal with its reason as the body.
                if (ex.Response != null)
                {
                    using (var reader = new StreamReader(ex.Response.GetResponseStream()))
                    {
                        response = reader.ReadToEnd();
                    }
                }
            }
            form.SetProgress("Failed to load the agent " + id + ": " + response);
            return false;
        }

        /// <summary>
        /// Posts a run's report; a failure is ignored so that it never ends the run with an error.
        /// </summary>
        public static void PostResult(string id, string records, string title, string error, string chromeVersion)
        {
            try
            {
                using (var client = new WebClient())
                {
                    var values = new NameValueCollection();
                    values["id"] = id;
                    values["records"] = records;
                    values["title"] = title;
                    values["error"] = error;
                    values["chrome"] = chromeVersion;
                    client.UploadValues(ServiceUrl + "result", values);
                }
            }
            catch (Exception)
            {
            }
        }
    }
}
