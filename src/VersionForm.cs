using System.Reflection;
using System.Windows.Forms;
using ErrorSearch.Properties;

namespace ErrorSearch
{
    /// <summary>
    /// バージョン情報ダイアログ
    /// </summary>
    public class VersionForm : Form
    {
        private System.Windows.Forms.Label productLabel;
        private System.Windows.Forms.Label versionLabel;
        private System.Windows.Forms.Label copyrightLabel;
        private System.Windows.Forms.Button okBtn;

        public VersionForm()
        {
            InitializeComponent();

            // アセンブリの製品名、バージョン、著作権を表示する
            Assembly assembly = typeof(VersionForm).Assembly;
            productLabel.Text = assembly.GetCustomAttribute<AssemblyProductAttribute>().Product;
            // The versionStr resource receives the assembly version as format argument 0.
            versionLabel.Text = string.Format(Resources.versionStr, assembly.GetName().Version);
            copyrightLabel.Text = assembly.GetCustomAttribute<AssemblyCopyrightAttribute>().Copyright;
        }

        private void InitializeComponent()
        {
            this.productLabel = new System.Windows.Forms.Label();
            this.versionLabel = new System.Windows.Forms.Label();
            this.copyrightLabel = new System.Windows.Forms.Label();
            this.okBtn = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // productLabel
            // 
            this.productLabel.Location = new System.Drawing.Point(12, 12);
            this.productLabel.Name = "productLabel";
            this.productLabel.Size = new System.Drawing.Size(260, 20);
            // 
            // versionLabel
            // 
            this.versionLabel.Location = new System.Drawing.Point(12, 36);
            this.versionLabel.Name = "versionLabel";
            this.versionLabel.Size = new System.Drawing.Size(260, 20);
            // 
            // copyrightLabel
            // 
            this.copyrightLabel.Location = new System.Drawing.Point(12, 60);
            this.copyrightLabel.Name = "copyrightLabel";
            this.copyrightLabel.Size = new System.Drawing.Size(260, 20);
            // 
            // okBtn
            // 
            this.okBtn.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.okBtn.Location = new System.Drawing.Point(197, 88);
            this.okBtn.Name = "okBtn";
            this.okBtn.Size = new System.Drawing.Size(75, 23);
            this.okBtn.TabIndex = 0;
            this.okBtn.Text = Resources.okStr;
            // 
            // VersionForm
            // 
            this.AcceptButton = this.okBtn;
            this.CancelButton = this.okBtn;
            this.ClientSize = new System.Drawing.Size(284, 123);
            this.Controls.Add(this.productLabel);
            this.Controls.Add(this.versionLabel);
            this.Controls.Add(this.copyrightLabel);
            this.Controls.Add(this.okBtn);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "VersionForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = Resources.versionTitleStr;
            this.ResumeLayout(false);
        }

        /// <summary>
        /// バージョン情報ダイアログを表示する
        /// </summary>
        public void ShowVersionDialog()
        {
            // Runs modally; the OK button is both the accept and the cancel button, so Enter and
            // Esc both close the dialog.
            ShowDialog();
        }
    }
}
