/*
 * Describes one bot step as plain serializable data: a kind from ActionType, an optional locator,
 * a name and a value, plus either nested subactions or a Loop. The helper methods only append
 * child Action objects to subactions, creating that list on first use, so a parent step is built
 * by calling them in the order its children should appear.
 */
using System;
using System.Collections.Generic;

namespace BotCore
{
    [Serializable]
    public class Action
    {
        public ActionType type { get; set; }
        public Xpath xpath { get; set; }
        public string value { get; set; }
        public string name { get; set; }
        public bool load_dom { get; set; }
        public Loop loop { get; set; }
        public List<Action> subactions { get; set; }
        public string special { get; set; }
        public bool from_store { get; set; }

        public Action()
        {
            this.load_dom = false;
            this.from_store = false;
        }
        /// <summary>
        /// Optional arguments leave the type-specific fields null; subactions and loop are not set
        /// here and stay null until AddSubAction or a caller assigns them.
        /// </summary>
        public Action(ActionType Type, string Name = null, string Value = null, bool Load_dom = false, Xpath xPath = null, string special = null,bool fromstore=false)
        {
            this.type = Type;
            this.value = Value;
            this.name = Name;
            this.load_dom = Load_dom;
            this.xpath = xPath;
            this.special = special;
            this.from_store = fromstore;
        }
        /// <summary>
        /// Because the list is created lazily, subactions is null rather than empty on an action
        /// that never received a child, so readers must check for null.
        /// </summary>
        public void AddSubAction(Action action)
        {
            if (subactions == null)
            {
                subactions = new List<Action>();
            }
            subactions.Add(action);
        }
        /// <summary>
        /// No from_store argument is passed on, so each child built here has from_store false.
        /// </summary>
        public void AddSubAction(ActionType Type, string Name = null, string Value = null, bool Load_dom = false, Xpath xPath = null, string special = null)
        {
            if (subactions == null)
            {
                subactions = new List<Action>();
            }
            subactions.Add(new Action(Type, Name, Value, Load_dom, xPath, special));
        }

        public void AddData(string Name, string simpleXpath, bool Load_dom = false)
        {
            // Value stays null; the locator uses every Xpath default, so an XPath type with no
            // wait.
            AddSubAction(ActionType.Scrape, Name, null, Load_dom, new Xpath(simpleXpath));
        }
        /// <summary>
        /// The URL pattern travels in the Xpath value with default locator settings, and the name
        /// is fixed to Wait.
        /// </summary>
        public void WaitForUrl(string xpath)
        {
            AddSubAction(ActionType.WaitForURL, "Wait", null, false, new Xpath(xpath));
        }
        /// <summary>
        /// The wait text is stored as value without being parsed.
        /// </summary>
        public void Wait(string wait)
        {
            AddSubAction(new Action(ActionType.Wait, null, wait));
        }
        /// <summary>
        /// Appends a bare NewRecord child; EndRow appends the matching ExportRecord, so data steps
        /// added between the two calls sit between them in subactions.
        /// </summary>
        public void StartRow()
        {
            AddSubAction(ActionType.NewRecord);
        }
        public void EndRow()
        {
            AddSubAction(ActionType.ExportRecord);
        }
    }
}
