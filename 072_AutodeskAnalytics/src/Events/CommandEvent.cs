/*
 * A timed event for one command: its duration is reported as "ExecutionTime" and its Name serves
 * as the action.
 */
using System;
using System.Collections.Generic;

namespace Autodesk.Analytics.Events
{
    public class CommandEvent : TimedEvent
    {
        static readonly string variable = "ExecutionTime";

        public CommandEvent(string name)
        {
            VariableName = variable;
            Name = name;
        }

        /// <summary>
        /// Records an already measured run: it ends now and started time ago, so the event is
        /// complete on creation.
        /// </summary>
        public CommandEvent(TimeSpan time, string name)
            : base(time)
        {
            VariableName = variable;
            Name = name;
        }

        public string Name { get; set; }

        public override string Action => Name;

        /// <summary>
        /// With a time, the event is already ended; without one, it starts timing now, and the
        /// caller must End or Dispose it to send the duration. Parameters are copied into the bag
        /// one by one.
        /// </summary>
        public static CommandEvent Create(string name, TimeSpan? time = null,
            Dictionary<string, object> parameters = null)
        {
            CommandEvent ce;

            if (time != null)
            {
                ce = new CommandEvent(time.Value, name);
            }
            else
            {
                ce = new CommandEvent(name);
            }

            if (parameters != null)
            {
                foreach (var kv in parameters)
                {
                    ce[kv.Key] = kv.Value;
                }
            }

            return ce;
        }

        public override string ToString() => $"Command.{Name}";
    }
}
