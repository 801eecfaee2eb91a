/*
 * Lets only one agent run per session. A named Local mutex is tried without waiting. If another
 * process holds it, Main returns at once; otherwise the tray form runs until it is closed, and the
 * mutex is then released.
 */
using System;
using System.Windows.Forms;
using System.Threading;

namespace AutoBootAgent
{
    static class Program
    {
        private static bool ownsMutex = false;
        private static readonly Mutex myMutex =
            new Mutex(false, @"Local\ControlCentreAgent");   // локальный per‑Session

        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            try
            {
                // A zero timeout returns immediately. True means this process now owns the mutex.
                ownsMutex = myMutex.WaitOne(0);
            }
            catch (AbandonedMutexException)
            {
                // перед нами завершился процесс, который держал мьютекс — принимаем
                ownsMutex = true;
            }

            if (!ownsMutex)
                return;                 // уже есть другой экземпляр — выходим

            try
            {
                Application.Run(new ControlCentreAgent());
            }
            finally
            {
                // This line runs only when ownsMutex is true, and on the same thread that acquired
                // the mutex.
                myMutex.ReleaseMutex();
            }
        }
    }
}
