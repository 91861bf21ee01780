/*
 * Helpers that let the tests drive Windows Forms screens: they find a named control anywhere under
 * a parent, click buttons and let queued window messages run, run a step whose call to the
 * system's document opener may fail, and read a message box's text.
 */
using System;
using System.ComponentModel;
using System.Reflection;
using System.Windows.Forms;

namespace TechnologicalConnection.Tests
{
    internal static class Ui
    {
        public static TControl Get<TControl>(Control parent, string name) where TControl : Control
        {
            // Searches nested child controls too; if no control has the name, indexing the empty
            // result throws, and a control of another type fails the cast.
            return (TControl)parent.Controls.Find(name, true)[0];
        }

        public static void Click(Control parent, string name)
        {
            Get<Button>(parent, name).PerformClick();
            // Lets the window messages raised by the click be handled before the test goes on to
            // check the result.
            Application.DoEvents();
        }

        // Runs a step that hands a document to the system's opener, which this machine does not have.
        public static void Opening(Action open)
        {
            try
            {
                open();
            }
            catch (TargetInvocationException e) when (e.InnerException is Win32Exception)
            {
            }
        }

        public static string MessageText(Form messageBox)
        {
            // Reads the private field msgbox_text by reflection; if the form type lacks that
            // field, GetField returns null and GetValue throws.
            return (string)messageBox.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(messageBox);
        }
    }
}
