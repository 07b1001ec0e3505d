/*
 * Records the text of a WPF data grid cell when the cell loses selection, and writes that text
 * back on replay. SetCellValue first tries a bound TextBlock and pushes it to its source.
 * Otherwise it makes the cell current and selected, begins an edit, fills a TextBox if one is
 * present, pushes the cell's binding group and commits, cancelling if the commit fails.
 * GetAncestor finds the owning grid.
 */
using System;
using System.Reflection;
using AddInJournalEngine;
using System.Windows.Controls;
using System.Windows;
using System.Windows.Data;
using System.Windows.Media;

namespace AddInJournalClient
{
    [JournalControl(typeof(DataGridCell))]
    public class WPFJournalDataGridCell : WPFJournalControl
    {
        public override void AddEventHandlers()
        {
            AddEventHandler(DataGridCell.UnselectedEvent, "OnUnselected");
        }

        public void OnUnselected(object sender, RoutedEventArgs e)
        {
            try
            {
                DataGridCell dataGridCell = Get<DataGridCell>();
                // GetPlainText is a non-public DataGridCell method, so it is reached through
                // reflection to read the cell's displayed text.
                object plainText =
                    typeof(DataGridCell).GetMethod("GetPlainText", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(
                        dataGridCell, null);
                // Null or empty text is recorded as "0", so replay writes 0 into such a cell.
                if (string.IsNullOrEmpty((string)plainText))
                {
                    plainText = Convert.ToString(0);
                }

                Record("SetCellValue", new string[] { (string)plainText });
            }
            catch (Exception ex)
            {
                JournalWriter.WriteComment(ex.ToString());
            }
        }

        public void SetCellValue(params string[] items)
        {
            if (items.Length == 0)
                return;

            var tocell = Get<DataGridCell>();

            var tb = tocell.Content as TextBlock;
            if (tb != null)
                tb.Text = Convert.ToString(items[0]);
            // When the TextBlock's Text is bound, updating the source is enough and the edit path
            // below is skipped. An unbound TextBlock still falls through to the edit.
            var exp = tb != null ? tb.GetBindingExpression(TextBlock.TextProperty) : null;
            if (exp != null)
            {
                exp.UpdateSource();
                return;
            }

            var dataGrid = GetAncestor<DataGrid>(tocell);

            // The cell is made current and selected before BeginEdit, because DataGrid.BeginEdit
            // works on the current cell.
            dataGrid.CurrentCell = new DataGridCellInfo(tocell);
            if (!dataGrid.SelectedCells.Contains(dataGrid.CurrentCell))
            {
                dataGrid.SelectedCells.Add(dataGrid.CurrentCell);
            }

            if (dataGrid.BeginEdit())
            {
                var tbx = tocell.Content as TextBox;
                if (tbx != null)
                    tbx.Text = Convert.ToString(items[0]);

                var bg = tocell.BindingGroup;
                if (bg != null)
                {
                    foreach (var bindingExpression in bg.BindingExpressions)
                    {
                        // Forces update binding source.
                        bindingExpression.UpdateSource();
                    }
                }

                // A commit that is rejected, for example by validation, is cancelled so the grid
                // does not stay in edit mode.
                if (!dataGrid.CommitEdit())
                {
                    dataGrid.CancelEdit();
                }
            }
        }

        private static TAncestor GetAncestor<TAncestor>(DependencyObject subElement)
            where TAncestor : DependencyObject
        {
            // Checks the element itself first, then walks up the visual tree, falling back to the
            // logical Parent when there is no visual parent. Returns null when no ancestor of the
            // type exists.
            var parent = subElement;

            while (parent != null)
            {
                var ancestor = parent as TAncestor;
                if (ancestor != null)
                {
                    return ancestor;
                }

                if (parent == null)
                    return null;
                var visualParent = VisualTreeHelper.GetParent(parent);
                if (visualParent == null)
                {
                    var element = parent as FrameworkElement;
                    if (element != null)
                    {
                        visualParent = element.Parent;
                    }
                }
                parent = visualParent;
            }

            return null;
        }
    }
}
