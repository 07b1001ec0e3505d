/*
 * Serializable rule description: a name, a type and a trigger held as strings, a list of named
 * filters, an action with named multi-valued parameters, and a context naming an assembly and
 * class. With XmlSerializer, Filter and ActionParameter names are written as XML attributes, and
 * each ActionParameter value becomes a repeated Value element.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace LightboxCore.Model
{
    [Serializable]
    public class Rule
    {
        public Guid Id { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public string Type { get; set; } // Addin | Dynamo
        public string Trigger { get; set; } // ElementAdded | ElementDeleted | ElementModified
        public List<Filter> Filters { get; set; }
        public string Action { get; set; }
        public List<ActionParameter> ActionParameters { get; set; }
        public Context Context { get; set; }

        public Rule()
        {
            // The lists start empty, not null, so callers can add filters and parameters right
            // away.
            Filters = new List<Filter>();
            ActionParameters = new List<ActionParameter>();
        }
    }

    [Serializable]
    public class Context
    {
        public string Assembly { get; set; }
        public string FullClassName { get; set; }

        public Context() { }
    }

    [Serializable]
    public class Filter
    {
        [XmlAttribute]
        public string Name { get; set; }
        public string Value { get; set; }

        public Filter() { }
    }

    [Serializable]
    public class ActionParameter
    {
        [XmlAttribute]
        public string Name { get; set; }

        [XmlElement("Value")]
        public List<string> Values { get; set; }

        public ActionParameter()
        {
            Values = new List<string>();
        }
    }
}
