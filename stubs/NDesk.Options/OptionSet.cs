// Stand-in for NDesk.Options.OptionSet: options named by prototypes such as "port=|Port=" (takes a
// value) or "flag|Flag" (a switch), parsed from "--name=value", "--name value", "-name", "/name",
// "--flag", "--flag+" and "--flag-" (the switch's action gets null for "-").
using System;
using System.Collections.Generic;

namespace NDesk.Options
{
    public class OptionSet
    {
        private class Option
        {
            public string[] Names;
            public bool TakesValue;
            public Action<string> Action;
        }

        private readonly List<Option> options = new List<Option>();

        public OptionSet Add(string prototype, string description, Action<string> action)
        {
            string[] names = prototype.Split('|');
            bool takesValue = false;
            for (int i = 0; i < names.Length; i++)
            {
                // A trailing ':' is handled like '=' in this stub, so such an option also takes
                // the next argument when no value is attached; NDesk.Options reads an optional
                // value only from the same argument, as in "--name:value".
                if (names[i].EndsWith("=") || names[i].EndsWith(":"))
                {
                    takesValue = true;
                    names[i] = names[i].Substring(0, names[i].Length - 1);
                }
            }
            options.Add(new Option { Names = names, TakesValue = takesValue, Action = action });
            return this;
        }

        /// <summary>Runs the action of each known option; returns the arguments that are no option.</summary>
        public List<string> Parse(IEnumerable<string> arguments)
        {
            var rest = new List<string>();
            var args = new List<string>(arguments);
            for (int i = 0; i < args.Count; i++)
            {
                string arg = args[i];
                string body = arg.StartsWith("--") ? arg.Substring(2) : (arg.StartsWith("-") || arg.StartsWith("/")) ? arg.Substring(1) : null;
                if (string.IsNullOrEmpty(body)) { rest.Add(arg); continue; }
                string name = body, value = null;
                int sep = body.IndexOfAny(new[] { '=', ':' });
                if (sep > 0) { name = body.Substring(0, sep); value = body.Substring(sep + 1); }
                Option option = Find(name);
                if (option == null && sep < 0 && (name.EndsWith("+") || name.EndsWith("-")))
                {
                    Option flag = Find(name.Substring(0, name.Length - 1));
                    if (flag != null && !flag.TakesValue)
                    {
                        flag.Action(name.EndsWith("+") ? name.Substring(0, name.Length - 1) : null);
                        continue;
                    }
                }
                if (option == null) { rest.Add(arg); continue; }
                if (option.TakesValue)
                {
                    // A value-taking option given as the last argument runs its action with null
                    // in this stub, whereas NDesk.Options throws an OptionException for a missing
                    // required value.
                    if (value == null && i + 1 < args.Count) value = args[++i];
                    option.Action(value);
                }
                else
                {
                    option.Action(name);
                }
            }
            return rest;
        }

        private Option Find(string name)
        {
            foreach (Option option in options)
                if (Array.IndexOf(option.Names, name) >= 0) return option;
            return null;
        }
    }
}
