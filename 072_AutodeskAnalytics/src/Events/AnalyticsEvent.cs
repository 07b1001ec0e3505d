/*
 * A base event carrying category, action, description, an optional numeric value and a
 * name-to-object parameter bag, which sends itself through Service.Instance.Track. The category
 * defaults to the runtime type name minus a trailing "Event". The action falls back to the
 * subclass's GetAction enum when no explicit action is set. Two factories build events: one from
 * plain strings, and one from a subclass constructor with optional overrides.
 */
using System;
using System.Collections.Generic;
using Autodesk.Analytics.Core;

namespace Autodesk.Analytics.Events
{
    public class AnalyticsEvent : IAnalyticsEvent
    {
        /// <summary>
        /// Example: "CommandEvent" has 12 characters, and dropping the last 5 gives "Command"; a
        /// plain AnalyticsEvent gets "Analytics" until Create overwrites it.
        /// </summary>
        protected AnalyticsEvent()
        {
            Category = GetType().Name;
            if (Category.EndsWith("Event"))
            {
                Category = Category.Substring(0, Category.Length - 5);
            }
        }

        /// <summary>
        /// Stores every argument as given, including a null category; a null or empty action later
        /// reads as "Unknown", and the parameter dictionary is copied, not kept.
        /// </summary>
        public static AnalyticsEvent Create(
            string category,
            string action, 
            string description = "", 
            int? value = null,
            IDictionary<string, object> parameters = null)
        {
            var ae = new AnalyticsEvent()
            {
                Category = category,
                action = action,
                Description = description,
                Value = value
            };

            if (parameters != null)
            {
                ae.parameters = new Dictionary<string, object>(parameters);
            }

            return ae;
        }

        /// <summary>
        /// Overrides only the values supplied: a null category or value and an empty description
        /// keep what the constructor set, and an enum category is stored by its name.
        /// </summary>
        public static T Create<T>(
            Func<T> constructor,
            Enum category = null, 
            string description = "", 
            int? value = null,
            IDictionary<string, object> parameters = null) 
            where T : AnalyticsEvent
        {
            var ae = constructor();
            if (category != null)
            {
                ae.Category = category.ToString();
            }

            if (!string.IsNullOrEmpty(description))
            {
                ae.Description = description;
            }

            if (value != null)
            {
                ae.Value = value;
            }

            if (parameters != null)
            {
                ae.parameters = new Dictionary<string, object>(parameters);
            }

            return ae;
        }

        // Parameters
        private Dictionary<string, object> parameters = new Dictionary<string, object>();

        // Implement Interface
        public string Description { get; set; }

        /// <summary>
        /// When this is empty, Action falls back to GetAction.
        /// </summary>
        protected string action = String.Empty;
        public virtual string Action
        {
            get
            {
                if (!String.IsNullOrEmpty(action))
                    return action;

                return GetAction().ToString();
            }
        }

        public string Category { get; set; }
        public int? Value { get; set; }


        /// <summary>
        /// The getter throws KeyNotFoundException for a name never set; the setter, like
        /// SetParameter, adds or overwrites.
        /// </summary>
        public object this[string parameter]
        {
            get { return parameters[parameter]; }
            set { parameters[parameter] = value; }
        }

        public IEnumerable<KeyValuePair<string, object>> Parameters => parameters;

        public void SetParameter(string name, object value)
        {
            parameters[name] = value;
        }

        /// <summary>
        /// Virtual so subclasses can fill fields, such as the lifecycle's description, just before
        /// sending.
        /// </summary>
        public virtual void Track()
        {
            Service.Instance.Track(this);
        }

        // custom override ( no need to override ToString if action could be override )
        protected virtual System.Enum GetAction() =>AnalyticsEvent.State.Unknown;

        public override string ToString() => $"{Category}.{Action}";

        private enum State
        {
            Unknown = 0
        }
    }
}
