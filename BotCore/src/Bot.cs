/*
 * Holds a bot definition: metadata strings, the ordered top-level actions, the inputs a user fills
 * in, and messages. AddInput builds a UserInput and appends it, creating the inputs list on first
 * call; the other lists start null.
 */
using System;
using System.Collections.Generic;

namespace BotCore
{
    public class Message
    {
        public string title { get; set; }
        public string description { get; set; }
    }
    public class Bot
    {
        public string id { get; set; }
        public string domain { get; set; }
        public string title { get; set; }
        public string open_url { get; set; }
        public string url_regex { get; set; }
        public string description { get; set; }
        public string instruction { get; set; }
        public string details_url { get; set; }
        public string video_url { get; set; }
        public string ua { get; set; }
        public string special_data { get; set; }
        public List<Action> actions { get; set; }
        public List<UserInput> inputs { get; set; }
        public List<Message> messages { get; set; }
        public Message endMessage { get; set; }
        /// <summary>
        /// The name argument is stored as ActionName and Value is left null.
        /// </summary>
        public void AddInput(string name, InputType inType, string label)
        {
            if (inputs == null)
            {
                inputs = new List<UserInput>();
            }
            UserInput input = new UserInput();
            input.ActionName = name;
            input.Type = inType;
            input.Label = label;
            inputs.Add(input);
        }
        /// <summary>
        /// Unlike the other members, this is a public field initialized to 1 rather than a
        /// property.
        /// </summary>
        public int tabs = 1;
    }

    public class UserInput
    {
        public string ActionName { get; set; }
        public string Label { get; set; }
        public InputType Type { get; set; }
        /// <summary>
        /// Typed as object so it can hold a value of whatever kind the input's Type calls for.
        /// </summary>
        public object Value { get; set; }
    }
}
