/*
 * Starts the main window only when no other instance holds the named mutex, and keeps that mutex
 * held until the window closes.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using ZALNODOR.src.views;

namespace ZALNODOR
{
    static class Program
    {
        /// <summary>
        /// アプリケーションのメイン エントリ ポイントです。
        /// </summary>
        [STAThread]
        static void Main()
        {
            Mutex objMutex = new Mutex(false, "ZALNODOR");
            // WaitOne with a zero timeout tests ownership without blocking; false means another
            // process already owns the mutex.
            if (objMutex.WaitOne(0, false) == false)
            {
                MessageBox.Show("このアプリケーションは複数起動できません。");
                return;
            }

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new MainWindow());
            // Keeps the mutex reachable until Run returns, so collection cannot release it while
            // the window is open.
            GC.KeepAlive(objMutex);
        }
    }
}
