using System;
using System.Windows.Forms;

namespace DecisionTableCreator
{
    /// <summary>
    /// The start of the program: runs the main window.
    /// </summary>
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.Run(MainForm.Instance);
        }
    }
}
