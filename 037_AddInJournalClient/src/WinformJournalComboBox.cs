/*
 * Records user changes to a combo box as journal calls and replays them. The handlers write
 * SelectItem entries with the selected index and text, or UpdateText entries with the typed text.
 * Methods with those same names take the recorded strings and apply them back to the box.
 */
using System;
using System.Windows.Forms;

namespace AddInJournalClient
{
    class WinformJournalComboBox: WinformJournalControl
    {
        public override void AddEventHandlers()
        {
            AddEventHandler("SelectedIndexChanged", "OnSelectedIndexChanged");
            AddEventHandler("TextUpdate", "OnTextUpdate");
        }

        void OnSelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Changes that happen while neither the box nor any of its children has focus are
                // not recorded.
                if (IsControlFocused())
                {
                    ComboBox box = Get<ComboBox>();
                    Record("SelectItem", box.SelectedIndex, box.Text);
                }
            }
            catch (Exception ex)
            {
                JournalWriter.WriteComment(ex.ToString());
            }
        }

        void SelectItem(string index, string text)
        {
            // Arguments arrive as strings; a negative index means no selection, so only the
            // recorded text is put back.
            int selectiveIndex = Convert.ToInt32(index);
            ComboBox box = Get<ComboBox>();
            if (selectiveIndex < 0)
            {
                box.SelectedIndex = -1;
                box.Text = text;
                return;
            }
            var itemText = box.GetItemText(box.Items[selectiveIndex]);
            // The recorded text must equal the display text at that index, so a list whose items
            // have changed is reported as a fatal error and the selection is left unchanged.
            if (itemText.Equals(text))
            {
                box.SelectedIndex = selectiveIndex;
            }
            else
            {
                JournalWriter.WriteFatalError("Text of Selection not match [{0}] != [{1}]", itemText, text);
            }
        }

        void OnTextUpdate(object sender, EventArgs e)
        {
            try
            {
                if (IsControlFocused())
                {
                    Record("UpdateText", ((ComboBox)sender).Text);
                }
            }
            catch (Exception ex)
            {
                JournalWriter.WriteComment(ex.ToString());
            }
        }

        void UpdateText(string text)
        {
            ComboBox box = Get<ComboBox>();
            box.Text = text;
        }
    }
}
