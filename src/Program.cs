/*
 * Entry point: an optional first argument can switch on playback in Class1, then visual styles are
 * set and Form2 runs until it is closed.
 */
using System;
using System.Windows.Forms;

namespace WindowsFormsApplication1
{
    static class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            // "show" opens the form straight into playback.
            if (args.Length > 0 && args[0] == "show")
                Class1.pblnDioramaExec = true;
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new Form2());
        }
    }
}
