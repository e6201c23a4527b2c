/*
 * Defines a named loop holding a condition action, when to check it, a body of actions and a
 * limit, plus the key-value types used for scraped data. ToAction wraps a loop in an Action of
 * type Loop so it can sit in an action list.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace BotCore
{
    [Serializable]
    public class Loop
    {
        public string name { get; set; }
        public Action condition { get; set; }
        public ConditionCheckOn conditionCheck { get; set; }
        public List<Action> actions { get; set; }
        /// <summary>
        /// Stays zero unless set, since neither constructor assigns it.
        /// </summary>
        public int Limit { get; set; }
        public Loop()
        {

        }
        public Loop(string Name, Action Condition = null)
        {
            name = Name;
            condition = Condition;
        }
        /// <summary>
        /// Only type and loop are set; load_dom and from_store keep false from the parameterless
        /// constructor, and the loop is shared by reference.
        /// </summary>
        public Action ToAction()
        {
            Action action = new Action();
            action.loop = this;
            action.type = ActionType.Loop;
            return action;
        }
    }
    public class BData
    {
        public string Key = string.Empty;
        public string Value = string.Empty;
        public int Index = 0;
        public BData(string key, string val, int index = 0)
        {
            Key = key;
            Value = val;
            Index = index;
        }

    }
    public class ScrapedData
    {
        public List<BData> Data = new List<BData>();
        /// <summary>
        /// Linear scan by key: adding a, b, then a again leaves two entries with indexes 0 and 1,
        /// the first holding the newer value. Index is the entry count at insertion time.
        /// </summary>
        public void AddData(string key,string value)
        {
            foreach(var d in Data)
            {
                if(d.Key == key)
                {
                    d.Value = value;
                    return;
                }
            }
            Data.Add(new BData(key, value,Data.Count));
        }
        public bool ContainsKey(string key)
        {
            var f = Data.Where(d => d.Key == key).FirstOrDefault();
            if (f == null)
                return false;
            else
                return true;
        }
        public string Get(string key)
        {
            // Expects the key to exist; check with ContainsKey first, since FirstOrDefault yields
            // null for a missing key.
            return Data.Where(d => d.Key == key).FirstOrDefault().Value;
        }

        /// <summary>
        /// Returns values only, in first-insertion order, so position i matches the i-th key first
        /// added.
        /// </summary>
        public string[] ToArray()
        {
            string[] arr = new string[Data.Count];
            for (int i = 0; i < Data.Count; i++)
            {
                arr[i] = Data[i].Value;
            }
            return arr;
        }
    }
}
