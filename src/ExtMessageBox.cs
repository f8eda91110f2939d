/*
 * Shows modal message boxes titled with the application's product name, with an OK button and an
 * information or error icon.
 */
using System.Windows.Forms;
using ErrorSearch.Properties;

namespace ErrorSearch
{
    /// <summary>
    /// アイコン付きのメッセージボックス
    /// </summary>
    public static class ExtMessageBox
    {
        /// <summary>
        /// 情報メッセージを表示する
        /// </summary>
        public static void ShowInfoMessage(string message)
        {
            MessageBox.Show(message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// エラーメッセージをエラーコード付きで表示する
        /// </summary>
        public static void ShowErrorMessage(string message, int errorCode)
        {
            // The message and the code go into the errorCodeMsg resource as format arguments 0 and
            // 1.
            MessageBox.Show(string.Format(Resources.errorCodeMsg, message, errorCode), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }
}
