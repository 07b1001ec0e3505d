/*
 * Records a NumericUpDown's value as a SetValue entry when it changes while the control is
 * focused. On replay the recorded text is parsed back into Value.
 */
using System;
using System.Windows.Forms;

namespace AddInJournalClient
{
    internal class WinformJournalNumericUpDown : WinformJournalControl
    {
        public override void AddEventHandlers()
        {
            // hook up 
            AddEventHandler("ValueChanged", "OnValueChanged");
        }

        private void OnValueChanged(object sender, EventArgs e)
        {
            try
            {
                if (IsControlFocused())
                {
                    decimal value = Get<NumericUpDown>().Value;
                    Record("SetValue", value);
                }
            }
            catch (Exception ex)
            {
                JournalWriter.WriteComment(ex.ToString());
            }
        }


        /// <summary>
        /// decimal.Parse uses the current culture. Setting Value throws ArgumentOutOfRangeException
        /// for a number outside Minimum..Maximum.
        /// </summary>
        public void SetValue(string value)
        {
            decimal targetValue = decimal.Parse(value);
            Get<NumericUpDown>().Value = targetValue;
        }

    }
}
