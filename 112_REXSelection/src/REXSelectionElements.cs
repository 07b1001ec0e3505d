/*
 * Holds the elements of one selection and keeps summary flags as elements are added.
 * PrepareSelection prunes modules by the count rules in their Options, then applies the
 * single-element and multiselection-priority option flags. Elements it drops go to RemovedElements
 * through RemoveElements. The other members look elements up by ID or position, collect distinct
 * modules and group elements by module name.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using REX.API;

namespace REX.Selection
{
	public class REXSelectionElements : List<REXSelectionElement>
	{
		/// <summary>
		/// Options is a ';'-separated list such as "count=1", "count&gt;2" or "count&lt;3". The
		/// count is the number of elements, this one included, whose types share a bit with it. For
		/// example, three overlapping elements with "count=1" give 3 != 1, so the module is
		/// dropped, its Type bits are cleared and its remaining commands are skipped. Later
		/// elements count against types already reduced.
		/// </summary>
		public void PrepareSelection(REXSelectionOptions options)
		{
			for (int i = 0; i < this.Count; i++)
			{
				for (int j = base[i].Modules.Count - 1; j >= 0; j--)
				{
					REXSelectionElement se = base[i];
					if (!string.IsNullOrEmpty(se.Modules[j].Options))
					{
						string[] commands = se.Modules[j].Options.Split(';');
						foreach (string com in commands)
						{
							string sign = "=";
							// '=' is tried first, then '>' and then '<'. Only a command with one
							// operator, the exact key "count" and an integer value takes effect.
							string[] comValues = com.Split('=');
							if (comValues.Length == 1)
							{
								sign = ">";
								comValues = com.Split('>');
							}
							if (comValues.Length == 1)
							{
								sign = "<";
								comValues = com.Split('<');
							}
							int value;
							if (comValues.Length == 2 && comValues[0] == "count" && int.TryParse(comValues[1], out value))
							{

								List<int> indexes = new List<int>();
								indexes.Add(i);
								for (int q = 0; q < this.Count; q++)
								{
									if (!indexes.Contains(q) && (base[q].ElementType & base[i].ElementType) != 0)
										indexes.Add(q);
								}
								// These test the opposite of the rule: "<" keeps the module only
								// below the value, and ">" only above it.
								if ((indexes.Count != value && sign == "=")
									|| (indexes.Count >= value && sign == "<")
									|| (indexes.Count <= value && sign == ">"))
								{
									se.ElementType &= ~(se.Modules[j].Type);
									se.Modules.RemoveAt(j);
									break;
								}

							}
						}
					}
				}
			}
			if (this.Count == 1 && (options & REXSelectionOptions.ForceOneElementTypeIfOneElementAndData) != 0)
				REXSelection.ForceOneElementType(this[0], true);
			if ((options & REXSelectionOptions.MultiselectionPriority) != 0)
			{
				if ((options & REXSelectionOptions.MultiselectionPriorityIfMoreThenOneElement) != 0 && this.Count == 1)
					return;
				else
				{

					// These flags were set when elements were added and do not reflect the
					// removals above.
					if (!this.MultiselectionOnly)
					{
						if (MultiselectionExist)
						{
							// A pass keeps only each element's multiselection modules and removes
							// elements whose modules are all non-multiselection, so a second pass
							// finds nothing more.
							for (int i = this.Count - 1; i >= 0; i--)
							{
								RemoveElements(el =>
								{

									for (int j = el.Modules.Count - 1; j >= 0; j--)
									{
										if (!el.Modules[j].Multiselection)
										{

											if (el.Modules.Count == 1)
												return true;
											else
											{
												el.ElementType &= ~el.Modules[j].Type;
												el.Modules.RemoveAt(j);
											}
										}
									}
									return false;
								});
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Searches element IDs first by Equals; only when none matches is an int or long treated
		/// as a position. Other types or positions past the end give null.
		/// </summary>
		public REXSelectionElement this[object elementId]
		{
			get
			{
				foreach (REXSelectionElement el in this)
				{
					if (el.ElementID.Contains(elementId))
						return el;
				}

				if (elementId is long)
				{
					if ((long)elementId < this.Count)
						return base[(int)(long)elementId];
				}
				if (elementId is int)
				{
					if ((int)elementId < this.Count)
						return base[(int)elementId];
				}

				return null;
			}
		}

		/// <summary>
		/// Hides List.Add so the flags update; adding through a List&lt;REXSelectionElement&gt;
		/// reference skips them.
		/// </summary>
		public new void Add(REXSelectionElement element)
		{
			base.Add(element);
			CheckElementData(element);
		}

		public new void AddRange(IEnumerable<REXSelectionElement> elements)
		{
			base.AddRange(elements);
			foreach (var element in elements)
				CheckElementData(element);
		}

		/// <summary>
		/// Flags move one way only: the data flags and MultiselectionExist turn true, and
		/// MultiselectionOnly, true while empty, turns false at the first non-multiselection
		/// module.
		/// </summary>
		private void CheckElementData(REXSelectionElement element)
		{
			if (element != null)
			{
				if (!REXDataExist)
				{
					if (element.REXDataExist)
						REXDataExist = true;
				}
				if (!ReinforcementExist)
				{
					if (element.ReinforcementExist)
						ReinforcementExist = true;
				}

				foreach (REXSelectionModule module in element.Modules)
				{
					if (!module.Multiselection)
					{
						if (MultiselectionOnly)
							MultiselectionOnly = false;
					}
					else
					{
						if (!MultiselectionExist)
							MultiselectionExist = true;
					}
				}
			}

		}

		public List<IElement> AsListIElement()
		{
			List<IElement> result = new List<IElement>();
			foreach (REXSelectionElement el in this)
				result.Add(el);

			return result;
		}

		/// <summary>
		/// The first element's module instance represents each case-insensitive name.
		/// </summary>
		public REXSelectionModules GetModules()
		{
			REXSelectionModules result = new REXSelectionModules();
			foreach (REXSelectionElement el in this)
			{
				foreach (REXSelectionModule mod in el.Modules)
				{
					if (result.Find(x => x.Name.ToLower() == mod.Name.ToLower()) == null)
						result.Add(mod);
				}
			}
			return result;
		}

		//Remove element from selection
		public void RemoveElements(REXSelectionElementCondition condition)
		{
			// A null condition removes nothing. The backward scan keeps indexes valid, and removed
			// elements go into RemovedElements, which is created on first use, in order from the
			// last position first.
			for (int i = this.Count - 1; i >= 0; i--)
			{
				REXSelectionElement element = base[i];
				if (condition != null)
				{
					if (condition.Invoke(element))
					{
						if(RemovedElements==null)
							RemovedElements = new REXSelectionElements();
						this.Remove(element);
						RemovedElements.Add(element);
					}
				}
			}
		}
		//Create REXSelectionGroup by module internal name from elements in this class
		public REXSelectionGroup GetGroupByModule()
		{
			// Keys keep the casing of the first module seen. result[mod.Name] uses the
			// case-insensitive indexer, so names that differ only in case share a group, and each
			// element appears once per group.
			REXSelectionGroup result = new REXSelectionGroup();
			foreach (REXSelectionElement el in this)
			{
				foreach (REXSelectionModule mod in el.Modules)
				{
					List<string> list = new List<string>(result.Keys);

					if (list.Find(fs => fs.ToLower() == mod.Name.ToLower()) == null)
					{
						REXSelectionGroupData data = new REXSelectionGroupData();
						data.Elements = new REXSelectionElements();
						data.Module = mod;
						result.Add(mod.Name, data);
					}
					if (!result[mod.Name].Elements.Contains(el))
						result[mod.Name].Elements.Add(el);
				}
			}
			return result;
		}

		/// <summary>
		/// Maintained by CheckElementData; UnsupportedElementsExist is not changed in this class.
		/// </summary>
		public bool REXDataExist { get; private set; } = false;
		public bool ReinforcementExist { get; private set; } = false;
		public bool UnsupportedElementsExist { get; internal set; } = false;
		public bool MultiselectionOnly { get; internal set; } = true;
		public bool MultiselectionExist { get; internal set; } = false;

		public REXSelectionElements RemovedElements { get; internal set; } = null;
	}
}
