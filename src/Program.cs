/*
 * Entry point: applies the saved display language to the UI thread, then runs the main form.
 */
using System;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;
using ErrorSearch.Properties;

namespace ErrorSearch
{
    static class Program
    {
        /// <summary>
        /// アプリケーションのメイン エントリ ポイント
        /// </summary>
        [STAThread]
        static void Main()
        {
            // 環境設定で選ばれた表示言語を反映する（空ならシステムの言語）
            if (Settings.Default.Language != "")
            {
                // This is set before any form is created, so their Resources texts come out in the
                // chosen language.
                Thread.CurrentThread.CurrentUICulture = new CultureInfo(Settings.Default.Language);
            }

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new MainForm());
        }
    }
}
