/*
 * Records mouse down, up, move and wheel input and size changes on a PictureBox as journal
 * entries. Each entry is replayed by a private method with the same name that takes the recorded
 * values back as strings. Mouse down and up are replayed through ControlMouse. Move and wheel are
 * replayed by invoking the PictureBox's protected OnMouseMove and OnMouseWheel by reflection. Each
 * recording handler writes any exception to the journal as a comment instead of letting it leave
 * the event.
 */
using System;
using System.Windows.Forms;
using System.Drawing;


namespace AddInJournalClient
{
    internal class WinformJournalPictureBox : WinformJournalControl
    {
        public override void AddEventHandlers()
        {
            // hook up MouseDown, MouseUp and SizeChanged handler
            // we do not need to handle MouseClick because this event wraps the MouseDown
            // and MouseUp event.
            AddEventHandler("MouseDown", "OnMouseDown");
            // The Click event is routed to OnMouseUp, which casts its EventArgs to MouseEventArgs
            // to read the button and position.
            AddEventHandler("Click", "OnMouseUp");
            AddEventHandler("MouseMove", "OnMouseMove");
            AddEventHandler("MouseWheel", "OnMouseWheel");
            AddEventHandler("SizeChanged", "OnSizeChanged");
        }

        private void OnMouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            try
            {
                // Records button, click count and client coordinates, in the same order that
                // MouseDown takes them back.
                Record("MouseDown", e.Button, e.Clicks, e.X, e.Y);
            }
            catch (Exception ex)
            {
                JournalWriter.WriteComment(ex.ToString());
            }
        }


        private void OnMouseUp(object sender, EventArgs e1)
        {
            try
            {
                MouseEventArgs e = (MouseEventArgs)e1;
                Record("MouseUp", e.Button, e.X, e.Y);
            }
            catch (Exception ex)
            {
                JournalWriter.WriteComment(ex.ToString());
            }
        }

        private void OnMouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            try
            {
                Record("MouseMove", e.Button, e.X, e.Y);
            }
            catch (Exception ex)
            {
                JournalWriter.WriteComment(ex.ToString());
            }
        }

        private void OnMouseWheel(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            try
            {
                // The recorded order is x, y, delta, which matches MouseWheel's parameters; no
                // button is recorded.
                Record("MouseWheel", e.X, e.Y, e.Delta);
            }
            catch (Exception ex)
            {
                JournalWriter.WriteComment(ex.ToString());
            }
        }


        private void OnSizeChanged(object sender, System.EventArgs e)
        {
            try
            {
                Size s = Get<PictureBox>().Size;
                Record("Size", s.Width, s.Height);
            }
            catch (Exception ex)
            {
                JournalWriter.WriteComment(ex.ToString());
            }
        }

        private void MouseDown(
            string mouseButton, 
            string clicks, 
            string x, 
            string y)
        {
            // Enum.Parse turns a recorded button name such as "Left" back into MouseButtons and
            // throws ArgumentException for an unknown name.
            MouseButtons mouseButtons = (MouseButtons)Enum.Parse(typeof(MouseButtons), mouseButton);
            bool isDoubleClick = (int.Parse(clicks) == 1);
            int mouseX = int.Parse(x);
            int mouseY = int.Parse(y);

            ControlMouse.MouseDown(Get<PictureBox>(), mouseButtons, isDoubleClick, mouseX, mouseY);
        }

        private void MouseUp(
            string mouseButton,
            string x,
            string y)
        {
            MouseButtons mouseButtons = (MouseButtons)Enum.Parse(typeof(MouseButtons), mouseButton);
            int mouseX = int.Parse(x);
            int mouseY = int.Parse(y);
            ControlMouse.MouseUp(Get<PictureBox>(), mouseButtons, mouseX, mouseY);
        }

        private void MouseMove(
            string mouseButton,
            string x,
            string y)
        {
            MouseButtons mouseButtons = (MouseButtons)Enum.Parse(typeof(MouseButtons), mouseButton);

            int mouseX = int.Parse(x);
            int mouseY = int.Parse(y);
            // Clicks and delta are zero because a move carries neither. Handlers attached to
            // MouseMove run without the real cursor moving.
            MouseEventArgs e = new MouseEventArgs(
                mouseButtons, 0, mouseX, mouseY, 0);
            ReflectionUtil.Invoke(Get<PictureBox>(), "OnMouseMove", e);
        }

        private void MouseWheel(
            string x,
            string y,
            string delta)
        {
            int mouseX = int.Parse(x);
            int mouseY = int.Parse(y);
            int iDelta = int.Parse(delta);

            // The wheel is replayed with HandledMouseEventArgs, MouseButtons.None and a click
            // count of zero.
            HandledMouseEventArgs e = new HandledMouseEventArgs(
                MouseButtons.None, 0, mouseX, mouseY, iDelta);

            ReflectionUtil.Invoke(Get<PictureBox>(), "OnMouseWheel", e);
        }

        private void Size(string width, string hight)
        {
            int nWidth = int.Parse(width);
            int nHight = int.Parse(hight);
            // Setting Size raises SizeChanged when the size differs, so OnSizeChanged runs again
            // during replay.
            Size s = new Size(nWidth, nHight);
            Get<PictureBox>().Size = s;
        }

    }
}
