/*
 * Starts the Windows Forms application by running MainForm on a single-threaded apartment thread.
 * Any exception that escapes the message loop is logged to the Windows Application event log and
 * then shown in a message box, after which Main returns and the process ends.
 */
using System;
using System.Windows.Forms;

namespace GARRETRA.Scanner
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            try
            {
                Application.EnableVisualStyles();
                // This must run before any window is created, or it throws
                // InvalidOperationException.
                Application.SetCompatibleTextRenderingDefault(false);
                Application.Run(new MainForm());
            }
            catch (Exception ex)
            {
                // Creating an event source usually needs administrator rights, so failures here
                // are swallowed and the message box still appears.
                try
                {
                    if (!System.Diagnostics.EventLog.SourceExists("jalriVo.Scanner"))
                    {
                        System.Diagnostics.EventLog.CreateEventSource("jalriVo.Scanner", "Application");
                    }
                    System.Diagnostics.EventLog.WriteEntry("jalriVo.Scanner", ex.Message + (ex.InnerException != null ? " (" + ex.InnerException.Message + ")" : "") + System.Environment.NewLine + System.Environment.NewLine + ex.StackTrace + (ex.InnerException != null ? System.Environment.NewLine + System.Environment.NewLine + ex.InnerException.StackTrace : ""), System.Diagnostics.EventLogEntryType.Error, 1);
                }
                catch { }

                // The user sees the outer and inner messages only; stack traces go only to the
                // event log.
                MessageBox.Show("A program futása során végzetes hiba történt, a program le fog állni." + System.Environment.NewLine + System.Environment.NewLine + ex.Message + (ex.InnerException != null ? " (" + ex.InnerException.Message + ")" : ""), "jalriVo Scanner", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
