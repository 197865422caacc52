/*
 * Drives Windows Forms controls through reflection and small helpers. It fires a control's Click
 * as if it had been clicked, strips all of its Click handlers, flashes a combo box red, and shows
 * an exception in an error box captioned with the program name.
 */
using System;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

namespace dNet
{
    class FormUtils
    {
        static public void ClickButton(Form form, Control button)
        {
            object[] args = new object[2];

            // InvokeOnClick is a non-public Control method; reflection finds it, and it is called
            // with the button and empty event args so that the button's Click handlers run.
            MethodInfo method = button.GetType().GetMethod("InvokeOnClick", BindingFlags.NonPublic | BindingFlags.Instance);

            args[0] = button;
            args[1] = new EventArgs();

            method.Invoke(form, args);
        }

        static public void ClickButton(Control button)
        {
            object[] args = new object[2];

            MethodInfo method = button.GetType().GetMethod("InvokeOnClick", BindingFlags.NonPublic | BindingFlags.Instance);

            args[0] = button;
            args[1] = new EventArgs();

            // Here the button raises its own click instead of the form doing it.
            method.Invoke(button, args);
        }

        static public void RemoveClickEvents(Control button)
        {
            // Click handlers are stored in the control's non-public Events list under the static
            // EventClick key; removing the delegate found under that key drops every handler at
            // once.
            FieldInfo f1 = typeof(Control).GetField("EventClick", BindingFlags.Static | BindingFlags.NonPublic);

            System.ComponentModel.EventHandlerList eventHandlerList = (System.ComponentModel.EventHandlerList)button.GetType().GetProperty("Events", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(button, null);
            object obj = f1.GetValue(button);

            eventHandlerList.RemoveHandler(obj, eventHandlerList[obj]);
        }

        static public void BlinkComboBox(ComboBox cmbx)
        {
            Color oldColor = cmbx.BackColor, color = Color.Red;
            FlatStyle oldStyle;

            cmbx.BackColor = color;

            oldStyle = cmbx.FlatStyle;

            if (cmbx.DropDownStyle == ComboBoxStyle.DropDownList)
                cmbx.FlatStyle = FlatStyle.Flat;

            // Refresh repaints immediately, so the red shows during the 200 ms sleep, which blocks
            // the calling thread.
            cmbx.Refresh();

            System.Threading.Thread.Sleep(200);

            cmbx.BackColor = oldColor;

            if (cmbx.DropDownStyle == ComboBoxStyle.DropDownList)
                cmbx.FlatStyle = oldStyle;

            cmbx.Refresh();
        }

        static public void ShowExceptionMsg(Exception ex)
        {
            string fname = Path.GetFileNameWithoutExtension(Application.ExecutablePath);

            // Only the first inner exception's message is added, on a second line.
            if (ex.InnerException == null)
                MessageBox.Show(ex.Message, fname, MessageBoxButtons.OK, MessageBoxIcon.Error);
            else
                MessageBox.Show(String.Format("{0}\n{1}", ex.Message, ex.InnerException.Message), fname, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }
}
