/*
 * Dialog for choosing the display language. The constructor preselects a radio button from the
 * current UI culture. OK stores the choice in Settings and applies it to the current thread, and
 * Cancel closes without saving.
 */
using System;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;
using ErrorSearch.Properties;

namespace ErrorSearch
{
    /// <summary>
    /// 環境設定ダイアログ：表示言語を選ぶ
    /// </summary>
    public class EnvironmentForm : Form
    {
        private System.Windows.Forms.GroupBox langGroup;
        private System.Windows.Forms.RadioButton rdoJapanese;
        private System.Windows.Forms.RadioButton rdoEnglish;
        private System.Windows.Forms.Button okBtn;
        private System.Windows.Forms.Button cancelBtn;

        public EnvironmentForm()
        {
            InitializeComponent();

            // 現在の表示言語を選択状態にする
            rdoJapanese.Checked = (Thread.CurrentThread.CurrentUICulture.TwoLetterISOLanguageName == "ja");
            rdoEnglish.Checked = !rdoJapanese.Checked;
        }

        private void InitializeComponent()
        {
            this.langGroup = new System.Windows.Forms.GroupBox();
            this.rdoJapanese = new System.Windows.Forms.RadioButton();
            this.rdoEnglish = new System.Windows.Forms.RadioButton();
            this.okBtn = new System.Windows.Forms.Button();
            this.cancelBtn = new System.Windows.Forms.Button();
            this.langGroup.SuspendLayout();
            this.SuspendLayout();
            // 
            // langGroup
            // 
            this.langGroup.Controls.Add(this.rdoJapanese);
            this.langGroup.Controls.Add(this.rdoEnglish);
            this.langGroup.Location = new System.Drawing.Point(12, 12);
            this.langGroup.Name = "langGroup";
            this.langGroup.Size = new System.Drawing.Size(260, 50);
            this.langGroup.TabIndex = 0;
            this.langGroup.Text = Resources.languageStr;
            // 
            // rdoJapanese
            // 
            this.rdoJapanese.Location = new System.Drawing.Point(12, 20);
            this.rdoJapanese.Name = "rdoJapanese";
            this.rdoJapanese.Size = new System.Drawing.Size(110, 20);
            this.rdoJapanese.TabIndex = 0;
            this.rdoJapanese.Text = Resources.japaneseStr;
            // 
            // rdoEnglish
            // 
            this.rdoEnglish.Location = new System.Drawing.Point(130, 20);
            this.rdoEnglish.Name = "rdoEnglish";
            this.rdoEnglish.Size = new System.Drawing.Size(110, 20);
            this.rdoEnglish.TabIndex = 1;
            this.rdoEnglish.Text = Resources.englishStr;
            // 
            // okBtn
            // 
            this.okBtn.Location = new System.Drawing.Point(116, 72);
            this.okBtn.Name = "okBtn";
            this.okBtn.Size = new System.Drawing.Size(75, 23);
            this.okBtn.TabIndex = 1;
            this.okBtn.Text = Resources.okStr;
            this.okBtn.Click += new System.EventHandler(this.okBtn_Click);
            // 
            // cancelBtn
            // 
            this.cancelBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelBtn.Location = new System.Drawing.Point(197, 72);
            this.cancelBtn.Name = "cancelBtn";
            this.cancelBtn.Size = new System.Drawing.Size(75, 23);
            this.cancelBtn.TabIndex = 2;
            this.cancelBtn.Text = Resources.cancelStr;
            // 
            // EnvironmentForm
            // 
            this.AcceptButton = this.okBtn;
            this.CancelButton = this.cancelBtn;
            this.ClientSize = new System.Drawing.Size(284, 107);
            this.Controls.Add(this.langGroup);
            this.Controls.Add(this.okBtn);
            this.Controls.Add(this.cancelBtn);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "EnvironmentForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = Resources.environmentStr;
            this.langGroup.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// 環境設定ダイアログを表示する
        /// </summary>
        public void ShowEnvDialog()
        {
            ShowDialog();
        }

        /// <summary>
        /// OK ボタンが押されたとき：表示言語を保存し、以後の検索とユーザーズガイドに反映する
        /// </summary>
        private void okBtn_Click(object sender, EventArgs e)
        {
            Settings.Default.Language = rdoJapanese.Checked ? "ja" : "en";
            Settings.Default.Save();
            // Texts already assigned from Resources on open forms stay as they are; only resources
            // read later on this thread use the new culture.
            Thread.CurrentThread.CurrentUICulture = new CultureInfo(Settings.Default.Language);
            Close();
        }
    }
}
