/*
 * Provides an attached string property that, once an element loads, becomes part of its UI
 * Automation id. Setting the property hooks the element's Loaded event. On load, the handler walks
 * upward through GetAutomationParent until it finds a UIElement with a non-empty AutomationId. It
 * prefixes that id and an underscore, replaces commas with spaces, and writes the result as the
 * element's own AutomationId.
 */
using System.Windows;
using System.Windows.Automation;
using System.Windows.Controls;
using System.Windows.Media;

namespace Autodesk.Revit.WPFFramework.Journaling {
	/// <summary>
	/// Provides static methods to set and obtain journaling ids for WPF controls.
	/// </summary>
	public sealed class JournalingHelper {
		/// <summary>
		/// The DependencyProperty corresponding to journaling id.
		/// </summary>
		public static readonly DependencyProperty JournalingIdProperty =
			DependencyProperty.RegisterAttached("JournalingId", typeof(string), typeof(JournalingHelper),
				new FrameworkPropertyMetadata(string.Empty, (o, e) => {
					var frameworkElement = o as FrameworkElement;
					if (frameworkElement != null) {
						// The callback runs on every change of the property, so each change adds
						// another Loaded handler to the element.
						frameworkElement.Loaded += delegate (object o2, RoutedEventArgs e2) {
							string journalingId = GetJournalingId(o2 as UIElement);
							var parent = GetAutomationParent((o2 as UIElement));
							while (parent != null) {
								var ui = parent as UIElement;
								if (ui != null) {
									var parentId = AutomationProperties.GetAutomationId(ui);
									if (!string.IsNullOrEmpty(parentId)) {
										// Only the nearest ancestor with an id is used; for
										// example, ancestor id "Dialog" and journaling id "Ok"
										// give "Dialog_Ok". If no ancestor has an id, the
										// journaling id is used unprefixed.
										journalingId = parentId + "_" + journalingId;
										break;
									}
									else {
										parent = GetAutomationParent(parent);
									}
								}
								else {
									parent = GetAutomationParent(parent);
								}
							}
							journalingId = journalingId.Replace(',', ' ');
							AutomationProperties.SetAutomationId(o2 as UIElement, journalingId);
						};
					}
				}));

		/// <summary>
		/// Tries the logical parent first, then the templated parent, then the visual parent, and
		/// for an ItemsControl the control owning it as an item container. Returns null for
		/// anything that is not a FrameworkElement or that has no parent.
		/// </summary>
		private static DependencyObject GetAutomationParent(DependencyObject element) {
			var fe = element as FrameworkElement;
			if (fe != null) {
				if (fe.Parent != null)
					element = fe.Parent;
				else if (fe.TemplatedParent != null)
					element = fe.TemplatedParent;
				else if (VisualTreeHelper.GetParent(element) != null)
					element = VisualTreeHelper.GetParent(element);
				else if (fe is ItemsControl)
					element = ItemsControl.ItemsControlFromItemContainer(fe);
				else
					element = null;
				return element;
			}

			return null;
		}

		/// <summary>
		/// Sets the journaling ID.
		/// </summary>
		/// <param name="element">The UI element.</param>
		/// <param name="value">The journaling value.</param>
		public static void SetJournalingId(UIElement element, string value) {
			element.SetValue(JournalingIdProperty, value);
		}

		/// <summary>
		/// Gets the journaling ID.
		/// </summary>
		/// <param name="element">The UI element.</param>
		/// <returns>The journaling ID.</returns>
		public static string GetJournalingId(UIElement element) {
			// An element on which the property was never set yields the registered default, the
			// empty string.
			var value = element.GetValue(JournalingIdProperty);
			return value == null ? string.Empty : value.ToString();
		}
	}
}
