/*
 * Base for the visual feedback helpers that ListBoxDragDropManager drives during a drag: Start
 * when the drag begins, Update on each DragOver, and Clear after the drag ends.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

namespace Autodesk.Revit.Addin.ViewSheetSetUI
{
    public abstract class IAdornerManager
    {
        protected Adorner _adorner;

        public abstract void Start(ListBox listBox, System.Windows.Input.MouseEventArgs e);

        public abstract void Update(ListBox listBox, DragEventArgs e);

        /// <summary>
        /// Removes the single adorner a subclass stored in _adorner from its layer. Subclasses call
        /// this before adding the next one.
        /// </summary>
        public virtual void Clear()
        {
            if(_adorner != null)
            {
                var layer = AdornerLayer.GetAdornerLayer(_adorner.AdornedElement);
                layer?.Remove(_adorner);
                _adorner = null;
            }
        }
    }
}
