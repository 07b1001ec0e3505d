using System;
using System.Linq;
using System.Security.Permissions;
using System.Security;
using System.CodeDom;
using REX.Common;
using REX.Common.Localization;
using REX.API;

namespace REX.Selection
{
    /// <summary>
    /// Defines selection options
    /// </summary>
    [Flags]
    public enum REXSelectionOptions
    {
        /// <summary>
        /// No options
        /// </summary>
        None = 0x00,
        /// <summary>
        /// Extension data stored in the element
        /// </summary>
        REXData = 0x01,
        /// <summary>
        /// Bit flags; combine with OR and test with AND against nonzero.
        /// </summary>
        Reinforcement = 0x02,
        Material = 0x04,
        Mark = 0x08,
        Name = 0x10,
        Elements = 0x20,
        AdditionalData = 0x40,
        Level = 0x80,
        /// <summary>
        /// Forces one element type for the selected element
        /// </summary>
        ForceOneElementType = 0x100,
        MultiselectionPriority = 0x200,
        MultiselectionPriorityIfMoreThenOneElement = 0x400,  
        ForceOneElementTypeIfOneElementAndData = 0x800,
        /// <summary>
        /// Used only by the Robot provider, where it repeats grouped components once per contained
        /// element.
        /// </summary>
        CloneGroupedElements = 0x1000, // RSA
        /// <summary>
        /// 0x3FF covers the flags up to MultiselectionPriority only;
        /// ForceOneElementTypeIfOneElementAndData, MultiselectionPriorityIfMoreThenOneElement and
        /// CloneGroupedElements are not part of it.
        /// </summary>
        All = 0x3FF
    }

    /// <summary>
    /// Predicates used to test single selection elements, groups and modules.
    /// </summary>
    public delegate bool REXSelectionElementCondition(REXSelectionElement element);
    public delegate bool REXSelectionGroupCondition(REXSelectionGroupData element);
    public delegate bool REXSelectionModuleCondition(REXSelectionModule element);

    /// <summary>
    /// Defines selection methods
    /// </summary>
    public interface IREXSelection
    {
        /// <summary>
        /// Gets the selection based on context
        /// </summary>
        /// <param name="options">Selection options</param>
        /// <param name="context">Context name</param>
        /// <returns>REXSelectionElements</returns>
        REXSelectionElements Get(REXSelectionOptions options, string context);

        /// <summary>
        /// Gets the selection based on filter
        /// </summary>
        /// <param name="options">Selection options</param>
        /// <param name="filter">Selection filter</param>
        /// <returns>REXSelectionElements</returns>
        REXSelectionElements Get(REXSelectionOptions options, REXSelectionFilter filter);

        /// <summary>
        /// Gets the selection based on context
        /// </summary>
        /// <param name="options">Selection options</param>
        /// <param name="context">Context name</param>
        /// <returns>REXSelectionElements</returns>
        REXSelectionElements GetAll(REXSelectionOptions options, string context);

        /// <summary>
        /// Gets the selection based on filter
        /// </summary>
        /// <param name="options">Selection options</param>
        /// <param name="filter">Selection filter</param>
        /// <returns>REXSelectionElements</returns>
        REXSelectionElements GetAll(REXSelectionOptions options, REXSelectionFilter filter);

        /// <summary>
        /// Saves additional data of the selected element in host object.
        /// </summary>
        bool SaveAdditionalData(object element, REXSelectionElement selectedElement);

        /// <summary>
        /// Save data in host object.
        /// </summary>
        bool SaveData(object element, string dataName, object data);

        /// <summary>
        /// Load data from host object.
        /// </summary>
        object LoadData(object element, string dataName);
    }
}
