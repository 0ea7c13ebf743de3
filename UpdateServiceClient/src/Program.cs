using System;
using System.Windows.Forms;

namespace UpdateService.Client
{
    static class Program
    {
        /// <summary>
        /// A frissítési varázsló belépési pontja; a paramétereit az UpdateForm olvassa be.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new UpdateForm());
        }
    }
}
