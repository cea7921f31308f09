/*
 * Starts the desktop client. A named system mutex stops a second copy from running. A login form
 * then runs to completion, and only when its Result is 0 does the main menu run, taking the
 * Connect and VisibleChkDebug values from the login form.
 */
using System;
using System.Threading;
using System.Windows.Forms;

namespace LinkClientAgent {
    static class Program {
        /// <summary>
        /// アプリケーションのメイン エントリ ポイントです。
        /// </summary>
        [STAThread]
        static void Main() {
            //プロセスの二重起動（多重起動）を防ぐ
            string mutexName = "LinkClientAgent.exe";

            //ミューテックスオブジェクトの作成
            bool mutexFlg;
            // createdNew comes back false when another process already holds a mutex of this name,
            // which is how a second launch is detected.
            System.Threading.Mutex mutex = new System.Threading.Mutex(false, mutexName, out mutexFlg);
            if (!mutexFlg) {
                //エラー終了
                MessageBox.Show("多重起動禁止です。", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);

                //ミューテックスを解放する
                mutex.Close();

                return;
            }
            clsErrlog.Start();
            try {
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);

                using (var loginForm = new frmLogin()) {
                    Application.Run(loginForm);

                    if (loginForm.Result == 0) {
                        Application.Run(new frmMainMenu(loginForm.Connect, loginForm.VisibleChkDebug));
                    }
                }
            } finally {
                //ミューテックスを解放する
                if (mutex.WaitOne(500)) {
                    mutex.ReleaseMutex();
                }
                mutex.Close();
            }
            clsErrlog.Close();
        }
    }
}
