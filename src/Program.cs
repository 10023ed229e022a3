/*
 * Application entry. It sets up rendering and configuration, and ends at once when
 * AppConfig.initInstance returns false. Otherwise it loads the settings and the well-known
 * register list, runs the main form with the file path from the first argument, if any, and saves
 * the settings after that form closes.
 */
using System;
using System.Threading;
using System.Windows.Forms;

namespace NorriDex
{
    static class Program
    {
        /// <summary>
        /// アプリケーションのメイン エントリ ポイント（引数: 開くパラメータファイル）
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            AsyncMessageBox.PrimaryThreadId = Thread.CurrentThread.ManagedThreadId;
            AppConfig.Initialize();
            if (!AppConfig.initInstance())
            {
                // Returning here skips loading, running the form and the exitInstance call.
                return;
            }

            CAppSettings appSettings = new CAppSettings();
            appSettings.Load();
            frmKWParams.WellKnownRegs.Load();

            string strInitFilePath = null;
            if (args.Length > 0)
            {
                strInitFilePath = args[0];
            }
            Application.Run(new frmKWParams(appSettings, new AppStatus(), strInitFilePath));

            // 終了時に設定を保存（インスタンス監視スレッドも終了させる）
            appSettings.Save();
            AppConfig.exitInstance();
        }
    }
}
