/*
 * Bundles a locator string with how to interpret it, plus optional fallback, wait, regex and
 * script settings.
 */
using System;
using System.Linq;

namespace BotCore
{
    [Serializable]
    public class Xpath
    {
        public string Value { get; set; }
        public XpathType Type { get; set; }
        public string OnNull { get; set; }
        public int NotFoundWait { get; set; }
        public string RegexReplace { get; set; }
        public string Js { get; set; }
        /// <summary>
        /// Only value is required; by default the type is XPath, the wait is zero and every other
        /// setting is null.
        /// </summary>
        public Xpath(string value, XpathType type = XpathType.XPath, string onnull = null, int wait = 0, string regexReplace = null,string js=null)
        {
            this.Value = value;
            this.Type = type;
            this.OnNull = onnull;
            this.NotFoundWait = wait;
            this.RegexReplace = regexReplace;
            this.Js = js;
        }
    }
}
