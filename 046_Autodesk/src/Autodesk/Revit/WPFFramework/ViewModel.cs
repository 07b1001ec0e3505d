using System;
using System.Windows;

namespace Autodesk.Revit.WPFFramework {
	/// <summary>
	/// Defines the base class for model object.
	/// </summary>
	public abstract class ViewModel : DependencyObject, IViewModel {
		/// <summary>
		/// The value representing if the model is dirty.
		/// </summary>
		public static readonly DependencyProperty IsDirtyProperty = DependencyProperty.Register("IsDirty", typeof(bool), typeof(ViewModel));

		/// <summary>
		/// Gets a value indicating whether this <see cref="T:Autodesk.Revit.WPFFramework.ViewModel"/> is dirty.
		/// </summary>
		/// <value>
		///   <c>true</c> if dirty; otherwise, <c>false</c>.
		/// </value>
		public bool IsDirty {
			// Stored as a dependency property so WPF bindings can observe the flag.
			get {
				return (bool)GetValue(IsDirtyProperty);
			}
			protected set {
				// The old value is read before setting so IsDirtyChanged fires only on a real
				// change, never when the same value is set again.
				var oldValue = IsDirty;
				SetValue(IsDirtyProperty, value);
				if ((oldValue != value) && (IsDirtyChanged != null)) {
					// Raised with null event arguments, so handlers must not rely on e.
					IsDirtyChanged(this, null);
				}
			}
		}

		/// <summary>
		/// Event for when is dirty is changed.
		/// </summary>
		public event EventHandler IsDirtyChanged;
	}

	/// <summary>
	/// Defines the interface for model objects.
	/// </summary>
	public interface IViewModel {
		/// <summary>
		/// Gets a value indicating whether this instance is dirty.
		/// </summary>
		/// <value>
		///   <c>true</c> if this instance is dirty; otherwise, <c>false</c>.
		/// </value>
		bool IsDirty { get; }
	}
}
