using System;

namespace WindowsFormsApp1
{
    /// <summary>
    /// Starts the Windows Forms app with a single Form1 window.
    /// </summary>
    static class Program
    {
        /// <summary>
        /// アプリケーションのメイン エントリ ポイントです。
        /// </summary>
        [STAThread]
        static void Main()
        {
            System.Windows.Forms.Application.EnableVisualStyles();
            System.Windows.Forms.Application.SetCompatibleTextRenderingDefault(false);
            // Manual start position makes the form honor Top and Left of 0, and the minimum size
            // keeps it at 700x500 or larger.
            System.Windows.Forms.Application.Run(new Form1(){ Top = 0, Left = 0, StartPosition = System.Windows.Forms.FormStartPosition.Manual, MinimumSize = new System.Drawing.Size(700,500)});
        }
    }
}
