/*
 * Keeps a small line-based settings file in the user's application-data folder and exposes its
 * values as static members. Load runs first: it creates the folder and a default file when
 * missing, then reads each "prefix:value" line, adding every "A" value to Agents and keeping the
 * last "User" value. Save rewrites that file and expects it to exist already. Create writes the
 * default contents.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.IO;
namespace IxvoTo
{
    public static class BotConfig
    {
        public static string folderPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "evretia");
        static public string filePath = Path.Combine(folderPath, "bsdb.db");
        public static void Load()
        {
            if (!Directory.Exists(folderPath))
            {
                Directory.CreateDirectory(folderPath);
            }
            if (!File.Exists(filePath))
            {
                Create();
            }
            var data = File.ReadAllLines(filePath);
           
            foreach (var item in data)
            {
                try
                {
                    if (!item.Contains(":"))
                    {
                        continue;
                    }
                    var prefix = item.Split(':')[0].Trim();
                    // Only the first colon splits the line, so a value may contain colons: "User:
                    // a:b" gives prefix "User" and value "a:b".
                    var value = item.Split(new[] { ':' }, 2)[1].Trim();
                    if (prefix.ToLower() == "a")
                    {
                        // Key holds the last "A" value read, while Agents keeps all of them in
                        // file order; a second Load appends them again.
                        Key = value;
                        Agents.Add(Key);
                    }
                    if (prefix.ToLower() == "user")
                    {
                        User = value;
                    }
                }
                catch (Exception)
                {
                }
            }           
            // DataPath is always derived from folderPath and is never read from the file.
            var dataPath = Path.Combine(folderPath, "evretia-chrome-data");
            DataPath = dataPath;
        }
        public static string DataPath
        {
            get;
            set;
        }
        public static string Key
        {
            get;
            set;
        }
        public static string User
        {
            get;
            set;
        }
       public static List<string> Agents = new List<string>();
        public static void Save()
        {
            if (!Directory.Exists(folderPath))
            {
                Directory.CreateDirectory(folderPath);
            }
            string tempData = "";
            var data = File.ReadAllLines(filePath);
            foreach (var item in data)
            {
                try
                {
                    // The case-insensitive match drops every user line, duplicates included, and
                    // one fresh "User:" line is appended at the end.
                    if (!item.ToLower().StartsWith("user:"))
                    {
                        tempData = tempData + item + Environment.NewLine;
                        continue;
                    }
                }
                catch (Exception)
                {
                }
            }
            tempData = tempData + "User:" + User + Environment.NewLine;
            File.WriteAllText(filePath, tempData);
        }
        public static void Create()
        {
            if (!Directory.Exists(folderPath))
            {
                Directory.CreateDirectory(folderPath);
            }          
            string all = "A:9650595039EA|Google Maps Crawler Free" + Environment.NewLine;
            all = all + "A:9C00BF1E4816|Yellowpages Crawler Free" + Environment.NewLine;
            // The empty user line makes Load set User to an empty string.
            all = all + "User:" + Environment.NewLine;
            File.WriteAllText(filePath, all);
        }
    }
}
