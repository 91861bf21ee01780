/*
 * Writes timestamped, level-tagged messages, with any exception's full text, to the Trace
 * listeners, and optionally shows the message plus only the exception's message in a message box.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;

namespace Lanrinix.InfoPower.TechnologicalConnection
{
    public enum LogLevel { Debug, Warning, Error }

    public class Logger
    {
        public void Log(string message, LogLevel level, bool showUser = false, Exception ex = null)
        {
            Trace.WriteLine(DateTime.Now.ToString("s") + " " + level + ": " + message + (ex == null ? "" : Environment.NewLine + ex));
            if (showUser)
                MessageBox.Show(ex == null ? message : message + Environment.NewLine + ex.Message);
        }
    }
}
