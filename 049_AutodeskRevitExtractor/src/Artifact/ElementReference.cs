using System;
using System.Linq;
using Autodesk.Revit.DB;
using Newtonsoft.Json;

namespace Autodesk.RevitExtractor.Artifact
{
    /// <summary>
    /// Generic class used to persist references to Revit elements for later use.
    /// </summary>
    /// <typeparam name="T">The type of element being persisted.</typeparam>
    [System.Diagnostics.DebuggerDisplay("{Id}: {Name}")]
    public class ElementReference<T> where T : Element
    {
        /// <summary>
        /// Creates a reference from a Revit element, using the element's own name.
        /// </summary>
        protected ElementReference(T element) : this(element, element.Name)
        {
        }

        /// <summary>
        /// Creates a reference from a Revit element.
        /// </summary>
        /// <param name="element">The source element.</param>
        protected ElementReference(T element, string name)
        {
            // Null is not checked here; the name-only constructor would already throw on a null
            // element.
            Element = element;
            Name = name;
        }

        /// <summary>
        /// The source Revit element. Excluded from JSON as Guid and Name provide the required
        /// serializale representation.
        /// </summary>
        [JsonIgnore]
        public T Element { get; }

        /// <summary>
        /// The unique ID of the element. Is written first so that it will be read first in the JSON 
        /// as it is the primary identifier of an element reference.
        /// </summary>
        [JsonProperty(Order = -100)]
        public string Guid
        {
            // Read from the live element on every access, so the element must still be valid when
            // serialized.
            get { return Element.UniqueId; }
        }

        /// <summary>
        /// The name of the element. Is written after the unique ID.
        /// </summary>
        [JsonProperty(Required = Required.Always, Order = -50)]
        public string Name { get; }

        /// <summary>
        /// Creates a generic reference to a generic element.
        /// </summary>
        /// <param name="element">The element for which we create a reference.</param>
        /// <returns>The new element reference.</returns>
        public static ElementReference<T> Get(T element)
        {
            // Uses the element's Name, so Name has to be non-null for JSON output, since it is
            // required.
            return new ElementReference<T>(element);
        }

    }
}
