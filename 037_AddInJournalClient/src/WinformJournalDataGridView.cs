/*
 * Records mouse and editing activity on a DataGridView and replays it. The handlers record
 * header-cell mouse down and up, clicks on button cells, cell value edits and current-cell
 * changes. Each is recorded as a named call with header text, column and row indexes and mouse
 * details. Replay methods with the same names parse those strings, scroll the cell into view, and
 * compute a point inside the cell's display rectangle that hit-tests back to the same cell. They
 * then send mouse input through ControlMouse or, for value edits, put the cell into edit mode and
 * set its text. An index of -1 marks a header row or column.
 */
using System;
using System.Windows.Forms;
using System.Reflection;
using System.Drawing;

namespace AddInJournalClient
{
    class WinformJournalDataGridView : WinformJournalControl
    {
        public override void AddEventHandlers()
        {
            AddEventHandler("CellMouseDown", "OnCellMouseDown");
            AddEventHandler("CellMouseUp", "OnCellMouseUp");
            AddEventHandler("CellValueChanged", "OnCellValueChanged");
            AddEventHandler("CellMouseClick", "OnCellMouseClick");
            AddEventHandler("CurrentCellChanged", "OnCurrentCellChanged");
        }

        void OnCellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            try
            {
                if (!IsControlFocused())
                {
                    return;
                }

                DataGridView view = Get<DataGridView>();
                // The grid reports -1 for the header row and header column, so -1 in both means
                // the top-left corner cell; ordinary cells fall through all three branches and are
                // not recorded by this handler.
                if (e.ColumnIndex == -1 && e.RowIndex == -1)
                {
                    //top left header cell;
                    DataGridViewCell headerCell = view.TopLeftHeaderCell;
                    Record("TopLeftHeaderCellMouseDown", e.Button, e.Clicks);
                }
                else if(e.ColumnIndex == -1)
                {
                    //row header cell
                    Record("RowHeaderCellMouseDown", e.RowIndex, e.Button, e.Clicks);
                }
                else if(e.RowIndex == -1)
                {
                    // Header text goes into the journal for reading, but replay locates the column
                    // by index alone.
                    DataGridViewColumn column = Get<DataGridView>().Columns[e.ColumnIndex];
                    //column header cell
                    Record("ColumnHeaderCellMouseDown", column.HeaderText, e.ColumnIndex, e.Button, e.Clicks);
                }
            }
            catch (Exception ex)
            {
                JournalWriter.WriteComment(ex.ToString());
            }
        }

        void OnCellMouseUp(object sender, DataGridViewCellMouseEventArgs e)
        {
            try
            {
                if (!IsControlFocused())
                {
                    return;
                }
                DataGridView view = Get<DataGridView>();
                if (e.ColumnIndex == -1 && e.RowIndex == -1)
                {
                    //top left header cell;
                    DataGridViewCell headerCell = view.TopLeftHeaderCell;
                    // Mouse up records no click count, matching the replay methods, which take
                    // only the button.
                    Record("TopLeftHeaderCellMouseUp", e.Button);
                }
                else if(e.ColumnIndex == -1)
                {
                    //row header cell
                    Record("RowHeaderCellMouseUp", e.RowIndex, e.Button);
                }
                else if(e.RowIndex == -1)
                {
                    DataGridViewColumn column = Get<DataGridView>().Columns[e.ColumnIndex];
                    //column header cell
                    Record("ColumnHeaderCellMouseUp", column.HeaderText, e.ColumnIndex, e.Button);
                }
            }
            catch (Exception ex)
            {
                JournalWriter.WriteComment(ex.ToString());
            }
        }

        void OnCellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            try
            {
                if (!IsControlFocused())
                {
                    return;
                }

                // Header cells are skipped; only body cells are considered.
                if(e.RowIndex == -1 || e.ColumnIndex == -1)
                {
                    return;
                }
                DataGridViewColumn column = Get<DataGridView>().Columns[e.ColumnIndex];
                //button column? 
                if(typeof(DataGridViewButtonCell).IsAssignableFrom(column.CellType))
                { 
                    Record("ButtonCellMouseClick", column.HeaderText, e.ColumnIndex, e.RowIndex, e.Button);
                }
            }
            catch (Exception ex)
            {
                JournalWriter.WriteComment(ex.ToString());
            }
        }

        void OnCellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (!IsControlFocused())
                {
                    return;
                }

                if(e.RowIndex == -1 || e.ColumnIndex == -1)
                {
                    return;
                }
                DataGridView view = Get<DataGridView>();
                if(view.CurrentCell == null || view.CurrentRow == null)
                {
                    //edit column header cell, ignored.
                    return;
                }
                DataGridViewColumn column = view.Columns[e.ColumnIndex];
                DataGridViewCell cell = view[e.ColumnIndex, e.RowIndex];
                // Read-only or hidden cells are not recorded.
                if(cell == null || cell.ReadOnly || !cell.Visible)
                {
                    return;
                }
                var accObject = cell.AccessibilityObject;
                // The accessibility object gives the value as a string, which is what
                // ChangeCellValue later writes back.
                var value = accObject.Value;
                Record("ChangeCellValue", column.HeaderText, e.ColumnIndex, e.RowIndex, value);
            }
            catch (Exception ex)
            {
                JournalWriter.WriteComment(ex.ToString());
            }
        }

        private void OnCurrentCellChanged(object sender, EventArgs e)
        {
            try
            {
                if (!IsControlFocused())
                {
                    return;
                }

                DataGridView view = Get<DataGridView>();
                // With no current cell there is nothing to record.
                if (view.CurrentCell == null)
                {
                    return;
                }
                DataGridViewCell cell = view.CurrentCell;
                DataGridViewColumn column = cell.OwningColumn;
                Record("SelectCell", column.HeaderText, cell.ColumnIndex, cell.RowIndex);
            }
            catch (Exception ex)
            {
                JournalWriter.WriteComment(ex.ToString());
            }
        }

        private Point ComputeCellCenterLocal(DataGridViewCell cell)
        {
            DataGridView view = Get<DataGridView>();
            // Example: a rectangle with Left 10, Right 110, Top 20 and Bottom 42 gives center (60,
            // 31).
            Rectangle rc = view.GetCellDisplayRectangle(cell.ColumnIndex, cell.RowIndex, false);
            int x = (rc.Left + rc.Right)/2;
            int y = (rc.Top + rc.Bottom)/2;
            DataGridView.HitTestInfo info = view.HitTest(x, y);
            // If the center does not hit-test to the same column and row, a fatal error is
            // written, but the point is still returned.
            if (info.ColumnIndex != cell.ColumnIndex ||
               info.RowIndex != cell.RowIndex)
            {
                JournalWriter.WriteFatalError("Fail to compute DataGridView Cell Center.");
            }
            return new Point(x,y);
        }

        private Point ComputeCellMouseBestLocal(DataGridViewCell cell)
        {
            DataGridView view = Get<DataGridView>();
            Rectangle rc = view.GetCellDisplayRectangle(cell.ColumnIndex, cell.RowIndex, false);
            // Aims a quarter of the width in from the left instead of the center: a cell 100 wide
            // at Left 10 gives x 35, and Top 20 with Height 22 gives y 31.
            int x = rc.Left + rc.Width/4;
            int y = rc.Top +rc.Height/2;
            DataGridView.HitTestInfo info = view.HitTest(x, y);
            if (info.ColumnIndex != cell.ColumnIndex ||
               info.RowIndex != cell.RowIndex)
            {
                JournalWriter.WriteFatalError("Fail to compute DataGridView Cell Center.");
            }
            return new Point(x, y);
        }

        private void CellMouseDownLocal(DataGridViewCell cell, string button, string clicks)
        {
            DataGridView view = Get<DataGridView>();

            // The button arrives as the enum member name, such as Left, and clicks as a number;
            // only a count of exactly 1 passes singleClick as true.
            MouseButtons mouseButtonEnum = (MouseButtons)System.Enum.Parse(typeof(MouseButtons), button);
            int mouseClicks = Int32.Parse(clicks);
            bool singleClick = mouseClicks == 1;

            // The display rectangle depends on where the cell is shown, so the cell is scrolled
            // into view before the point is computed.
            CellScrollIntoViewLocal(cell);
            Point pt = ComputeCellCenterLocal(cell);
            //NOTE: do not use 'mouse_event' for playback mouse event, because the coordinates cross different windows are not accurate under all Windows OS.
            ControlMouse.MouseDown(view, mouseButtonEnum, singleClick, pt.X, pt.Y);
        }

        private void CellMouseUpLocal(DataGridViewCell cell, string button)
        {
            DataGridView view = Get<DataGridView>();
            MouseButtons mouseButtonEnum = (MouseButtons)System.Enum.Parse(typeof(MouseButtons), button);

            CellScrollIntoViewLocal(cell);
            Point pt = ComputeCellCenterLocal(cell);
            //NOTE: do not use 'mouse_event' for playback mouse event, because the coordinates cross different windows are not accurate under all Windows OS.
            ControlMouse.MouseUp(view, mouseButtonEnum, pt.X, pt.Y);
        }

        private void CellScrollIntoViewLocal(DataGridViewCell cell)
        {
            DataGridView view = Get<DataGridView>();
            // Header cells carry -1 indexes, which are clamped to 0 so the scroll target is the
            // first column or row.
            int column = cell.ColumnIndex == -1 ? 0: cell.ColumnIndex;
            int row = cell.RowIndex == -1 ? 0: cell.RowIndex;
            // ScrollIntoView is called by name through ReflectionUtil with the column, the row and
            // false.
            ReflectionUtil.Invoke<DataGridView>(view, "ScrollIntoView", column, row, false);
        }

        void TopLeftHeaderCellMouseDown(string button, string clicks)
        {
            DataGridView view = Get<DataGridView>();
            DataGridViewCell cell = view.TopLeftHeaderCell;
            CellMouseDownLocal(cell, button, clicks);
        }

        void RowHeaderCellMouseDown(string rowIndex, string button, string clicks)
        {
            DataGridView view = Get<DataGridView>();
            Int32 row = Convert.ToInt32(rowIndex);
            // The row index selects that row's header cell; button and clicks are passed on as
            // strings.
            DataGridViewCell cell = view.Rows[row].HeaderCell;
            CellMouseDownLocal(cell, button, clicks);
        }

        void ColumnHeaderCellMouseDown(string columnText, string columnIndex, string button, string clicks)
        {
            DataGridView view = Get<DataGridView>();
            Int32 column = Convert.ToInt32(columnIndex);
            // columnText plays no part in the lookup; the column index alone selects the header
            // cell.
            DataGridViewCell cell = view.Columns[column].HeaderCell;
            CellMouseDownLocal(cell, button, clicks);
        }

        void TopLeftHeaderCellMouseUp(string button)
        {
            DataGridView view = Get<DataGridView>();
            DataGridViewCell cell = view.TopLeftHeaderCell;
            CellMouseUpLocal(cell, button);
        }

        void RowHeaderCellMouseUp(string rowIndex, string button)
        {
            DataGridView view = Get<DataGridView>();
            Int32 row = Convert.ToInt32(rowIndex);
            DataGridViewCell cell = view.Rows[row].HeaderCell;
            CellMouseUpLocal(cell, button);
        }

        void ColumnHeaderCellMouseUp(string columnText, string columnIndex, string button)
        {
            DataGridView view = Get<DataGridView>();
            Int32 column = Convert.ToInt32(columnIndex);
            DataGridViewCell cell = view.Columns[column].HeaderCell;
            CellMouseUpLocal(cell, button);
        }

        void CellMouseDown(string columnText, string columnIndex, string rowIndex, string button, string clicks)
        {
            DataGridView view = Get<DataGridView>();
            Int32 row = Convert.ToInt32(rowIndex);
            Int32 column = Convert.ToInt32(columnIndex);
            // The grid indexer takes column first, then row.
            DataGridViewCell cell = view[column, row];
            CellMouseDownLocal(cell, button, clicks);
        }

        void CellMouseUp(string columnText, string columnIndex, string rowIndex, string button)
        {
            DataGridView view = Get<DataGridView>();
            Int32 row = Convert.ToInt32(rowIndex);
            Int32 column = Convert.ToInt32(columnIndex);
            DataGridViewCell cell = view[column, row];
            CellMouseUpLocal(cell, button);
        }

        void ButtonCellMouseClick(string columnText, string columnIndex, string rowIndex, string button)
        {
            DataGridView view = Get<DataGridView>();
            Int32 row = Convert.ToInt32(rowIndex);
            Int32 column = Convert.ToInt32(columnIndex);
            DataGridViewCell cell = view[column, row];
            MouseButtons mouseButtonEnum = (MouseButtons)System.Enum.Parse(typeof(MouseButtons), button);

            CellScrollIntoViewLocal(cell);
            Point pt = ComputeCellCenterLocal(cell);
            // A button cell is clicked at its center with the recorded button.
            ControlMouse.MouseClick(view, mouseButtonEnum, pt.X, pt.Y);
        }

        void SelectCell(string columnText, string columnIndex, string rowIndex)
        {
            DataGridView view = Get<DataGridView>();
            Int32 row = Convert.ToInt32(rowIndex);
            Int32 column = Convert.ToInt32(columnIndex);
            DataGridViewCell cell = view[column, row];
            CellScrollIntoViewLocal(cell);
            // A cell selection is replayed as a left click at the quarter-width point rather than
            // the center.
            Point pt = ComputeCellMouseBestLocal(cell);
            ControlMouse.MouseClick(view, MouseButtons.Left, pt.X, pt.Y);
        }

        void ChangeCellValue(string columnText, string columnIndex, string rowIndex, string value)
        {
            DataGridView view = Get<DataGridView>();
            Int32 row = Convert.ToInt32(rowIndex);
            Int32 column = Convert.ToInt32(columnIndex);
            DataGridViewCell cell = view[column, row];
            // Making the cell current and calling BeginEdit(true) creates the editing control
            // whose text is replaced below.
            view.CurrentCell = cell;
            cell.Selected = true;
            view.BeginEdit(true);
            // Combo box and text box editors take the text directly; other editors get the value
            // through accessibility, and the cell is marked dirty so EndEdit commits it.
            var cb = view.EditingControl as ComboBox;
            if (cb != null)
            {
                cb.Text = value;
            }
            else if (view.EditingControl is TextBox)
            {
                var tb = view.EditingControl as TextBox;
                if (tb != null)
                {
                    tb.Text = value;
                }
            }
            else
            {
                var accObject = cell.AccessibilityObject;
                accObject.Value = value;
                view.NotifyCurrentCellDirty(true);
            }
            // EndEdit commits the value, and InvalidateCell repaints the cell.
            view.EndEdit();
            view.InvalidateCell(cell);
        }
    }
}
