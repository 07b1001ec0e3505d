/*
 * Builds three shared Revit filter objects, each only once per process, for collectors to reuse.
 * FilterWithAllElements ORs a filter for element types with one for non-types, so it keeps every
 * element. FilterForElementsExcludingCategories ANDs that all-pass filter with an inverted
 * multicategory filter built from ExcludedBuiltInCategoryIds, so it keeps every element whose
 * category is not on the list. Each value sits behind a Lazy<T>, so nothing is built until a
 * property is first read. Reading the combined filter first also builds the list and the all-pass
 * filter, because its initializer reads both properties.
 */
using System;
using System.Collections.Generic;
using Autodesk.Revit.DB;

namespace Autodesk.RevitExtractor.Data
{
    /// <summary>
    /// Provides common element filters that can be Reused in Revit collectors.
    /// </summary>
    internal static class RevitExtractorElementFilter
    {
        /// <summary>
        /// Holds the category list until its first use. This Lazy&lt;T&gt; constructor uses the
        /// default thread-safe mode, so concurrent first reads still run
        /// InitializeExcludedBuiltInCategories only once. Every later read returns that same List
        /// instance, so a caller that adds or removes entries changes what all other callers see.
        /// </summary>
        private static readonly Lazy<List<BuiltInCategory>> _ExcludedBuiltInCategoryIds =
            new Lazy<List<BuiltInCategory>>(() => InitializeExcludedBuiltInCategories());
        /// <summary>
        /// Categories to be excluded from the IFC export.
        /// </summary> 
        public static List<BuiltInCategory> ExcludedBuiltInCategoryIds => _ExcludedBuiltInCategoryIds.Value;




        // https://www.revitapidocs.com/2016/68bda2f3-cf15-b896-92c2-05c7ec06a5ef.htm
        // https://www.revitapidocs.com/2016/fe89af7d-d1c6-dc9e-91c0-14ab09f21c68.htm
        // https://www.revitapidocs.com/2016/bdae4efe-5792-17ad-2f8a-2dba22b0ed83.htm

        private static readonly Lazy<ElementFilter> _FilterWithAllElements = new Lazy<ElementFilter>(() => InitializeFilterWithAllElements());
        /// <summary>
        /// Returns one shared filter that every element passes, whether it is a type or an
        /// instance. It gives a collector a filter that still keeps everything, and it is the base
        /// that FilterForElementsExcludingCategories narrows. Once the Lazy has run, the same
        /// ElementFilter object comes back on every read.
        /// </summary>
        public static ElementFilter FilterWithAllElements  => _FilterWithAllElements.Value;




        /// <summary>
        /// Built only when FilterForElementsExcludingCategories is first read. Its initializer
        /// reads ExcludedBuiltInCategoryIds and then FilterWithAllElements, so reading this
        /// property first forces all three Lazy values in that order.
        /// </summary>
        private static readonly Lazy<ElementFilter> _FilterForElementsExcludingCategories =
            new Lazy<ElementFilter>(() => InitializeFilterForElementsExcludingCategories());
        /// <summary>
        /// An element passes only if it passes FilterWithAllElements and its category is not among
        /// ExcludedBuiltInCategoryIds. For example, an element whose category id is one of the
        /// listed values, such as -2001057, is dropped, while an element whose category is absent
        /// from the list is kept.
        /// </summary>
        public static ElementFilter FilterForElementsExcludingCategories => _FilterForElementsExcludingCategories.Value;

        /// <summary>
        /// The Lazy calls this only once, and it reads ExcludedBuiltInCategoryIds at that moment.
        /// Changes made to the shared list before the first access therefore end up in the filter.
        /// </summary>
        private static ElementFilter InitializeFilterForElementsExcludingCategories()
        {
            // With inverted set to true, the multicategory filter keeps elements whose category is
            // not in the list, rather than those whose category is.
            var excludeCategoryFilter = new ElementMulticategoryFilter(ExcludedBuiltInCategoryIds, inverted: true);
            // Because FilterWithAllElements lets every element through, the AND leaves the outcome
            // to the category test: an element is kept exactly when the inverted multicategory
            // filter keeps it.
            return new LogicalAndFilter(FilterWithAllElements, excludeCategoryFilter);
        }

        /// <summary>
        /// Combines two filters that split elements into types and non-types, so together they
        /// match every element a collector can offer.
        /// </summary>
        private static ElementFilter InitializeFilterWithAllElements()
        {
            // Setting inverted to true reverses the type test, so this filter keeps elements that
            // are not element types, such as placed instances.
            ElementFilter elementClassFilter1 = new ElementIsElementTypeFilter(true);
            // Setting inverted to false keeps only element types.
            ElementFilter elementClassFilter2 = new ElementIsElementTypeFilter(false);

            // Each element either is an element type or is not, so it passes exactly one branch. A
            // placed instance fails the filter from the line above and passes the first one, and a
            // type does the reverse, so the OR passes every element.
            return new LogicalOrFilter(elementClassFilter1, elementClassFilter2);
        }


        /// <summary>
        /// Creates a new list on each call, but the Lazy calls it only once. Each raw integer is
        /// cast to BuiltInCategory, and C# allows that cast whether or not the value matches a
        /// named member, so the values reach Revit as given.
        /// </summary>
        private static List<BuiltInCategory> InitializeExcludedBuiltInCategories()
        {
            // The order of entries does not affect filtering. Several values appear more than
            // once, for example -2009663 and -2001057. The multicategory filter only tests
            // membership, so repeats neither add nor remove anything, and taking a category out of
            // the exclusion means deleting every occurrence of its value.
            return new List<BuiltInCategory>()
            {
                (BuiltInCategory)(-2009663),
                (BuiltInCategory)(-2001057),
                (BuiltInCategory)(-2006278),
                (BuiltInCategory)(-2006279),
                (BuiltInCategory)(-2006281),
                (BuiltInCategory)(-2005032),
                (BuiltInCategory)(-2001078),
                (BuiltInCategory)(-2001064),
                (BuiltInCategory)(-2008229),
                (BuiltInCategory)(-2001051),
                (BuiltInCategory)(-2001065),
                (BuiltInCategory)(-2001066),
                (BuiltInCategory)(-2001048),
                (BuiltInCategory)(-2008236),
                (BuiltInCategory)(-2005033),
                (BuiltInCategory)(-2001067),
                (BuiltInCategory)(-2008235),
                (BuiltInCategory)(-2001068),
                (BuiltInCategory)(-2001221),
                (BuiltInCategory)(-2001074),
                (BuiltInCategory)(-2001061),
                (BuiltInCategory)(-2001094),
                (BuiltInCategory)(-2001071),
                (BuiltInCategory)(-2001054),
                (BuiltInCategory)(-2001072),
                (BuiltInCategory)(-2009663),
                (BuiltInCategory)(-2001057),
                (BuiltInCategory)(-2005032),
                (BuiltInCategory)(-2001051),
                (BuiltInCategory)(-2001045),
                (BuiltInCategory)(-2001038),
                (BuiltInCategory)(-2001048),
                (BuiltInCategory)(-2005033),
                (BuiltInCategory)(-2001221),
                (BuiltInCategory)(-2001061),
                (BuiltInCategory)(-2001042),
                (BuiltInCategory)(-2001054),
                (BuiltInCategory)(-2006208),
                (BuiltInCategory)(-2006209),
                (BuiltInCategory)(-2006210),
                (BuiltInCategory)(-2001015),
                (BuiltInCategory)(-2001017),
                (BuiltInCategory)(-2001016),
                (BuiltInCategory)(-2006211),
                (BuiltInCategory)(-2006170),
                (BuiltInCategory)(-2006178),
                (BuiltInCategory)(-2006173),
                (BuiltInCategory)(-2006175),
                (BuiltInCategory)(-2006176),
                (BuiltInCategory)(-2006243),
                (BuiltInCategory)(-2006171),
                (BuiltInCategory)(-2006172),
                (BuiltInCategory)(-2009061),
                (BuiltInCategory)(-2006273),
                (BuiltInCategory)(-2008213),
                (BuiltInCategory)(-2008194),
                (BuiltInCategory)(-2008204),
                (BuiltInCategory)(-2008201),
                (BuiltInCategory)(-2008199),
                (BuiltInCategory)(-2008209),
                (BuiltInCategory)(-2000986),
                (BuiltInCategory)(-2001007),
                (BuiltInCategory)(-2008200),
                (BuiltInCategory)(-2008202),
                (BuiltInCategory)(-2000834),
                (BuiltInCategory)(-2006220),
                (BuiltInCategory)(-2006222),
                (BuiltInCategory)(-2006226),
                (BuiltInCategory)(-2006230),
                (BuiltInCategory)(-2000988),
                (BuiltInCategory)(-2009057),
                (BuiltInCategory)(-2009056),
                (BuiltInCategory)(-2009063),
                (BuiltInCategory)(-2009055),
                (BuiltInCategory)(-2009064),
                (BuiltInCategory)(-2009058),
                (BuiltInCategory)(-2009059),
                (BuiltInCategory)(-2006276),
                (BuiltInCategory)(-2006264),
                (BuiltInCategory)(-2006266),
                (BuiltInCategory)(-2006174),
                (BuiltInCategory)(-2006177),
                (BuiltInCategory)(-2003330),
                (BuiltInCategory)(-2005252),
                (BuiltInCategory)(-2009021),
                (BuiltInCategory)(-2005020),
                (BuiltInCategory)(-2000268),
                (BuiltInCategory)(-2000065),
                (BuiltInCategory)(-2009649),
                (BuiltInCategory)(-2005130),
                (BuiltInCategory)(-2009650),
                (BuiltInCategory)(-2000202),
                (BuiltInCategory)(-2008127),
                (BuiltInCategory)(-2008131),
                (BuiltInCategory)(-2005001),
                (BuiltInCategory)(-2005002),
                (BuiltInCategory)(-2000550),
                (BuiltInCategory)(-2009651),
                (BuiltInCategory)(-2008082),
                (BuiltInCategory)(-2008129),
                (BuiltInCategory)(-2008133),
                (BuiltInCategory)(-2000350),
                (BuiltInCategory)(-2005012),
                (BuiltInCategory)(-2005025),
                (BuiltInCategory)(-2008084),
                (BuiltInCategory)(-2005028),
                (BuiltInCategory)(-2000260),
                (BuiltInCategory)(-2000832),
                (BuiltInCategory)(-2000460),
                (BuiltInCategory)(-2008017),
                (BuiltInCategory)(-2007004),
                (BuiltInCategory)(-2008061),
                (BuiltInCategory)(-2008153),
                (BuiltInCategory)(-2008154),
                (BuiltInCategory)(-2008003),
                (BuiltInCategory)(-2008014),
                (BuiltInCategory)(-2005003),
                (BuiltInCategory)(-2005004),
                (BuiltInCategory)(-2006045),
                (BuiltInCategory)(-2009023),
                (BuiltInCategory)(-2009022),
                (BuiltInCategory)(-2008086),
                (BuiltInCategory)(-2008004),
                (BuiltInCategory)(-2008048),
                (BuiltInCategory)(-2009652),
                (BuiltInCategory)(-2005026),
                (BuiltInCategory)(-2005111),
                (BuiltInCategory)(-2009656),
                (BuiltInCategory)(-2005007),
                (BuiltInCategory)(-2005006),
                (BuiltInCategory)(-2005013),
                (BuiltInCategory)(-2008162),
                (BuiltInCategory)(-2000077),
                (BuiltInCategory)(-2005255),
                (BuiltInCategory)(-2005254),
                (BuiltInCategory)(-2005253),
                (BuiltInCategory)(-2000047),
                (BuiltInCategory)(-2000082),
                (BuiltInCategory)(-2009654),
                (BuiltInCategory)(-2005029),
                (BuiltInCategory)(-2000575),
                (BuiltInCategory)(-2008088),
                (BuiltInCategory)(-2005008),
                (BuiltInCategory)(-2005251),
                (BuiltInCategory)(-2000955),
                (BuiltInCategory)(-2003410),
                (BuiltInCategory)(-2003405),
                (BuiltInCategory)(-2005027),
                (BuiltInCategory)(-2005009),
                (BuiltInCategory)(-2000485),
                (BuiltInCategory)(-2005022),
                (BuiltInCategory)(-2000956),
                (BuiltInCategory)(-2008078),
                (BuiltInCategory)(-2005017),
                (BuiltInCategory)(-2000270),
                (BuiltInCategory)(-2009011),
                (BuiltInCategory)(-2008056),
                (BuiltInCategory)(-2008058),
                (BuiltInCategory)(-2008060),
                (BuiltInCategory)(-2008155),
                (BuiltInCategory)(-2008047),
                (BuiltInCategory)(-2005021),
                (BuiltInCategory)(-2005010),
                (BuiltInCategory)(-2005250),
                (BuiltInCategory)(-2000576),
                (BuiltInCategory)(-2000951),
                (BuiltInCategory)(-2000950),
                (BuiltInCategory)(-2003302),
                (BuiltInCategory)(-2003308),
                (BuiltInCategory)(-2003306),
                (BuiltInCategory)(-2003304),
                (BuiltInCategory)(-2003305),
                (BuiltInCategory)(-2009020),
                (BuiltInCategory)(-2006080),
                (BuiltInCategory)(-2000266),
                (BuiltInCategory)(-2000480),
                (BuiltInCategory)(-2000400),
                (BuiltInCategory)(-2008080),
                (BuiltInCategory)(-2001269),
                (BuiltInCategory)(-2001267),
                (BuiltInCategory)(-2005016),
                (BuiltInCategory)(-2005014),
                (BuiltInCategory)(-2008100),
                (BuiltInCategory)(-2000930),
                (BuiltInCategory)(-2000931),
                (BuiltInCategory)(-2000131),
                (BuiltInCategory)(-2000129),
                (BuiltInCategory)(-2000941),
                (BuiltInCategory)(-2000933),
                (BuiltInCategory)(-2000935),
                (BuiltInCategory)(-2000939),
                (BuiltInCategory)(-2000132),
                (BuiltInCategory)(-2000133),
                (BuiltInCategory)(-2000937),
                (BuiltInCategory)(-2000940),
                (BuiltInCategory)(-2000124),
                (BuiltInCategory)(-2000942),
                (BuiltInCategory)(-2005023),
                (BuiltInCategory)(-2000944),
                (BuiltInCategory)(-2000125),
                (BuiltInCategory)(-2006100),
                (BuiltInCategory)(-2009040),
                (BuiltInCategory)(-2006110),
                (BuiltInCategory)(-2005018),
                (BuiltInCategory)(-2005019),
                (BuiltInCategory)(-2005015),
                (BuiltInCategory)(-2001355),
                (BuiltInCategory)(-2008076),
                (BuiltInCategory)(-2005030),
                (BuiltInCategory)(-2009653),
                (BuiltInCategory)(-2009655),
                (BuiltInCategory)(-2005011),
                (BuiltInCategory)(-2000261),
                (BuiltInCategory)(-2000450),
                (BuiltInCategory)(-2008089),
                (BuiltInCategory)(-2008057),
                (BuiltInCategory)(-2008074),
                (BuiltInCategory)(-2008115),
            };
        }
    }
}
