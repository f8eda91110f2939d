/*
 * Main window of an error-code lookup tool. A code typed in hexadecimal or decimal is normalised
 * to a "0x" hex string and passed to ErrorLookup along with the current module and category filter
 * lists; the matches fill a grid, and selecting a row shows its details. A collapsible side panel
 * holds two check grids backed by CategoryFilter and ModuleFilter, and changing a category
 * rebuilds the module grid. Each grid has a bulk checkbox that m_changeAllFlag keeps from
 * re-entering its own handlers. Window state, size, position, panel width and expand state are
 * saved to Settings on close and restored on load.
 */
using System;
using System.Collections.Generic;
using System.Resources;
using System.Threading;
using System.Windows.Forms;
using System.Diagnostics;
using ErrorSearch.Filter;
using ErrorSearch.Properties;
using ErrorSearch.OriginalException;

namespace ErrorSearch
{
    public class MainForm : Form
    {
        /// <summary>
        /// 有効チェック列のインデックス
        /// </summary>
        private const int enblColIdx = 0;

        /// <summary>
        /// 探索モード
        /// </summary>
        private enum SearchMode
        {
            /// <summary>
            /// Hexadecimal is the default. Int and UInt mean decimal input was parsed as signed or
            /// unsigned, which later decides how the found codes are shown.
            /// </summary>
            Hexadecimal,
            Int,
            UInt
        };

        /// <summary>
        /// エラー情報リスト
        /// </summary>
        private ErrorInfo[] m_eInfoList;

        /// <summary>
        /// リソースファイル
        /// </summary>
        private ResourceManager m_rm;

        /// <summary>
        /// データセットフラグ
        /// </summary>
        private bool m_dataSetFlag;

        /// <summary>
        /// フィルタパネルの幅制御用変数
        /// </summary>
        private int m_fPanelWidth;

        #region フィルタ用フラグ

        /// <summary>
        /// 初回描画か否かのフラグ
        /// </summary>
        private bool m_isNotFirst;

        /// <summary>
        /// 一括操作時のフラグ（チェックボックスの CheckChanged イベント用）
        /// </summary>
        private bool m_changeAllFlag;

        #endregion

        // 検索用：状態制御設定
        private ErrorSearch.Filter.CategoryFilter m_CategoryFilter;
        /// <summary>
        /// Both filters are created in InitFilterPanel before InitializeComponent runs, so they
        /// exist before any designer-wired handler can use them.
        /// </summary>
        private ErrorSearch.Filter.ModuleFilter m_ModuleFilter;

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Dispose the objects if they were used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
                if (components != null)
                    components.Dispose();

            base.Dispose(disposing);
        }        

        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// Localized text, sizes and positions come from the form's resources through
        /// ApplyResources. Hexadecimal is checked by default, and indexCol is the first result
        /// column, holding each row's position in m_eInfoList.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.eCodeLabel = new System.Windows.Forms.Label();
            this.eCodeText = new System.Windows.Forms.TextBox();
            this.searchGroup = new System.Windows.Forms.GroupBox();
            this.rdoDecimal = new System.Windows.Forms.RadioButton();
            this.rdoHexadecimal = new System.Windows.Forms.RadioButton();
            this.filterBtn = new System.Windows.Forms.Button();
            this.searchBtn = new System.Windows.Forms.Button();
            this.resultGroup = new System.Windows.Forms.GroupBox();
            this.eInfoRichText = new System.Windows.Forms.RichTextBox();
            this.resultListDGV = new System.Windows.Forms.DataGridView();
            this.indexCol = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.eCodeCol = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.catCol = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.modCol = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.searchResultPanel = new System.Windows.Forms.Panel();
            this.filterPanel = new System.Windows.Forms.Panel();
            this.filterGroup = new System.Windows.Forms.GroupBox();
            this.modSelChk = new System.Windows.Forms.CheckBox();
            this.catSelChk = new System.Windows.Forms.CheckBox();
            this.modFilterDGV = new System.Windows.Forms.DataGridView();
            this.modEnblCol = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.modNameCol = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.catFilterDGV = new System.Windows.Forms.DataGridView();
            this.catEnblCol = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.catNameCol = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.menuStrip = new System.Windows.Forms.MenuStrip();
            this.toolToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.environmentToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.usersGuideToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.versionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.centerSplit = new System.Windows.Forms.Splitter();
            this.searchGroup.SuspendLayout();
            this.resultGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.resultListDGV)).BeginInit();
            this.searchResultPanel.SuspendLayout();
            this.filterPanel.SuspendLayout();
            this.filterGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.modFilterDGV)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.catFilterDGV)).BeginInit();
            this.menuStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // eCodeLabel
            // 
            resources.ApplyResources(this.eCodeLabel, "eCodeLabel");
            this.eCodeLabel.Name = "eCodeLabel";
            // 
            // eCodeText
            // 
            resources.ApplyResources(this.eCodeText, "eCodeText");
            this.eCodeText.Name = "eCodeText";
            this.eCodeText.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.eCodeText_KeyPress);
            // 
            // searchGroup
            // 
            resources.ApplyResources(this.searchGroup, "searchGroup");
            this.searchGroup.Controls.Add(this.rdoDecimal);
            this.searchGroup.Controls.Add(this.rdoHexadecimal);
            this.searchGroup.Controls.Add(this.filterBtn);
            this.searchGroup.Controls.Add(this.eCodeLabel);
            this.searchGroup.Controls.Add(this.searchBtn);
            this.searchGroup.Controls.Add(this.eCodeText);
            this.searchGroup.Name = "searchGroup";
            this.searchGroup.TabStop = false;
            // 
            // rdoDecimal
            // 
            resources.ApplyResources(this.rdoDecimal, "rdoDecimal");
            this.rdoDecimal.Name = "rdoDecimal";
            this.rdoDecimal.UseVisualStyleBackColor = true;
            // 
            // rdoHexadecimal
            // 
            resources.ApplyResources(this.rdoHexadecimal, "rdoHexadecimal");
            this.rdoHexadecimal.Checked = true;
            this.rdoHexadecimal.Name = "rdoHexadecimal";
            this.rdoHexadecimal.TabStop = true;
            this.rdoHexadecimal.UseVisualStyleBackColor = true;
            // 
            // filterBtn
            // 
            resources.ApplyResources(this.filterBtn, "filterBtn");
            this.filterBtn.Name = "filterBtn";
            this.filterBtn.UseVisualStyleBackColor = true;
            this.filterBtn.Click += new System.EventHandler(this.filterBtn_Click);
            // 
            // searchBtn
            // 
            resources.ApplyResources(this.searchBtn, "searchBtn");
            this.searchBtn.Name = "searchBtn";
            this.searchBtn.UseVisualStyleBackColor = true;
            this.searchBtn.Click += new System.EventHandler(this.searchBtn_Click);
            // 
            // resultGroup
            // 
            resources.ApplyResources(this.resultGroup, "resultGroup");
            this.resultGroup.Controls.Add(this.eInfoRichText);
            this.resultGroup.Controls.Add(this.resultListDGV);
            this.resultGroup.Name = "resultGroup";
            this.resultGroup.TabStop = false;
            // 
            // eInfoRichText
            // 
            resources.ApplyResources(this.eInfoRichText, "eInfoRichText");
            this.eInfoRichText.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.eInfoRichText.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.eInfoRichText.Name = "eInfoRichText";
            this.eInfoRichText.ReadOnly = true;
            // 
            // resultListDGV
            // 
            resources.ApplyResources(this.resultListDGV, "resultListDGV");
            this.resultListDGV.AllowUserToAddRows = false;
            this.resultListDGV.AllowUserToDeleteRows = false;
            this.resultListDGV.AllowUserToResizeColumns = false;
            this.resultListDGV.AllowUserToResizeRows = false;
            this.resultListDGV.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.resultListDGV.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.indexCol,
            this.eCodeCol,
            this.catCol,
            this.modCol});
            this.resultListDGV.MultiSelect = false;
            this.resultListDGV.Name = "resultListDGV";
            this.resultListDGV.ReadOnly = true;
            this.resultListDGV.RowHeadersVisible = false;
            this.resultListDGV.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.resultListDGV.RowTemplate.Height = 21;
            this.resultListDGV.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.resultListDGV.StandardTab = true;
            this.resultListDGV.SelectionChanged += new System.EventHandler(this.resultListDGV_SelectionChanged);
            // 
            // indexCol
            // 
            resources.ApplyResources(this.indexCol, "indexCol");
            this.indexCol.Name = "indexCol";
            this.indexCol.ReadOnly = true;
            // 
            // eCodeCol
            // 
            this.eCodeCol.FillWeight = 85F;
            resources.ApplyResources(this.eCodeCol, "eCodeCol");
            this.eCodeCol.Name = "eCodeCol";
            this.eCodeCol.ReadOnly = true;
            this.eCodeCol.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            // 
            // catCol
            // 
            this.catCol.FillWeight = 85F;
            resources.ApplyResources(this.catCol, "catCol");
            this.catCol.Name = "catCol";
            this.catCol.ReadOnly = true;
            this.catCol.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            // 
            // modCol
            // 
            this.modCol.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            resources.ApplyResources(this.modCol, "modCol");
            this.modCol.Name = "modCol";
            this.modCol.ReadOnly = true;
            this.modCol.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            // 
            // searchResultPanel
            // 
            resources.ApplyResources(this.searchResultPanel, "searchResultPanel");
            this.searchResultPanel.Controls.Add(this.searchGroup);
            this.searchResultPanel.Controls.Add(this.resultGroup);
            this.searchResultPanel.Name = "searchResultPanel";
            // 
            // filterPanel
            // 
            resources.ApplyResources(this.filterPanel, "filterPanel");
            this.filterPanel.Controls.Add(this.filterGroup);
            this.filterPanel.Name = "filterPanel";
            this.filterPanel.VisibleChanged += new System.EventHandler(this.filterPanel_VisibleChanged);
            // 
            // filterGroup
            // 
            resources.ApplyResources(this.filterGroup, "filterGroup");
            this.filterGroup.Controls.Add(this.modSelChk);
            this.filterGroup.Controls.Add(this.catSelChk);
            this.filterGroup.Controls.Add(this.modFilterDGV);
            this.filterGroup.Controls.Add(this.catFilterDGV);
            this.filterGroup.Name = "filterGroup";
            this.filterGroup.TabStop = false;
            // 
            // modSelChk
            // 
            resources.ApplyResources(this.modSelChk, "modSelChk");
            this.modSelChk.Name = "modSelChk";
            this.modSelChk.UseVisualStyleBackColor = true;
            this.modSelChk.CheckStateChanged += new System.EventHandler(this.modSelChk_CheckStateChanged);
            // 
            // catSelChk
            // 
            resources.ApplyResources(this.catSelChk, "catSelChk");
            this.catSelChk.Name = "catSelChk";
            this.catSelChk.UseVisualStyleBackColor = true;
            this.catSelChk.CheckStateChanged += new System.EventHandler(this.catSelChk_CheckStateChanged);
            // 
            // modFilterDGV
            // 
            resources.ApplyResources(this.modFilterDGV, "modFilterDGV");
            this.modFilterDGV.AllowUserToAddRows = false;
            this.modFilterDGV.AllowUserToDeleteRows = false;
            this.modFilterDGV.AllowUserToResizeColumns = false;
            this.modFilterDGV.AllowUserToResizeRows = false;
            this.modFilterDGV.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.modFilterDGV.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.modEnblCol,
            this.modNameCol});
            this.modFilterDGV.MultiSelect = false;
            this.modFilterDGV.Name = "modFilterDGV";
            this.modFilterDGV.RowHeadersVisible = false;
            this.modFilterDGV.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.modFilterDGV.RowTemplate.Height = 21;
            this.modFilterDGV.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.modFilterDGV.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.modFilterDGV_CellClick);
            this.modFilterDGV.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.modFilterDGV_CellValueChanged);
            this.modFilterDGV.CurrentCellDirtyStateChanged += new System.EventHandler(this.modFilterDGV_CurrentCellDirtyStateChanged);
            // 
            // modEnblCol
            // 
            this.modEnblCol.FillWeight = 25F;
            resources.ApplyResources(this.modEnblCol, "modEnblCol");
            this.modEnblCol.Name = "modEnblCol";
            this.modEnblCol.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            // 
            // modNameCol
            // 
            this.modNameCol.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            resources.ApplyResources(this.modNameCol, "modNameCol");
            this.modNameCol.Name = "modNameCol";
            this.modNameCol.ReadOnly = true;
            this.modNameCol.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.modNameCol.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // catFilterDGV
            // 
            resources.ApplyResources(this.catFilterDGV, "catFilterDGV");
            this.catFilterDGV.AllowUserToAddRows = false;
            this.catFilterDGV.AllowUserToDeleteRows = false;
            this.catFilterDGV.AllowUserToResizeColumns = false;
            this.catFilterDGV.AllowUserToResizeRows = false;
            this.catFilterDGV.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.catFilterDGV.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.catEnblCol,
            this.catNameCol});
            this.catFilterDGV.MultiSelect = false;
            this.catFilterDGV.Name = "catFilterDGV";
            this.catFilterDGV.RowHeadersVisible = false;
            this.catFilterDGV.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.catFilterDGV.RowTemplate.Height = 21;
            this.catFilterDGV.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.catFilterDGV.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.catFilterDGV_CellClick);
            this.catFilterDGV.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.catFilterDGV_CellValueChanged);
            this.catFilterDGV.CurrentCellDirtyStateChanged += new System.EventHandler(this.catFilterDGV_CurrentCellDirtyStateChanged);
            // 
            // catEnblCol
            // 
            this.catEnblCol.FillWeight = 25F;
            resources.ApplyResources(this.catEnblCol, "catEnblCol");
            this.catEnblCol.Name = "catEnblCol";
            this.catEnblCol.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            // 
            // catNameCol
            // 
            this.catNameCol.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            resources.ApplyResources(this.catNameCol, "catNameCol");
            this.catNameCol.Name = "catNameCol";
            this.catNameCol.ReadOnly = true;
            this.catNameCol.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.catNameCol.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // menuStrip
            // 
            resources.ApplyResources(this.menuStrip, "menuStrip");
            this.menuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolToolStripMenuItem,
            this.helpToolStripMenuItem});
            this.menuStrip.Name = "menuStrip";
            // 
            // toolToolStripMenuItem
            // 
            resources.ApplyResources(this.toolToolStripMenuItem, "toolToolStripMenuItem");
            this.toolToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.environmentToolStripMenuItem});
            this.toolToolStripMenuItem.Name = "toolToolStripMenuItem";
            // 
            // environmentToolStripMenuItem
            // 
            resources.ApplyResources(this.environmentToolStripMenuItem, "environmentToolStripMenuItem");
            this.environmentToolStripMenuItem.Name = "environmentToolStripMenuItem";
            this.environmentToolStripMenuItem.Click += new System.EventHandler(this.environmentToolStripMenuItem_Click);
            // 
            // helpToolStripMenuItem
            // 
            resources.ApplyResources(this.helpToolStripMenuItem, "helpToolStripMenuItem");
            this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.usersGuideToolStripMenuItem,
            this.versionToolStripMenuItem});
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            // 
            // usersGuideToolStripMenuItem
            // 
            resources.ApplyResources(this.usersGuideToolStripMenuItem, "usersGuideToolStripMenuItem");
            this.usersGuideToolStripMenuItem.Name = "usersGuideToolStripMenuItem";
            this.usersGuideToolStripMenuItem.Click += new System.EventHandler(this.usersGuideToolStripMenuItem_Click);
            // 
            // versionToolStripMenuItem
            // 
            resources.ApplyResources(this.versionToolStripMenuItem, "versionToolStripMenuItem");
            this.versionToolStripMenuItem.Name = "versionToolStripMenuItem";
            this.versionToolStripMenuItem.Click += new System.EventHandler(this.versionToolStripMenuItem_Click);
            // 
            // centerSplit
            // 
            resources.ApplyResources(this.centerSplit, "centerSplit");
            this.centerSplit.Name = "centerSplit";
            this.centerSplit.TabStop = false;
            // 
            // MainForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.centerSplit);
            this.Controls.Add(this.filterPanel);
            this.Controls.Add(this.searchResultPanel);
            this.Controls.Add(this.menuStrip);
            this.MainMenuStrip = this.menuStrip;
            this.Name = "MainForm";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.MainForm_FormClosed);
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.searchGroup.ResumeLayout(false);
            this.searchGroup.PerformLayout();
            this.resultGroup.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.resultListDGV)).EndInit();
            this.searchResultPanel.ResumeLayout(false);
            this.filterPanel.ResumeLayout(false);
            this.filterGroup.ResumeLayout(false);
            this.filterGroup.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.modFilterDGV)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.catFilterDGV)).EndInit();
            this.menuStrip.ResumeLayout(false);
            this.menuStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        /// <summary>
        /// These are the controls built by InitializeComponent; the event handlers below reach them
        /// by these names and by the column Name strings set there.
        /// </summary>
        private System.Windows.Forms.Label eCodeLabel;
        private System.Windows.Forms.TextBox eCodeText;
        private System.Windows.Forms.GroupBox searchGroup;
        private System.Windows.Forms.Button searchBtn;
        private System.Windows.Forms.GroupBox resultGroup;
        private System.Windows.Forms.DataGridView resultListDGV;
        private System.Windows.Forms.RichTextBox eInfoRichText;
        private System.Windows.Forms.Panel searchResultPanel;
        private System.Windows.Forms.Panel filterPanel;
        private System.Windows.Forms.GroupBox filterGroup;
        private System.Windows.Forms.DataGridView modFilterDGV;
        private System.Windows.Forms.DataGridView catFilterDGV;
        private System.Windows.Forms.Button filterBtn;
        private System.Windows.Forms.MenuStrip menuStrip;
        private System.Windows.Forms.ToolStripMenuItem toolToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem environmentToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem usersGuideToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem versionToolStripMenuItem;
        private System.Windows.Forms.CheckBox modSelChk;
        private System.Windows.Forms.CheckBox catSelChk;
        private System.Windows.Forms.DataGridViewCheckBoxColumn modEnblCol;
        private System.Windows.Forms.DataGridViewTextBoxColumn modNameCol;
        private System.Windows.Forms.DataGridViewCheckBoxColumn catEnblCol;
        private System.Windows.Forms.DataGridViewTextBoxColumn catNameCol;
        private System.Windows.Forms.Splitter centerSplit;
        private System.Windows.Forms.DataGridViewTextBoxColumn indexCol;
        private System.Windows.Forms.DataGridViewTextBoxColumn eCodeCol;
        private System.Windows.Forms.DataGridViewTextBoxColumn catCol;
        private System.Windows.Forms.DataGridViewTextBoxColumn modCol;
        private System.Windows.Forms.RadioButton rdoDecimal;
        private System.Windows.Forms.RadioButton rdoHexadecimal;

        public MainForm()
        {
            // The filter objects are created first so the handlers wired inside
            // InitializeComponent never see them unset.
            InitFilterPanel();
            InitializeComponent();

            // フォーム全体の初期化
            m_rm = new ResourceManager(GetType());
            m_dataSetFlag = false;
            // The tab stop applies to the selected text, so the text is selected first. The
            // 100-pixel stop lines up the text from the resource; the selection handler later
            // switches it to 75.
            eInfoRichText.SelectAll();
            eInfoRichText.SelectionTabs = new int[] { 100 };
            // This is the filter panel width used the first time the panel is expanded, until a
            // real width is remembered.
            m_fPanelWidth = 245;
        }

        /// <summary>
        /// フォームにロードされたとき
        /// </summary>
        private void MainForm_Load(object sender, EventArgs e)
        {
            // 前回ウィンドウ位置を反映する
            if (Settings.Default.SRPanelWidth != 0)
            {
                // A saved width of zero is taken to mean no settings were saved yet. A window
                // saved as minimized reopens as Normal, so it does not start hidden.
                this.WindowState = (Settings.Default.MainFormState == FormWindowState.Minimized) ? FormWindowState.Normal
                    : Settings.Default.MainFormState;
                this.Location = Settings.Default.MainFormLocation;
                this.Size = Settings.Default.MainFormSize;
                this.searchResultPanel.Width = Settings.Default.SRPanelWidth;
            }
            else
            {
                // With no saved settings, the window is sized to the search panel width plus 15.
                this.Width = searchResultPanel.Width + 15;
            }

            // 検索フィルタの展開状態を反映する
            if (Settings.Default.Expand)
            {
                // Collapsing hides filterPanel, and that raises filterPanel_VisibleChanged, which
                // fills the filter grids the first time it runs.
                ExpandWindow();
            }
            else
            {
                CollapseWindow();
            }
        }

        /// <summary>
        /// フォームが閉じられた時
        /// </summary>
        private void MainForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            // The window state is stored as is, while size and location come from RestoreBounds
            // whenever the window is not Normal. This way a maximized close still saves the normal
            // bounds.
            Settings.Default.MainFormState = this.WindowState;
            if (this.WindowState == FormWindowState.Normal)
            {
                Settings.Default.MainFormSize = this.Size;
                Settings.Default.MainFormLocation = this.Location;
            }
            else
            {
                Settings.Default.MainFormSize = this.RestoreBounds.Size;
                Settings.Default.MainFormLocation = this.RestoreBounds.Location;
            }
            Settings.Default.SRPanelWidth = searchResultPanel.Width;
            // The panel's visibility is saved as the expand flag that MainForm_Load reads back.
            Settings.Default.Expand = filterPanel.Visible;
            Settings.Default.Save();
        }

        /// <summary>
        /// フィルタボタンがクリックされた時
        /// </summary>
        private void filterBtn_Click(object sender, EventArgs e)
        {
            // The filter panel's width is remembered before collapsing so that the next expand
            // gives it back. Expanding widens the window by the filter panel width plus the
            // splitter width.
            if (filterPanel.Visible)
            {
                // フィルタビューが位置している時
                // 現在のフィルタが拡張されたパネルの幅を保持しておく
                m_fPanelWidth = filterPanel.Width;
                // ウィンドウサイズを元に戻す
                this.Width = this.searchResultPanel.Width + 15;
                // ウィンドウを縮小する
                CollapseWindow();
            }
            else
            {
                // フィルタビューが退避してある時
                filterPanel.Width = m_fPanelWidth;
                // ウィンドウサイズを拡張する
                this.Width = this.searchResultPanel.Width + filterPanel.Width + centerSplit.Width + 15;
                // ウィンドウを展開する
                ExpandWindow();
            }
        }

        /// <summary>
        /// 検索ボタンがクリックされた時
        /// </summary>
        private void searchBtn_Click(object sender, EventArgs e)
        {
            // The flag stays set while rows are cleared and added, so
            // resultListDGV_SelectionChanged ignores the selection changes this causes.
            m_dataSetFlag = true;
            resultListDGV.Rows.Clear();
            eInfoRichText.Text = m_rm.GetString("eInfoRichText.Text");
            SearchMode searchMode = SearchMode.Hexadecimal;

            // Get searching key (type a sting)
            string searchStr = eCodeText.Text;
            int intVal;
            uint uintVal;
            if (rdoDecimal.Checked)
            {
                // Signed parsing is tried first, so any value that fits an int is treated as Int.
                // For example, "-1" becomes "0xFFFFFFFF" in Int mode. "4294967295" fails as an
                // int, succeeds as a uint, and becomes "0xFFFFFFFF" in UInt mode.
                if (int.TryParse(searchStr, out intVal))
                {
                    // Int
                    searchStr = string.Format("0x{0:X8}", intVal);
                    searchMode = SearchMode.Int;
                }
                else if (uint.TryParse(searchStr, out uintVal))
                {
                    // UInt
                    searchStr = string.Format("0x{0:X8}", uintVal);
                    searchMode = SearchMode.UInt;
                }
                else
                {
                    MessageBox.Show(Resources.inputCodeErrorMsgDec);
                    return;
                }
            }
            else
            {
                // Only an 8-character hex entry without "0x" gets the prefix, so "0000ABCD"
                // becomes "0x0000ABCD". Any other length is passed on unchanged.
                if ((searchStr.Length == 8) && !searchStr.StartsWith("0x"))
                {
                    // Hex
                    searchStr = "0x" + searchStr;
                }
            }

            int dataNum = 0;
            int[] lengthAry = new int[6];
            int ret = 0;
            // Only the two-letter language part of the UI culture is passed, so "ja-JP" becomes
            // "ja" and "en" stays "en".
            string lang = Thread.CurrentThread.CurrentUICulture.ToString();
            lang = (lang.Length == 2) ? lang : lang.Remove(2);

            try
            {
                // The search uses the module and category filters' current ListString values. The
                // match count comes back through dataNum, and the same six-element lengthAry is
                // passed on to AllocateStringData below.
                ret = ErrorLookup.SearchExecute(searchStr, m_ModuleFilter.ListString, m_CategoryFilter.ListString, lang, out dataNum, lengthAry);

                // A return of -6 is reported with the input-format message for the selected radix.
                // Any other non-zero code is reported as a search error with that code.
                if (ret == -6)
                {
                    throw new ErrorLookupException(ret, (rdoDecimal.Checked) ? Resources.inputCodeErrorMsgDec : Resources.inputCodeErrorMsgHex);
                }
                else if (ret != 0)
                {
                    throw new ErrorLookupException(ret, Resources.searchErrorMsg);
                }

                // When nothing matches, the list stays cleared and the detail text keeps the reset
                // text.
                if (dataNum == 0)
                {
                    ExtMessageBox.ShowInfoMessage(Resources.noMatchingData);
                    return;
                }
            }
            catch (ErrorLookupException ele)
            {
                if (ele.ErrorCode == -6)
                {
                    MessageBox.Show(ele.Message);
                }
                else if (ele.ErrorCode != 0)
                {
                    ExtMessageBox.ShowErrorMessage(ele.Message, ele.ErrorCode);
                }
                return;
            }

            // The result array is sized to the match count, prepared by AllocateStringData with
            // lengthAry, then filled by SearchResult.
            m_eInfoList = new ErrorInfo[dataNum];
            ErrorLookup.AllocateStringData(ref m_eInfoList, lengthAry);

            try
            {
                ret = ErrorLookup.SearchResult(dataNum, m_eInfoList);
                if (ret != 0)
                {
                    throw new ErrorLookupException(ret, Resources.searchErrorMsg);
                }
            }
            catch (ErrorLookupException ele)
            {
                ExtMessageBox.ShowErrorMessage(ele.Message, ele.ErrorCode);
                // The array is cleared on failure so the selection handler does nothing for stale
                // data.
                m_eInfoList = null;
                return;
            }

            // Each row's first cell holds its position in m_eInfoList, and the selection handler
            // uses it to look up the entry.
            for (int count = 0; count < dataNum; count++)
            {
                string errCode = m_eInfoList[count].errorCode.data;
                if (searchMode == SearchMode.Int)
                {
                    try
                    {
                        // In decimal modes, the "0x" prefix is cut off and the hex text is
                        // converted back to decimal. The stored code then shows both forms, so
                        // "0xFFFFFFFF" becomes "-1(0xFFFFFFFF)" in Int mode and
                        // "4294967295(0xFFFFFFFF)" in UInt mode. If conversion throws, errCode
                        // keeps the hex text.
                        errCode = Convert.ToInt32(errCode.Substring(2), 16).ToString();
                        m_eInfoList[count].errorCode.data = string.Format("{0}({1})", errCode, m_eInfoList[count].errorCode.data);
                    }
                    catch (Exception)
                    {
                    }
                }
                else if (searchMode == SearchMode.UInt)
                {
                    try
                    {
                        errCode = Convert.ToUInt32(errCode.Substring(2), 16).ToString();
                        m_eInfoList[count].errorCode.data = string.Format("{0}({1})", errCode, m_eInfoList[count].errorCode.data);
                    }
                    catch (Exception)
                    {
                    }
                }

                resultListDGV.Rows.Add(new object[] {
                    count,
                    errCode,
                    m_eInfoList[count].categoryName.data,
                    m_eInfoList[count].moduleName.data
                });
            }

            // With the current cell cleared, no row starts out selected, so no details are shown
            // until the user picks one.
            resultListDGV.Focus();
            resultListDGV.CurrentCell = null;
            m_dataSetFlag = false;
        }

        /// <summary>
        /// 検索結果にて選択行が変化した場合
        /// </summary>
        private void resultListDGV_SelectionChanged(object sender, EventArgs e)
        {
            // This handler skips changes made while the grid is being rebuilt and changes made
            // when no result data exists.
            if (m_dataSetFlag)
            {
                return;
            }
            if (m_eInfoList == null)
            {
                return;
            }

            // The index comes from indexCol, not from the row position, so it always points at the
            // matching entry in m_eInfoList.
            int i = (int)resultListDGV.SelectedRows[0].Cells["indexCol"].Value;

            // Each label is followed by a tab and its value, and the 75-pixel tab stop set at the
            // end lines the values up.
            eInfoRichText.Text =
                Resources.errorStr    + "\t" + m_eInfoList[i].errorCode.data     + "\n" +
                Resources.categoryStr + "\t" + m_eInfoList[i].categoryName.data  + "\n" +
                Resources.moduleStr   + "\t" + m_eInfoList[i].moduleName.data    + "\n\n";

            eInfoRichText.Text +=
                Resources.eInfoStr + "\n" +
                m_eInfoList[i].description.data;

            // Cause and approach sections are added only when their text is non-empty, each after
            // a blank line.
            if (m_eInfoList[i].cause.data != "")
            {
                eInfoRichText.Text += "\n\n" + m_eInfoList[i].cause.data;
            }
            if (m_eInfoList[i].approach.data != "")
            {
                eInfoRichText.Text += "\n\n" + m_eInfoList[i].approach.data;
            }
            eInfoRichText.SelectAll();
            eInfoRichText.SelectionTabs = new int[] { 75 };
        }

        /// <summary>
        /// エラーコード入力欄でキーが押されたとき
        /// </summary>
        private void eCodeText_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Pressing Enter in the code box runs the same search as the button.
            if (e.KeyChar == '\r')
            {
                searchBtn_Click(sender, e);
            }
        }

        /// <summary>
        /// 環境設定メニューが押されたとき
        /// </summary>
        private void environmentToolStripMenuItem_Click(object sender, EventArgs e)
        {
            var environmentForm = new EnvironmentForm();
            environmentForm.ShowEnvDialog();
        }

        /// <summary>
        /// ユーザーズガイドが押されたとき
        /// </summary>
        private void usersGuideToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string lang = Thread.CurrentThread.CurrentUICulture.ToString();
            lang = (lang.Length == 2) ? lang : lang.Remove(2);
            // The relative path picks the guide by two-letter UI language, so "ja-JP" opens
            // ErrorSearch_UsersGuide_ja.pdf from the ..\Doc folder.
            Process.Start(@"..\Doc\ErrorSearch_UsersGuide_" + lang + ".pdf");
        }

        /// <summary>
        /// バージョン情報メニューが押されたとき
        /// </summary>
        private void versionToolStripMenuItem_Click(object sender, EventArgs e)
        {
            var versionForm = new VersionForm();
            versionForm.ShowVersionDialog();
        }


        ////////////////////////////////////////////////////////////////////////
        /// <summary>
        /// 検索フィルタを閉じた時の処理
        /// </summary>
        private void CollapseWindow()
        {
            // The panel is hidden before the search panel fills the window. Hiding it also raises
            // filterPanel_VisibleChanged.
            filterPanel.Visible = false;
            centerSplit.Enabled = false;

            filterBtn.Text = ">>";
            searchResultPanel.Dock = DockStyle.Fill;
        }

        /// <summary>
        /// 検索フィルタを開いた時の処理
        /// </summary>
        private void ExpandWindow()
        {
            // The search panel is docked left before the filter panel is shown, so the splitter
            // and filter panel take the remaining width.
            searchResultPanel.Dock = DockStyle.Left;

            filterBtn.Text = "<<";
            centerSplit.Enabled = true;
            filterPanel.Visible = true;
        }

        /// <summary>
        /// 検索フィルタの表示状態が変わったとき
        /// </summary>
        private void filterPanel_VisibleChanged(object sender, EventArgs e)
        {
            // Work is done only when the panel becomes hidden. The first time, both grids are
            // filled from the filters' DataList. Later times, each row's checkbox is reset from
            // the dictionary entry named in that row. That relies on the rows still matching the
            // DataList entries by name and count.
            if ( (m_CategoryFilter == null) || (m_ModuleFilter == null) ) {
                return;
            }
            if (filterPanel.Visible) {
                return;
            }

            // フィルタパネルを（表示から非表示に）変更した時にデータグリッドビューを更新
            if (!m_isNotFirst)
            {
                foreach (KeyValuePair<string, bool> pair in m_CategoryFilter.DataList)
                {
                    this.catFilterDGV.Rows.Add(new object[] {
                        pair.Value,
                        pair.Key
                    });
                }
                
                foreach (KeyValuePair<string, bool> pair in m_ModuleFilter.DataList)
                {
                    this.modFilterDGV.Rows.Add(new object[] {
                        pair.Value,
                        pair.Key
                    });
                }
                m_isNotFirst = true;
            }
            else
            {
                int j = 0;
                
                for (j = 0; j < m_CategoryFilter.DataList.Count; j++)
                {
                    catFilterDGV.Rows[j].Cells["catEnblCol"].Value = m_CategoryFilter.DataList[catFilterDGV.Rows[j].Cells["catNameCol"].Value.ToString()];
                }

                for (j = 0; j < m_ModuleFilter.DataList.Count; j++)
                {
                    modFilterDGV.Rows[j].Cells["modEnblCol"].Value = m_ModuleFilter.DataList[modFilterDGV.Rows[j].Cells["modNameCol"].Value.ToString()];
                }

            }

            // The grids' edit controls are refreshed so the displayed check marks follow the
            // values just set.
            catFilterDGV.RefreshEdit();
            modFilterDGV.RefreshEdit();
        }

        /// <summary>
        /// データグリッド ビュー：エラーカテゴリ：カレント セルの値が変更された時
        /// </summary>
        private void catFilterDGV_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            // Committing on every dirty change makes CellValueChanged fire as soon as a checkbox
            // is clicked, not only when the cell loses focus.
            catFilterDGV.CommitEdit(DataGridViewDataErrorContexts.Commit);
        }

        /// <summary>
        /// データグリッド ビュー：エラーカテゴリ：セルの値が変更された時
        /// </summary>
        private void catFilterDGV_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (catFilterDGV.RowCount == 0)
            {
                return;
            }
            // Mono は Rows.Add の途中でも通知するため、名前の入ったチェック列だけを扱う
            if ((e.ColumnIndex != enblColIdx) || (catFilterDGV.Rows[e.RowIndex].Cells["catNameCol"].Value == null))
            {
                return;
            }
            // The new check state is stored in the category filter. The module filter is then
            // given the category list and refreshed, and the module grid is rebuilt entirely from
            // its DataList.
            m_CategoryFilter.SetCheckState( catFilterDGV.Rows[e.RowIndex].Cells["catNameCol"].Value.ToString(), (Boolean)catFilterDGV.Rows[e.RowIndex].Cells["catEnblCol"].Value);
            
            m_ModuleFilter.CategoryList = m_CategoryFilter.ListString;
            m_ModuleFilter.UpdateList();

            this.modFilterDGV.Rows.Clear();
            foreach ( KeyValuePair<string, bool> pair in m_ModuleFilter.DataList)
            {
                this.modFilterDGV.Rows.Add(new object[] {
                    pair.Value,
                    pair.Key
                });
            }

            // During a bulk change the bulk checkbox is left alone. Otherwise updating it after
            // each row could turn it Indeterminate partway through and re-enter ChangeAllCheck.
            if (!m_changeAllFlag)
            {
                UpdateCheckState(catFilterDGV, catSelChk);
            }
        }

        /// <summary>
        /// データグリッドビュー：エラーカテゴリ：クリックされた時
        /// </summary>
        private void catFilterDGV_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // 列ヘッダークリック時はスルー
            if (e.RowIndex == -1)
            {
                return;
            }
            // チェックボックスをクリックしたのならスルー
            if (e.ColumnIndex == enblColIdx)
            {
                return;
            }
            // Clicking the name cell toggles that row's checkbox. Clicks on the checkbox column
            // are left to the grid, and header clicks have row index -1.
            InvertCheck(e, catFilterDGV.Rows[e.RowIndex].Cells["catEnblCol"]);
        }

        /// <summary>
        /// カテゴリ:一括操作チェックボックスが操作された時
        /// </summary>
        private void catSelChk_CheckStateChanged(object sender, EventArgs e)
        {
            if (this.catFilterDGV.RowCount == 0)
            {
                return;
            }
            // An Indeterminate state, such as one set by UpdateCheckState, changes no rows. Only
            // Checked or Unchecked applies to every row.
            if (this.catSelChk.CheckState == CheckState.Checked)
            {
                ChangeAllCheck(catFilterDGV, true);
            }
            else if (this.catSelChk.CheckState == CheckState.Unchecked)
            {
                ChangeAllCheck(catFilterDGV, false);
            }
        }

        /// <summary>
        /// データグリッド ビュー：エラー発生元：カレント セルの値が変更された時
        /// </summary>
        private void modFilterDGV_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            modFilterDGV.CommitEdit(DataGridViewDataErrorContexts.Commit);
        }

        /// <summary>
        /// データグリッド ビュー：エラー発生元：セルの値が変更された時
        /// </summary>
        private void modFilterDGV_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (modFilterDGV.RowCount == 0)
            {
                return;
            }
            // Mono は Rows.Add の途中でも通知するため、名前の入ったチェック列だけを扱う
            if ((e.ColumnIndex != enblColIdx) || (modFilterDGV.Rows[e.RowIndex].Cells["modNameCol"].Value == null))
            {
                return;
            }
            // Unlike the category grid, a module change only updates the module filter and does
            // not rebuild any grid.
            m_ModuleFilter.SetCheckState( modFilterDGV.Rows[e.RowIndex].Cells["modNameCol"].Value.ToString(), (Boolean)modFilterDGV.Rows[e.RowIndex].Cells["modEnblCol"].Value);

            if (!m_changeAllFlag)
            {
                UpdateCheckState(this.modFilterDGV, this.modSelChk);
            }
        }

        /// <summary>
        /// データグリッドビュー：エラー発生元：クリックされた時
        /// </summary>
        private void modFilterDGV_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // 列ヘッダークリック時はスルー
            if (e.RowIndex == -1)
            {
                return;
            }
            // チェックボックスをクリックしたのならスルー
            if (e.ColumnIndex == enblColIdx)
            {
                return;
            }
            // Clicking the name cell toggles the module checkbox, the same way as in the category
            // grid.
            InvertCheck(e, modFilterDGV.Rows[e.RowIndex].Cells["modEnblCol"]);
        }

        /// <summary>
        /// エラー発生元:一括操作チェックが操作された時
        /// </summary>
        private void modSelChk_CheckStateChanged(object sender, EventArgs e)
        {
            if (this.modFilterDGV.RowCount == 0)
            {
                return;
            }
            // This works the same way as the category bulk checkbox: Indeterminate leaves every
            // row unchanged.
            if (this.modSelChk.CheckState == CheckState.Checked)
            {
                ChangeAllCheck(modFilterDGV, true);
            }
            else if (this.modSelChk.CheckState == CheckState.Unchecked)
            {
                ChangeAllCheck(modFilterDGV, false);
            }
        }





        ////////////////////////////////////////////////////////////////////////
        /// <summary>
        /// フィルタパネルの初期化処理
        /// </summary>
        private void InitFilterPanel()
        {
            // Neither grid has been filled yet, and no bulk change is in progress.
            m_isNotFirst = false;
            m_changeAllFlag = false;

            m_CategoryFilter = new CategoryFilter();
            m_ModuleFilter = new ModuleFilter();

        }

        /// <summary>
        /// チェックボックスの状態を反転する
        /// </summary>
        /// <param name="e"></param>
        /// <param name="cell"></param>
        private void InvertCheck(DataGridViewCellEventArgs e, DataGridViewCell cell)
        {
            // The cell's value must be a Boolean, or the cast throws. Setting it raises the grid's
            // CellValueChanged, which updates the filter.
            cell.Value = !(Boolean)cell.Value;
        }

        /// <summary>
        /// 全てのチェック状態を変更する
        /// </summary>
        /// <param name="dgv"></param>
        /// <param name="val"></param>
        private void ChangeAllCheck(DataGridView dgv, Boolean val)
        {
            // The flag is set while every row's checkbox is written. The per-row CellValueChanged
            // handlers then update their filters but skip UpdateCheckState, so the bulk checkbox
            // is not changed while its own change is still being applied.
            m_changeAllFlag = true;
            foreach (DataGridViewRow row in dgv.Rows)
            {
                // チェックボックスセルの変更
                row.Cells[enblColIdx].Value = val;
            }
            m_changeAllFlag = false;
        }

        /// <summary>
        /// 一括チェックボックスの状態を更新する
        /// </summary>
        /// <param name="dgv"></param>
        /// <param name="chk"></param>
        private void UpdateCheckState(DataGridView dgv, CheckBox chk)
        {
            // Callers reach this only after their handler has checked that RowCount is not zero,
            // so Rows[0] exists.
            int rowCount = dgv.Rows.Count;
            if (rowCount < 0)
            {
                return;
            }
            // Every row is compared with the first. One mismatch makes the box Indeterminate, so
            // [true, false, true] gives Indeterminate, while [true, true] gives Checked and
            // [false] gives Unchecked.
            Boolean val = (Boolean)dgv.Rows[0].Cells[enblColIdx].Value;
            if (rowCount > 1)
            {
                for (int i = 1; i < rowCount; i++)
                {
                    if (val != (Boolean)dgv.Rows[i].Cells[enblColIdx].Value)
                    {
                        chk.CheckState = CheckState.Indeterminate;
                        return;
                    }
                }
            }
            chk.CheckState = (val == true) ? CheckState.Checked : CheckState.Unchecked;
        }
    }
}
