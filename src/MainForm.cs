/*
 * Runs the single main window, a menu bar whose File, Options and Help items forward to the shared
 * table, export and settings objects. On load the form reads the settings file, copies each saved
 * flag onto its checkable Options item and then builds and draws the minimum table. On close it
 * writes the settings back. All seven Options items share one handler that copies every check
 * state into the settings and redraws the table, so the menu and the settings stay in step when
 * changes go through these items.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace DecisionTableCreator
{
    /// <summary>
    /// The main window. The table adds its controls to this form, so the single instance is
    /// created eagerly and its constructor does not touch the table.
    /// </summary>
    public class MainForm : Form
    {
        #region Variables

        /// <summary>
        /// This is the only place an instance is created, because the constructor is private.
        /// Program runs this same object and the tests drive it too.
        /// </summary>
        private static MainForm instance = new MainForm();
        private MenuStrip menuStrip;
        private ToolStripMenuItem menuItemFile;
        private ToolStripMenuItem menuItemNew;
        private ToolStripMenuItem menuItemExportToHTML;
        private ToolStripMenuItem menuItemCopyToClipboard;
        private ToolStripMenuItem menuItemOptions;
        private ToolStripMenuItem menuItemColoringConditions;
        private ToolStripMenuItem menuItemColoringActions;
        private ToolStripMenuItem menuItemEqualTestCases;
        private ToolStripMenuItem menuItemDisplayMissingTestCase;
        private ToolStripMenuItem menuItemAutoAddTestCases;
        private ToolStripMenuItem menuItemAutoDeleteTestCases;
        private ToolStripMenuItem menuItemAutoFillCells;
        private ToolStripMenuItem menuItemHelp;
        private ToolStripMenuItem menuItemAbout;

        #region Designer Variables

        private IContainer components = null;

        #endregion
        #endregion

        #region Cleanup

        /// <summary>
        /// The designer container is disposed only when disposing is true; the base call runs in
        /// either case.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (this.components != null)
                {
                    this.components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Windows Forms Designer generated code

        /// <summary>
        /// Builds the menu bar in the order File, Options, Help. TableTest.OptionItems reaches
        /// Options as the second top-level item, so reordering the bar breaks it. Every Options
        /// entry uses CheckOnClick, so its check mark has already changed when MenuItemOptionClick
        /// runs.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.menuStrip = new System.Windows.Forms.MenuStrip();
            this.menuItemFile = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemNew = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemExportToHTML = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemCopyToClipboard = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemOptions = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemColoringConditions = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemColoringActions = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemEqualTestCases = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemDisplayMissingTestCase = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemAutoAddTestCases = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemAutoDeleteTestCases = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemAutoFillCells = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemHelp = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemAbout = new System.Windows.Forms.ToolStripMenuItem();
            this.menuStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip
            // 
            this.menuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItemFile,
            this.menuItemOptions,
            this.menuItemHelp});
            this.menuStrip.Location = new System.Drawing.Point(0, 0);
            this.menuStrip.Name = "menuStrip";
            this.menuStrip.Size = new System.Drawing.Size(900, 24);
            this.menuStrip.TabIndex = 0;
            // 
            // menuItemFile
            // 
            this.menuItemFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItemNew,
            this.menuItemExportToHTML,
            this.menuItemCopyToClipboard});
            this.menuItemFile.Name = "menuItemFile";
            this.menuItemFile.Text = "&File";
            // 
            // menuItemNew
            // 
            this.menuItemNew.Name = "menuItemNew";
            this.menuItemNew.Text = "&New";
            this.menuItemNew.Click += new System.EventHandler(this.MenuItemNewClick);
            // 
            // menuItemExportToHTML
            // 
            this.menuItemExportToHTML.Name = "menuItemExportToHTML";
            this.menuItemExportToHTML.Text = "&Export to HTML...";
            this.menuItemExportToHTML.Click += new System.EventHandler(this.MenuItemExportToHTMLClick);
            // 
            // menuItemCopyToClipboard
            // 
            this.menuItemCopyToClipboard.Name = "menuItemCopyToClipboard";
            this.menuItemCopyToClipboard.Text = "&Copy to Clipboard";
            this.menuItemCopyToClipboard.Click += new System.EventHandler(this.MenuItemCopyToClipboardClick);
            // 
            // menuItemOptions
            // 
            this.menuItemOptions.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItemColoringConditions,
            this.menuItemColoringActions,
            this.menuItemEqualTestCases,
            this.menuItemDisplayMissingTestCase,
            this.menuItemAutoAddTestCases,
            this.menuItemAutoDeleteTestCases,
            this.menuItemAutoFillCells});
            this.menuItemOptions.Name = "menuItemOptions";
            this.menuItemOptions.Text = "&Options";
            // 
            // menuItemColoringConditions
            // 
            this.menuItemColoringConditions.CheckOnClick = true;
            this.menuItemColoringConditions.Name = "menuItemColoringConditions";
            this.menuItemColoringConditions.Text = "Coloring conditions";
            this.menuItemColoringConditions.Click += new System.EventHandler(this.MenuItemOptionClick);
            // 
            // menuItemColoringActions
            // 
            this.menuItemColoringActions.CheckOnClick = true;
            this.menuItemColoringActions.Name = "menuItemColoringActions";
            this.menuItemColoringActions.Text = "Coloring actions";
            this.menuItemColoringActions.Click += new System.EventHandler(this.MenuItemOptionClick);
            // 
            // menuItemEqualTestCases
            // 
            this.menuItemEqualTestCases.CheckOnClick = true;
            this.menuItemEqualTestCases.Name = "menuItemEqualTestCases";
            this.menuItemEqualTestCases.Text = "Equal test cases";
            this.menuItemEqualTestCases.Click += new System.EventHandler(this.MenuItemOptionClick);
            // 
            // menuItemDisplayMissingTestCase
            // 
            this.menuItemDisplayMissingTestCase.CheckOnClick = true;
            this.menuItemDisplayMissingTestCase.Name = "menuItemDisplayMissingTestCase";
            this.menuItemDisplayMissingTestCase.Text = "Display missing test case";
            this.menuItemDisplayMissingTestCase.Click += new System.EventHandler(this.MenuItemOptionClick);
            // 
            // menuItemAutoAddTestCases
            // 
            this.menuItemAutoAddTestCases.CheckOnClick = true;
            this.menuItemAutoAddTestCases.Name = "menuItemAutoAddTestCases";
            this.menuItemAutoAddTestCases.Text = "Auto add test cases";
            this.menuItemAutoAddTestCases.Click += new System.EventHandler(this.MenuItemOptionClick);
            // 
            // menuItemAutoDeleteTestCases
            // 
            this.menuItemAutoDeleteTestCases.CheckOnClick = true;
            this.menuItemAutoDeleteTestCases.Name = "menuItemAutoDeleteTestCases";
            this.menuItemAutoDeleteTestCases.Text = "Auto delete test cases";
            this.menuItemAutoDeleteTestCases.Click += new System.EventHandler(this.MenuItemOptionClick);
            // 
            // menuItemAutoFillCells
            // 
            this.menuItemAutoFillCells.CheckOnClick = true;
            this.menuItemAutoFillCells.Name = "menuItemAutoFillCells";
            this.menuItemAutoFillCells.Text = "Auto fill cells";
            this.menuItemAutoFillCells.Click += new System.EventHandler(this.MenuItemOptionClick);
            // 
            // menuItemHelp
            // 
            this.menuItemHelp.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItemAbout});
            this.menuItemHelp.Name = "menuItemHelp";
            this.menuItemHelp.Text = "&Help";
            // 
            // menuItemAbout
            // 
            this.menuItemAbout.Name = "menuItemAbout";
            this.menuItemAbout.Text = "&About";
            this.menuItemAbout.Click += new System.EventHandler(this.MenuItemAboutClick);
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(900, 600);
            this.Controls.Add(this.menuStrip);
            this.MainMenuStrip = this.menuStrip;
            this.Name = "MainForm";
            this.Text = "Decision Table Creator";
            this.Load += new System.EventHandler(this.MainFormLoad);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.MainFormFormClosed);
            this.menuStrip.ResumeLayout(false);
            this.menuStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        #region Constructor

        private MainForm()
        {
            this.InitializeComponent();
        }

        #endregion

        #region Properties

        public static MainForm Instance
        {
            get
            {
                return instance;
            }
        }

        #endregion

        #region Event handling

        /// <summary>
        /// Order matters. The settings are read before the check marks are copied from them, and
        /// the table is built last, so its first update already sees the loaded flags. The tests
        /// expect one condition, one action, two test cases and "=  0 of 2" afterwards.
        /// </summary>
        private void MainFormLoad(object sender, System.EventArgs e)
        {
            Setting setting = Setting.Instance;

            setting.ReadSettingsFile();
            this.menuItemColoringConditions.Checked = setting.ColoringConditions;
            this.menuItemColoringActions.Checked = setting.ColoringActions;
            this.menuItemEqualTestCases.Checked = setting.EqualTestCases;
            this.menuItemDisplayMissingTestCase.Checked = setting.DisplayMissingTestCase;
            this.menuItemAutoAddTestCases.Checked = setting.AutoAddTestCases;
            this.menuItemAutoDeleteTestCases.Checked = setting.AutoDeleteTestCases;
            this.menuItemAutoFillCells.Checked = setting.AutoFillCells;
            Table.Instance.MinimumTable();
            Table.Instance.UpdateTable();
        }

        /// <summary>
        /// Saves the current flags. The round-trip test in MainFormTests shows they come back on
        /// the next load.
        /// </summary>
        private void MainFormFormClosed(object sender, FormClosedEventArgs e)
        {
            Setting.Instance.WriteSettingsFile();
        }

        /// <summary>
        /// Remove clears the table before MinimumTable rebuilds it. The test shows that names, cell
        /// values and split flags all return to their starting state.
        /// </summary>
        private void MenuItemNewClick(object sender, System.EventArgs e)
        {
            Table.Instance.Remove();
            Table.Instance.MinimumTable();
            Table.Instance.UpdateTable();
        }

        private void MenuItemExportToHTMLClick(object sender, System.EventArgs e)
        {
            Export.Instance.ExportToHTML();
        }

        /// <summary>
        /// The clipboard copy is HTML data, which ExportTests reads back from the clipboard as a
        /// UTF-8 stream.
        /// </summary>
        private void MenuItemCopyToClipboardClick(object sender, System.EventArgs e)
        {
            Export.Instance.ExportToClipboard();
        }

        /// <summary>
        /// Each option item checks itself on click; the flags take the items' states and the
        /// table is redrawn at once.
        /// </summary>
        private void MenuItemOptionClick(object sender, System.EventArgs e)
        {
            // All seven flags are rewritten from the items on every click, not just the flag of
            // the item that was clicked.
            Setting setting = Setting.Instance;

            setting.ColoringConditions = this.menuItemColoringConditions.Checked;
            setting.ColoringActions = this.menuItemColoringActions.Checked;
            setting.EqualTestCases = this.menuItemEqualTestCases.Checked;
            setting.DisplayMissingTestCase = this.menuItemDisplayMissingTestCase.Checked;
            setting.AutoAddTestCases = this.menuItemAutoAddTestCases.Checked;
            setting.AutoDeleteTestCases = this.menuItemAutoDeleteTestCases.Checked;
            setting.AutoFillCells = this.menuItemAutoFillCells.Checked;
            Table.Instance.UpdateTable();
        }

        private void MenuItemAboutClick(object sender, System.EventArgs e)
        {
            new AboutBox();
        }

        #endregion
    }
}
