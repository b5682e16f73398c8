/*
 * Starts one background STA thread that runs a Windows Forms message loop, and hands work to it
 * through a hidden control. Start blocks until the control has a handle, so BeginInvoke has a
 * target. Run posts the work, waits up to the timeout, and rethrows any exception from the work on
 * the calling thread, keeping its original stack trace.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;

namespace ZALNODOR.Tests
{
    /// <summary>
    /// 全GUIテストが共有する1本のUIスレッド。MonoのWinFormsはテストごとに別のUIスレッドを立てると、
    /// 後のスレッドのダイアログが動かなくなるので、フォームは全てこのスレッドで作って表示する
    /// </summary>
    static class UiThread
    {
        /// <summary>
        /// The static initializer runs Start once, the first time UiThread is used.
        /// </summary>
        static readonly Control marshal = Start();

        static Control Start()
        {
            Control control = null;
            var ready = new ManualResetEventSlim();
            var thread = new Thread(() =>
            {
                control = new Control();
                // Reading Handle creates the window handle on this thread; BeginInvoke on a
                // control without a handle throws.
                _ = control.Handle;
                ready.Set();
                // Pumps messages with no form until the process ends; IsBackground keeps this
                // thread from holding the test process open.
                Application.Run();
            }) { IsBackground = true };
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            ready.Wait();
            return control;
        }

        /// <summary>
        /// work をUIスレッドで実行し、終わるのを待つ (work の中でダイアログを ShowDialog してよい)
        /// </summary>
        public static void Run(Action work, int timeout = 30000)
        {
            var done = new ManualResetEventSlim();
            Exception error = null;
            marshal.BeginInvoke((MethodInvoker)(() =>
            {
                try { work(); }
                catch (Exception e) { error = e; }
                finally { done.Set(); }
            }));
            // On timeout the assertion fails, but the work keeps running on the UI thread.
            Xunit.Assert.True(done.Wait(timeout), "UIスレッドの処理が時間内に終わらない");
            if (error != null) ExceptionDispatchInfo.Capture(error).Throw();
        }
    }
}
