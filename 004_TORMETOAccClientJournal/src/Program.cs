/*
 * Starts the Windows Forms client by setting visual styles and text rendering, then handing a new
 * AccAppManager to LauncherHost.Run.
 */
using System;
using System.Windows.Forms;

using TORMETO.Acc.Client.Journal;
using TORMETO.BaseFramework.Menu;

namespace TORMETO.Acc.Client.Journal
{   
    /// <summary>
    /// MUメインエントリポイント
    /// </summary>
    static class Program
    {
        /// <summary>
        /// アプリケーションのメイン エントリ ポイントです。
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            // This must run before any window is created, because Windows Forms throws if it is
            // called afterwards.
            Application.SetCompatibleTextRenderingDefault(false);
            LauncherHost.Run(new AccAppManager());
        }
    }
}
