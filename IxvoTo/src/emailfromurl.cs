/*
 * Finds email addresses for a website. It reduces the given address to a scheme and host and
 * fetches the home page. It scans that page for mailto links and then with fallback regular
 * expressions. When the home page yields nothing, it follows links whose markup matches the
 * contact keywords, then the about keywords, fetching same-domain pages until one yields addresses
 * or the page limit is reached. The host, a page counter and the set of visited-page keys are
 * instance fields, so calls on one instance share them.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Web;

class emailfromurl
{
    /// <summary>
    /// Maximum number of linked pages getEmailfrompage may fetch per ExtractEmail4rmOwnerWebsite
    /// call, taken from its limit argument.
    /// </summary>
    public int urllimit = 0;
    /// <summary>
    /// Pages attempted by getEmailfrompage since ExtractEmail4rmOwnerWebsite last reset it to zero.
    /// </summary>
    int counter = 0;
    /// <summary>
    /// Lowercased host of the site being scanned; linked URLs must contain it to be fetched.
    /// </summary>
    string domain = "";
    /// <summary>
    /// GetURLKey keys of fetched pages; never cleared, so a reused instance skips pages seen in
    /// earlier calls.
    /// </summary>
    List<string> urlsdon = new List<string>();
    private string currentUrl = "";
    /// <summary>
    /// function to retrieve the HTML code of a URL
    /// </summary>
    /// <param name="url"></param>
    /// <returns></returns>
    public string GetPageHtml(string url)
    {
        // The key is recorded before the request, so a page counts as visited even when the fetch
        // fails.
        string key = GetURLKey(url);
        urlsdon.Add(key);
        currentUrl = url;
        String result = "";
        System.Net.HttpWebRequest req = null;
        System.Net.HttpWebResponse resp = null;
        System.IO.StreamReader sr = null;
        System.Net.CookieContainer cookies = new System.Net.CookieContainer();
        try
        {
            // This sets the protocols for the whole process, not only this request.
            System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls11 | System.Net.SecurityProtocolType.Tls12;
            string userAgent = EmailSettings.UserAgent;
            req = (System.Net.HttpWebRequest)System.Net.WebRequest.Create(url);
            req.UserAgent = userAgent;
            req.Method = "GET";
            req.AllowAutoRedirect = true;
            req.CookieContainer = cookies;
            req.Accept = EmailSettings.Accept;
            req.Timeout = EmailSettings.Timeout;
            // Any failure, including a timeout or an error status that HttpWebRequest raises as a
            // WebException, ends in the empty catch, and the method returns an empty string.
            resp = (System.Net.HttpWebResponse)req.GetResponse();
            if (resp.StatusCode == System.Net.HttpStatusCode.OK)
            {
                sr = new System.IO.StreamReader(resp.GetResponseStream());
                currentUrl = resp.ResponseUri.AbsoluteUri;
                result = sr.ReadToEnd();
            }
        }
        catch (Exception ex)
        {
        }
        finally
        {
            if (sr != null)
                sr.Close();
            if (resp != null)
                resp.Close();
        }
        return result;

    }
    public string SetData(string domain, int limit)
    {
        var lst = ExtractEmail4rmOwnerWebsite(domain, limit);
        string output = "";
        // Entries equal to "Too Big" are dropped; the rest are joined with commas.
        for (int i = 0; i < lst.Count; i++)
        {
            if (lst[i] == "Too Big")
                continue;
            output += lst[i];
            if (i < lst.Count - 1)
            {
                output += ",";
            }
        }
        return output;
    }

    public List<string> ExtractEmail4rmOwnerWebsite(string url, int limit)
    {
        if (!url.StartsWith("http://") && !url.StartsWith("https://"))
        {
            url = "http://" + url;
        }
        counter = 0;
        string t = url.Replace("://", "||||");
        if (t.Contains("/"))
        {
            t = t.Substring(0, t.IndexOf("/"));
        }
        t = t.Replace("||||", "://");
        domain = t.ToLower();

        if (domain.Contains("/"))
        {
            domain = domain.Substring(domain.IndexOf("/")).Replace("//", "");
        }
        urllimit = limit;
        List<string> results = new List<string>();
        // Hosts with a path or port fail here and yield an empty list without any fetch.
        if (!System.Text.RegularExpressions.Regex.IsMatch(domain, @"^[a-zA-Z0-9](?:[a-zA-Z0-9-]{0,61}[a-zA-Z0-9])?(?:\.[a-zA-Z0-9](?:[a-zA-Z0-9-]{0,61}[a-zA-Z0-9])?)*\.[a-zA-Z]{2,}$"))
        {
            return results;
        }
        try
        {
            string html = GetPageHtml(url);
            results = emailsfromHtm(html);
            if (results.Count > 0)
            {
                return results;
            }
            if (html == "")
            {
                return results;
            }
            if (results.Count == 0)
            {
                // Decoding entities lets the regexes see addresses written with character
                // references; the link search below also parses this decoded text.
                html = HttpUtility.HtmlDecode(html);
                results = emailsfromHtm(html);
                if (results.Count > 0)
                {
                    return results;
                }
            }
            HtmlAgilityPack.HtmlDocument htm = new HtmlAgilityPack.HtmlDocument();
            htm.LoadHtml(html);
            // With no a elements SelectNodes returns null, and the exception from nodes.Count ends
            // in the catch below, returning the empty list.
            HtmlAgilityPack.HtmlNodeCollection nodes = htm.DocumentNode.SelectNodes("//a");
            for (int i = 0; i < nodes.Count; i++)
            {
                // First pass: links whose markup matches PreferedURlKeywords1; the loop stops at
                // the first page that yields addresses, and each page tried counts toward
                // urllimit.
                if (nodes[i].OuterHtml.ToLower().ContainsList(EmailSettings.PreferedURlKeywords1))
                {
                    if (nodes[i].Attributes["href"] == null)
                        continue;
                    string s = nodes[i].Attributes["href"].Value;
                    // Relative links are resolved against t, the scheme and host of the start URL.
                    string u = GetCleanUrl(s, t);
                    if (string.IsNullOrEmpty(u))
                        continue;
                    results = getEmailfrompage(u);
                    if (results.Count > 0)
                        break;
                }
            }
            // Runs only when the first pass found nothing, and shares its counter, so pages here
            // get only what remains of the limit.
            if (results.Count < 1)
            {
                for (int i = 0; i < nodes.Count; i++)
                {
                    if (nodes[i].OuterHtml.ToLower().ContainsList(EmailSettings.PreferedURlKeywords2))
                    {
                        if (nodes[i].Attributes["href"] != null)
                        {
                            string s = nodes[i].Attributes["href"].Value;
                            string u = GetCleanUrl(s, t);
                            if (string.IsNullOrEmpty(u))
                                continue;
                            results = getEmailfrompage(u);
                            if (results.Count > 0)
                                break;
                        }
                    }
                }

            }
        }
        catch (Exception ex)
        {
        }

        return results;
    }
    /// <summary>
    /// method to add http if missing and remove bad urls
    /// </summary>
    /// <param name="url"></param>
    /// <param name="baseurl"></param>
    string GetCleanUrl(string url, string baseurl)
    {
        string u = url.ToLower().Trim();
        if (u.Contains("#"))
        {
            u = u.Substring(0, u.IndexOf("#"));
        }
        if (u.Contains("javascript:"))
        {
            return "";
        }
        if (u.ContainsList(EmailSettings.SkipURLContains))
        {
            return "";
        }
        if (u.EndsWithList(EmailSettings.ExtensionsToSkip))
            return "";
        u = u.RemoveLast("/");

        if (u.StartsWith("//"))
        {
            u = "http:" + u;
        }
        if (!u.StartsWith("htt"))
        {
            u= baseurl + "/" + u;
        }
        u = u.Replace("://", "||||");
        u = u.Replace("//", "/");
        u = u.Replace("//", "/");
        u = u.Replace("||||", "://");
        return u;
    }

    /// <summary>
    /// function to extract emails from a url
    /// </summary>
    /// <param name="url"></param>
    /// <returns></returns>
    List<string> getEmailfrompage(string url)
    {
        var key = GetURLKey(url);
        List<string> results = new List<string>();
        // A plain substring test, so a URL passes whenever the host text appears anywhere in it.
        if (!url.Contains(domain))
            return results;

        if (urlsdon.Contains(key))
            return results;

        // The counter rises before the check, so with limit 3 the fourth unvisited page makes it 4
        // and returns empty, as does each later page.
        counter++;

        if (counter > urllimit)
        {
            return results;
        }

        string html = GetPageHtml(url);
        results = emailsfromHtm(html);
        urlsdon.Add(key);

        return results;
    }

    string GetURLKey(string url)
    {
        return url.ToLower().Replace("http://", "").Replace("https://", "").Replace("/", "").Replace("#", "");
    }


    /// <summary>
    /// function to extract emails from html
    /// </summary>
    /// <param name="htm"></param>
    public List<string> emailsfromHtm(string htm)
    {
        var emails = new List<string>();
        try
        {
            HtmlAgilityPack.HtmlDocument d = new HtmlAgilityPack.HtmlDocument();
            d.LoadHtml(htm);
            // Each mailto href is entity-decoded, lowercased, URL-decoded and stripped of mailto:;
            // any ?query part is cut off only after validation.
            var nodes = d.DocumentNode.SelectNodes("//a[contains(@href,'mailto:')]");
            if (nodes != null)
            {
                for (int i = 0; i < nodes.Count; i++)
                {
                    string email = nodes[i].Attributes["href"].Value;
                    email = HttpUtility.HtmlDecode(email).ToLower();
                    email = HttpUtility.UrlDecode(email);
                    email = email.Replace("mailto:", "");
                    if (!emails.Contains(email))
                    {
                        if (isValidEmail(email))
                        {
                            if (email.Contains("?"))
                            {
                                email = email.Substring(0, email.IndexOf("?"));
                            }

                            emails.Add(email);
                        }
                    }
                }
            }
        }
        catch (Exception ex)
        {

        }

        // This scan always runs over the whole text; the next two patterns run only while the list
        // is still empty.
        string regex = @"\w+([-+.]\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*";
        ExecuteWithTimeLimit(TimeSpan.FromMilliseconds(3000), () =>
        {
            GetMatches(regex, htm, ref emails);
        });
        if (emails.Count < 1)
        {
            regex = @"[\w\-][\w\-\.]+@[\w\-][\w\-\.]+[a-zA-Z]{1,4}";
            ExecuteWithTimeLimit(TimeSpan.FromMilliseconds(2000), () =>
            {
                GetMatches(regex, htm, ref emails);
            });
        }
        if (emails.Count < 1)
        {
            // Anchored with ^ and $ and without Multiline, this matches only when the whole text
            // is one address.
            regex = @"^([0-9a-zA-Z]([-.\w]*[0-9a-zA-Z])*@([0-9a-zA-Z][-\w]*[0-9a-zA-Z]\.)+[a-zA-Z]{2,9})$";
            ExecuteWithTimeLimit(TimeSpan.FromMilliseconds(2000), () =>
            {
                GetMatches(regex, htm, ref emails);
            });
        }
        return emails;
    }

    /// <summary>
    /// function to run a code block and wait for it at most the given time
    /// </summary>
    /// <param name="timeSpan"></param>
    /// <param name="codeBlock"></param>
    public static bool ExecuteWithTimeLimit(TimeSpan timeSpan, Action codeBlock)
    {
        try
        {
            // Wait does not stop the task: after a timeout it keeps running and can still add to
            // the caller's list while the caller goes on.
            Task task = Task.Factory.StartNew(() => codeBlock());
            task.Wait(timeSpan);
            return task.IsCompleted;
        }
        catch (AggregateException ae)
        {
            return false;
        }
    }
    /// <summary>
    /// function to extract emails from text using regex 
    /// </summary>
    /// <param name="regex"></param>
    /// <param name="htm"></param>
    /// <param name="emails"></param>
    void GetMatches(string regex, string htm, ref List<string> emails)
    {
        Regex rx = new Regex(regex, RegexOptions.IgnoreCase);
        var matches = rx.Matches(htm);
        foreach (System.Text.RegularExpressions.Match match in matches)
        {
            if (!emails.Contains(match.Value))
            {
                if (isValidEmail(match.Value))
                {
                    emails.Add(match.Value);
                }
            }
        }
    }
    /// <summary>
    /// function to check if it is a valid email
    /// Exclude email starts with email@, you@, user@, exclude emails that contain @domain.com,@mydomain.com,you@,user@,email.com,
    /// example.com,sample.com.  Exclude emails starts with .png,.jpg,.jpeg,.gif ends with that, exclude emails with len less 6. 
    /// </summary>
    /// <param name="email"></param>
    /// <returns></returns>
    bool isValidEmail(string email)
    {
        string e = email.ToLower().Trim();
        if (e.ToLower().Trim().StartsWithList(EmailSettings.SkipEmailStarts))
            return false;
        if (e.ContainsList(EmailSettings.SkipEmailContains))
            return false;
        if (!e.Contains("."))
            return false;
        if (e.EndsWithList(EmailSettings.SkipEnds))
            return false;
        if (e.Length < EmailSettings.MinEmailLength)
            return false;
        if (e.Contains("."))
        {
            try
            {
                var ss = e.Substring(e.LastIndexOf(".") + 1);
                int i = int.Parse(ss);
                return false;
            }
            catch (Exception ex)
            {

            }
        }
        return true;
    }

    /// <summary>
    /// Extracts from text the caller already has, without fetching; an empty string returns an
    /// empty list at once.
    /// </summary>
    public List<string> ExtractEmailFromText(string htm)
    {
        List<string> emails = new List<string>();
        try
        {
            if (htm == "")
            {
                return emails;
            }
            emails = emailsfromHtm(htm);

            return emails;

        }
        catch
        {

        }
        return emails;
    }
}
