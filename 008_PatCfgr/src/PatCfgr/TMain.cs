/*
 * Main window of a pattern configurator: it opens a pattern set through iPat, loads a
 * configuration file, and lists that file's named configurations in cbbCfg. Choosing one fills
 * PlList, and SetDataToTree splits it into two views. Inactive patterns sit in hpTree under one
 * node per country. Active ones sit in lvActivPlates, grouped by country. Activating or
 * deactivating moves an item between the two views and switches its state through
 * iPat.SetPatState, while bCfgChanged and bDataChanged record unsaved edits. Recent files, the
 * last file and the last configuration round-trip through Cfg in OnLoadCfg and OnSaveCfg, and
 * OnLocalization must fill szStatMsg before SetStatus reads it.
 */
#pragma warning disable 1591

namespace PatCfgr
{
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Drawing;
	using System.Windows.Forms;
	using System.IO;
	using System.Resources;

	using dNet;
	using Oblelin.PatCfgrManaged;

	internal partial class TMain : Form
	{
		private System.Windows.Forms.ImageList StatImg;
		private System.Windows.Forms.OpenFileDialog dlgOpen;
		private System.Windows.Forms.SaveFileDialog dlgSave;
		private System.Windows.Forms.StatusStrip sbStatus;
		private System.Windows.Forms.ToolStripStatusLabel sbLabel1;
		private System.Windows.Forms.ToolStripStatusLabel sbLabel2;
		private System.Windows.Forms.ContextMenuStrip pmSaveToBin;
		private System.Windows.Forms.ToolStripMenuItem pmiSaveToBinToolStripMenuItem;
		private System.Windows.Forms.MenuStrip MainMenu;
		private System.Windows.Forms.ToolStripMenuItem miFile;
		private System.Windows.Forms.ToolStripMenuItem miOpen;
		private System.Windows.Forms.ToolStripMenuItem miSave;
		private System.Windows.Forms.ToolStripMenuItem miSaveAs;
		private System.Windows.Forms.ToolStripSeparator miSeparator1;
		private System.Windows.Forms.ToolStripMenuItem miExit;
		private System.Windows.Forms.ToolStripMenuItem miOptions;
		private System.Windows.Forms.ToolStripMenuItem miLanguage;
		private System.Windows.Forms.ToolStripMenuItem miHistory;
		private System.Windows.Forms.ToolStripMenuItem miHistory_5;
		private System.Windows.Forms.ToolStripMenuItem miHistory_10;
		private System.Windows.Forms.ToolStripMenuItem miHistory_15;
		private System.Windows.Forms.ToolStripMenuItem miHelp;
		private System.Windows.Forms.ToolStripMenuItem miAbout;
		private System.Windows.Forms.ToolStripMenuItem miHelpContent;
		private System.Windows.Forms.ToolStrip tsMain;
		private System.Windows.Forms.ToolStripSplitButton btOpen;
		private System.Windows.Forms.ToolStripButton btSave;
		private System.Windows.Forms.ToolStripSeparator tsSeparator1;
		private System.Windows.Forms.ToolStripButton btHelp;
		private System.Windows.Forms.ToolStripSeparator tsSeparator2;
		private System.Windows.Forms.ToolStripLabel lbVersion;
		private System.Windows.Forms.GroupBox gbFiles;
		private System.Windows.Forms.Label lbCfgFile;
		private System.Windows.Forms.Label lbCfgFileName;
		private System.Windows.Forms.Label lbAvCfgs;
		private System.Windows.Forms.ComboBox cbbCfg;
		private System.Windows.Forms.Label ldPatList;
		private System.Windows.Forms.TreeView hpTree;
		private System.Windows.Forms.ImageList ilStates;
		private RTControls.RTButton btAddPl;
		private RTControls.RTButton btRmvPl;
		private RTControls.RTButton btRmvGroup;
		private RTControls.RTButton btRmvAll;
		private RTControls.RTButton btCfgSave;
		private RTControls.RTButton btCfgDel;
		private System.Windows.Forms.Label lbActivePats;
		private System.Windows.Forms.ListView lvActivPlates;
		private System.Windows.Forms.ColumnHeader ImgColumn;
		private System.Windows.Forms.ColumnHeader PictColumn;
		private System.Windows.Forms.ColumnHeader DscColumn;
		private System.Windows.Forms.ImageList ilFlags;
		private System.ComponentModel.IContainer components = null;

		private TMainCfg Cfg;
		private dNet.TFormCtrls Ctrls;
		private TManager Mng;
		private readonly dNet.TFormCtrls CfgSave = new dNet.TFormCtrls();
		private readonly Oblelin.PatCfgrManaged.LoggerHandle Logger = new Oblelin.PatCfgrManaged.LoggerHandle();

		private string AppDirectory;
		private string CfgFileName;
		private string LastFileName;
		private string LastCfgName;
		private string PatPath;

		/// <summary>
		/// Status captions indexed by TStatusState, sized by its Last member and filled in
		/// OnLocalization.
		/// </summary>
		private string[] szStatMsg = new string[(int)TStatusState.Last];
		/// <summary>
		/// Dialog titles, file filters and prompts filled in OnLocalization; entry 4 is a format
		/// string taking the missing file name, and entry 5 is the unsaved-data prompt.
		/// </summary>
		private string[] szCommonMsg = new string[6];
		private unsafe Oblelin.IDscTree* CfgTree = null;
		/// <summary>
		/// Unmanaged configuration tree handed to iPat.LoadPatStates when a configuration is
		/// chosen.
		/// </summary>
		private unsafe Oblelin.IDscTree* CurPatCfgs = null;

		private TPatterns iPat;

		private bool      bLang = false;
		private bool      bFileLoaded = false;
		private bool      bDataChanged = false;
		private bool      bCfgChanged = false;
		/// <summary>
		/// Width subtracted from the list view's client width to size DscColumn.
		/// </summary>
		private int       XSizeDelta;
		private int       MaxHistoryCount;

		private List<string>   History = new List<string>();
		/// <summary>
		/// Every pattern of the current configuration, refilled by iPat.GetPatList; each item's
		/// Active flag decides which view shows it.
		/// </summary>
		private List<TPatItem> PlList  = new List<TPatItem>();

		/// <summary>
		/// Bold copy of the tree font for country nodes, created on first draw and then reused.
		/// </summary>
		private System.Drawing.Font CountryFont = null;

		#region Clean Code
		private void CleanUp()
		{
			// Ctrls is detached before the designer components are disposed.
			Ctrls.Detach();
			if (components != null)
			{
				components.Dispose();
			}
		}
		#endregion
		#region Form Designer generated code
		#pragma warning restore 1591

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TMain));
			this.sbStatus = new System.Windows.Forms.StatusStrip();
			this.sbLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
			this.sbLabel2 = new System.Windows.Forms.ToolStripStatusLabel();
			this.StatImg = new System.Windows.Forms.ImageList(this.components);
			this.MainMenu = new System.Windows.Forms.MenuStrip();
			this.miFile = new System.Windows.Forms.ToolStripMenuItem();
			this.miOpen = new System.Windows.Forms.ToolStripMenuItem();
			this.miSave = new System.Windows.Forms.ToolStripMenuItem();
			this.miSaveAs = new System.Windows.Forms.ToolStripMenuItem();
			this.miSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.miExit = new System.Windows.Forms.ToolStripMenuItem();
			this.miOptions = new System.Windows.Forms.ToolStripMenuItem();
			this.miLanguage = new System.Windows.Forms.ToolStripMenuItem();
			this.miHistory = new System.Windows.Forms.ToolStripMenuItem();
			this.miHistory_5 = new System.Windows.Forms.ToolStripMenuItem();
			this.miHistory_10 = new System.Windows.Forms.ToolStripMenuItem();
			this.miHistory_15 = new System.Windows.Forms.ToolStripMenuItem();
			this.miHelp = new System.Windows.Forms.ToolStripMenuItem();
			this.miAbout = new System.Windows.Forms.ToolStripMenuItem();
			this.miHelpContent = new System.Windows.Forms.ToolStripMenuItem();
			this.tsMain = new System.Windows.Forms.ToolStrip();
			this.btOpen = new System.Windows.Forms.ToolStripSplitButton();
			this.btSave = new System.Windows.Forms.ToolStripButton();
			this.tsSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.btHelp = new System.Windows.Forms.ToolStripButton();
			this.tsSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.lbVersion = new System.Windows.Forms.ToolStripLabel();
			this.gbFiles = new System.Windows.Forms.GroupBox();
			this.cbbCfg = new System.Windows.Forms.ComboBox();
			this.lbAvCfgs = new System.Windows.Forms.Label();
			this.lbCfgFileName = new System.Windows.Forms.Label();
			this.lbCfgFile = new System.Windows.Forms.Label();
			this.hpTree = new System.Windows.Forms.TreeView();
			this.ilFlags = new System.Windows.Forms.ImageList(this.components);
			this.ilStates = new System.Windows.Forms.ImageList(this.components);
			this.btAddPl = new RTControls.RTButton();
			this.lbActivePats = new System.Windows.Forms.Label();
			this.lvActivPlates = new System.Windows.Forms.ListView();
			this.ImgColumn = new System.Windows.Forms.ColumnHeader();
			this.PictColumn = new System.Windows.Forms.ColumnHeader();
			this.DscColumn = new System.Windows.Forms.ColumnHeader();
			this.pmSaveToBin = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.pmiSaveToBinToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.btRmvPl = new RTControls.RTButton();
			this.btRmvGroup = new RTControls.RTButton();
			this.btCfgSave = new RTControls.RTButton();
			this.btCfgDel = new RTControls.RTButton();
			this.dlgOpen = new System.Windows.Forms.OpenFileDialog();
			this.dlgSave = new System.Windows.Forms.SaveFileDialog();
			this.btRmvAll = new RTControls.RTButton();
			this.ldPatList = new System.Windows.Forms.Label();
			this.sbStatus.SuspendLayout();
			this.MainMenu.SuspendLayout();
			this.tsMain.SuspendLayout();
			this.gbFiles.SuspendLayout();
			this.pmSaveToBin.SuspendLayout();
			this.SuspendLayout();
			// 
			// sbStatus
			// 
			this.sbStatus.GripStyle = System.Windows.Forms.ToolStripGripStyle.Visible;
			this.sbStatus.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.sbLabel1,
            this.sbLabel2});
			this.sbStatus.Location = new System.Drawing.Point(0, 559);
			this.sbStatus.Name = "sbStatus";
			this.sbStatus.Padding = new System.Windows.Forms.Padding(1, 0, 19, 0);
			this.sbStatus.Size = new System.Drawing.Size(913, 22);
			this.sbStatus.TabIndex = 0;
			this.sbStatus.Text = "statusStrip1";
			// 
			// sbLabel1
			// 
			this.sbLabel1.AutoSize = false;
			this.sbLabel1.BorderSides = ((System.Windows.Forms.ToolStripStatusLabelBorderSides)((((System.Windows.Forms.ToolStripStatusLabelBorderSides.Left | System.Windows.Forms.ToolStripStatusLabelBorderSides.Top)| System.Windows.Forms.ToolStripStatusLabelBorderSides.Right)| System.Windows.Forms.ToolStripStatusLabelBorderSides.Bottom)));
			this.sbLabel1.BorderStyle = System.Windows.Forms.Border3DStyle.SunkenOuter;
			this.sbLabel1.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.sbLabel1.Margin = new System.Windows.Forms.Padding(0, 3, 0, 0);
			this.sbLabel1.Name = "sbLabel1";
			this.sbLabel1.Size = new System.Drawing.Size(150, 19);
			this.sbLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// sbLabel2
			// 
			this.sbLabel2.AutoSize = false;
			this.sbLabel2.BorderSides = ((System.Windows.Forms.ToolStripStatusLabelBorderSides)((((System.Windows.Forms.ToolStripStatusLabelBorderSides.Left | System.Windows.Forms.ToolStripStatusLabelBorderSides.Top)| System.Windows.Forms.ToolStripStatusLabelBorderSides.Right)| System.Windows.Forms.ToolStripStatusLabelBorderSides.Bottom)));
			this.sbLabel2.BorderStyle = System.Windows.Forms.Border3DStyle.SunkenOuter;
			this.sbLabel2.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.sbLabel2.Margin = new System.Windows.Forms.Padding(0, 3, 0, 0);
			this.sbLabel2.Name = "sbLabel2";
			this.sbLabel2.Size = new System.Drawing.Size(743, 19);
			this.sbLabel2.Spring = true;
			this.sbLabel2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// StatImg
			// 
			this.StatImg.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("StatImg.ImageStream")));
			this.StatImg.TransparentColor = System.Drawing.Color.Magenta;
			this.StatImg.Images.SetKeyName(0, "Ready.ico");
			this.StatImg.Images.SetKeyName(1, "Load.ico");
			this.StatImg.Images.SetKeyName(2, "Edit.ico");
			this.StatImg.Images.SetKeyName(3, "Error.ico");
			this.StatImg.Images.SetKeyName(4, "Warn.ico");
			this.StatImg.Images.SetKeyName(5, "Info.ico");
			// 
			// MainMenu
			// 
			this.MainMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miFile,
            this.miOptions,
            this.miHelp});
			this.MainMenu.Location = new System.Drawing.Point(0, 0);
			this.MainMenu.Name = "MainMenu";
			this.MainMenu.Padding = new System.Windows.Forms.Padding(8, 2, 0, 2);
			this.MainMenu.Size = new System.Drawing.Size(913, 26);
			this.MainMenu.TabIndex = 1;
			// 
			// miFile
			// 
			this.miFile.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.miFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miOpen,
            this.miSave,
            this.miSaveAs,
            this.miSeparator1,
            this.miExit});
			this.miFile.Name = "miFile";
			this.miFile.Size = new System.Drawing.Size(54, 22);
			this.miFile.Text = "Файл";
			// 
			// miOpen
			// 
			this.miOpen.Enabled = false;
			this.miOpen.Image = ((System.Drawing.Image)(resources.GetObject("miOpen.Image")));
			this.miOpen.Name = "miOpen";
			this.miOpen.Size = new System.Drawing.Size(211, 22);
			this.miOpen.Text = "Открыть";
			this.miOpen.Click += new System.EventHandler(this.btOpen_Click);
			// 
			// miSave
			// 
			this.miSave.Enabled = false;
			this.miSave.Image = ((System.Drawing.Image)(resources.GetObject("miSave.Image")));
			this.miSave.Name = "miSave";
			this.miSave.Size = new System.Drawing.Size(211, 22);
			this.miSave.Text = "Сохранить";
			this.miSave.Click += new System.EventHandler(this.btSave_Click);
			// 
			// miSaveAs
			// 
			this.miSaveAs.Enabled = false;
			this.miSaveAs.Image = ((System.Drawing.Image)(resources.GetObject("miSaveAs.Image")));
			this.miSaveAs.Name = "miSaveAs";
			this.miSaveAs.Size = new System.Drawing.Size(211, 22);
			this.miSaveAs.Text = "Сохранить как ...";
			this.miSaveAs.Click += new System.EventHandler(this.miSaveAs_Click);
			// 
			// miSeparator1
			// 
			this.miSeparator1.Name = "miSeparator1";
			this.miSeparator1.Size = new System.Drawing.Size(208, 6);
			// 
			// miExit
			// 
			this.miExit.Image = ((System.Drawing.Image)(resources.GetObject("miExit.Image")));
			this.miExit.Name = "miExit";
			this.miExit.Size = new System.Drawing.Size(211, 22);
			this.miExit.Text = "Выход";
			this.miExit.Click += new System.EventHandler(this.miExit_Click);
			// 
			// miOptions
			// 
			this.miOptions.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miLanguage,
            this.miHistory});
			this.miOptions.Name = "miOptions";
			this.miOptions.Size = new System.Drawing.Size(92, 22);
			this.miOptions.Text = "Настройки";
			// 
			// miLanguage
			// 
			this.miLanguage.Name = "miLanguage";
			this.miLanguage.Size = new System.Drawing.Size(212, 22);
			this.miLanguage.Text = "Язык";
			// 
			// miHistory
			// 
			this.miHistory.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miHistory_5,
            this.miHistory_10,
            this.miHistory_15});
			this.miHistory.Name = "miHistory";
			this.miHistory.Size = new System.Drawing.Size(212, 22);
			this.miHistory.Text = "История загрузок";
			// 
			// miHistory_5
			// 
			this.miHistory_5.Name = "miHistory_5";
			this.miHistory_5.Size = new System.Drawing.Size(187, 22);
			this.miHistory_5.Text = "5 Элементов";
			// 
			// miHistory_10
			// 
			this.miHistory_10.Name = "miHistory_10";
			this.miHistory_10.Size = new System.Drawing.Size(187, 22);
			this.miHistory_10.Text = "10 Элементов";
			// 
			// miHistory_15
			// 
			this.miHistory_15.Name = "miHistory_15";
			this.miHistory_15.Size = new System.Drawing.Size(187, 22);
			this.miHistory_15.Text = "15 Элементов";
			// 
			// miHelp
			// 
			this.miHelp.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miAbout,
            this.miHelpContent});
			this.miHelp.Name = "miHelp";
			this.miHelp.Size = new System.Drawing.Size(76, 22);
			this.miHelp.Text = "Справка";
			// 
			// miAbout
			// 
			this.miAbout.Name = "miAbout";
			this.miAbout.Size = new System.Drawing.Size(196, 22);
			this.miAbout.Text = "О программе...";
			// 
			// miHelpContent
			// 
			this.miHelpContent.Name = "miHelpContent";
			this.miHelpContent.Size = new System.Drawing.Size(196, 22);
			this.miHelpContent.Text = "Содержание";
			// 
			// tsMain
			// 
			this.tsMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btOpen,
            this.btSave,
            this.tsSeparator1,
            this.btHelp,
            this.tsSeparator2,
            this.lbVersion});
			this.tsMain.Location = new System.Drawing.Point(0, 26);
			this.tsMain.Name = "tsMain";
			this.tsMain.Size = new System.Drawing.Size(913, 25);
			this.tsMain.TabIndex = 2;
			// 
			// btOpen
			// 
			this.btOpen.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.btOpen.Enabled = false;
			this.btOpen.Image = ((System.Drawing.Image)(resources.GetObject("btOpen.Image")));
			this.btOpen.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btOpen.Name = "btOpen";
			this.btOpen.Size = new System.Drawing.Size(32, 22);
			this.btOpen.ToolTipText = "Открыть файл конфигураций";
			this.btOpen.ButtonClick += new System.EventHandler(this.btOpen_Click);
			this.btOpen.DropDownItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.btOpen_DropDownItemClicked);
			// 
			// btSave
			// 
			this.btSave.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.btSave.Enabled = false;
			this.btSave.Image = ((System.Drawing.Image)(resources.GetObject("btSave.Image")));
			this.btSave.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btSave.Name = "btSave";
			this.btSave.Size = new System.Drawing.Size(23, 22);
			this.btSave.ToolTipText = "Сохранить файл конфигураций";
			this.btSave.Click += new System.EventHandler(this.btSave_Click);
			// 
			// tsSeparator1
			// 
			this.tsSeparator1.Name = "tsSeparator1";
			this.tsSeparator1.Size = new System.Drawing.Size(6, 25);
			// 
			// btHelp
			// 
			this.btHelp.AutoToolTip = false;
			this.btHelp.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.btHelp.Image = ((System.Drawing.Image)(resources.GetObject("btHelp.Image")));
			this.btHelp.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btHelp.Name = "btHelp";
			this.btHelp.Size = new System.Drawing.Size(23, 22);
			this.btHelp.Text = "toolStripButton1";
			// 
			// tsSeparator2
			// 
			this.tsSeparator2.Name = "tsSeparator2";
			this.tsSeparator2.Size = new System.Drawing.Size(6, 25);
			// 
			// lbVersion
			// 
			this.lbVersion.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
			this.lbVersion.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.lbVersion.ForeColor = System.Drawing.Color.DarkGray;
			this.lbVersion.Name = "lbVersion";
			this.lbVersion.Size = new System.Drawing.Size(0, 22);
			this.lbVersion.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// gbFiles
			// 
			this.gbFiles.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)| System.Windows.Forms.AnchorStyles.Right)));
			this.gbFiles.Controls.Add(this.cbbCfg);
			this.gbFiles.Controls.Add(this.lbAvCfgs);
			this.gbFiles.Controls.Add(this.lbCfgFileName);
			this.gbFiles.Controls.Add(this.lbCfgFile);
			this.gbFiles.Enabled = false;
			this.gbFiles.Location = new System.Drawing.Point(0, 60);
			this.gbFiles.Margin = new System.Windows.Forms.Padding(4, 0, 4, 4);
			this.gbFiles.Name = "gbFiles";
			this.gbFiles.Padding = new System.Windows.Forms.Padding(4, 4, 4, 4);
			this.gbFiles.Size = new System.Drawing.Size(913, 87);
			this.gbFiles.TabIndex = 3;
			this.gbFiles.TabStop = false;
			// 
			// cbbCfg
			// 
			this.cbbCfg.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)| System.Windows.Forms.AnchorStyles.Right)));
			this.cbbCfg.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbbCfg.Enabled = false;
			this.cbbCfg.FormattingEnabled = true;
			this.cbbCfg.Location = new System.Drawing.Point(200, 49);
			this.cbbCfg.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
			this.cbbCfg.Name = "cbbCfg";
			this.cbbCfg.Size = new System.Drawing.Size(703, 24);
			this.cbbCfg.TabIndex = 6;
			this.cbbCfg.SelectedIndexChanged += new System.EventHandler(this.cbbCfg_SelectedIndexChanged);
			// 
			// lbAvCfgs
			// 
			this.lbAvCfgs.AutoSize = true;
			this.lbAvCfgs.Location = new System.Drawing.Point(7, 53);
			this.lbAvCfgs.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.lbAvCfgs.Name = "lbAvCfgs";
			this.lbAvCfgs.Size = new System.Drawing.Size(180, 17);
			this.lbAvCfgs.TabIndex = 5;
			this.lbAvCfgs.Text = "Доступные конфигурации";
			// 
			// lbCfgFileName
			// 
			this.lbCfgFileName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)| System.Windows.Forms.AnchorStyles.Right)));
			this.lbCfgFileName.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lbCfgFileName.Location = new System.Drawing.Point(200, 20);
			this.lbCfgFileName.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.lbCfgFileName.Name = "lbCfgFileName";
			this.lbCfgFileName.Size = new System.Drawing.Size(704, 26);
			this.lbCfgFileName.TabIndex = 3;
			this.lbCfgFileName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lbCfgFile
			// 
			this.lbCfgFile.AutoSize = true;
			this.lbCfgFile.Location = new System.Drawing.Point(7, 25);
			this.lbCfgFile.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.lbCfgFile.Name = "lbCfgFile";
			this.lbCfgFile.Size = new System.Drawing.Size(143, 17);
			this.lbCfgFile.TabIndex = 2;
			this.lbCfgFile.Text = "Файл конфигураций";
			// 
			// hpTree
			// 
			this.hpTree.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)| System.Windows.Forms.AnchorStyles.Left)));
			this.hpTree.DrawMode = System.Windows.Forms.TreeViewDrawMode.OwnerDrawText;
			this.hpTree.Font = new System.Drawing.Font("Courier New", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.hpTree.ForeColor = System.Drawing.SystemColors.WindowText;
			this.hpTree.HideSelection = false;
			this.hpTree.ImageIndex = 0;
			this.hpTree.ImageList = this.ilFlags;
			this.hpTree.Indent = 27;
			this.hpTree.ItemHeight = 25;
			this.hpTree.Location = new System.Drawing.Point(8, 172);
			this.hpTree.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
			this.hpTree.Name = "hpTree";
			this.hpTree.SelectedImageIndex = 1;
			this.hpTree.ShowNodeToolTips = true;
			this.hpTree.Size = new System.Drawing.Size(323, 377);
			this.hpTree.TabIndex = 4;
			this.hpTree.DrawNode += new System.Windows.Forms.DrawTreeNodeEventHandler(this.hpTree_DrawNode);
			this.hpTree.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.hpTree_AfterSelect);
			// 
			// ilFlags
			// 
			this.ilFlags.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ilFlags.ImageStream")));
			this.ilFlags.TransparentColor = System.Drawing.Color.Fuchsia;
			this.ilFlags.Images.SetKeyName(0, "");
			this.ilFlags.Images.SetKeyName(1, "");
			this.ilFlags.Images.SetKeyName(2, "");
			this.ilFlags.Images.SetKeyName(3, "");
			this.ilFlags.Images.SetKeyName(4, "");
			this.ilFlags.Images.SetKeyName(5, "");
			this.ilFlags.Images.SetKeyName(6, "");
			this.ilFlags.Images.SetKeyName(7, "");
			this.ilFlags.Images.SetKeyName(8, "");
			this.ilFlags.Images.SetKeyName(9, "");
			this.ilFlags.Images.SetKeyName(10, "");
			this.ilFlags.Images.SetKeyName(11, "");
			this.ilFlags.Images.SetKeyName(12, "");
			this.ilFlags.Images.SetKeyName(13, "");
			this.ilFlags.Images.SetKeyName(14, "");
			this.ilFlags.Images.SetKeyName(15, "");
			this.ilFlags.Images.SetKeyName(16, "");
			this.ilFlags.Images.SetKeyName(17, "");
			this.ilFlags.Images.SetKeyName(18, "");
			this.ilFlags.Images.SetKeyName(19, "");
			this.ilFlags.Images.SetKeyName(20, "");
			this.ilFlags.Images.SetKeyName(21, "");
			this.ilFlags.Images.SetKeyName(22, "");
			this.ilFlags.Images.SetKeyName(23, "");
			this.ilFlags.Images.SetKeyName(24, "");
			this.ilFlags.Images.SetKeyName(25, "");
			this.ilFlags.Images.SetKeyName(26, "");
			this.ilFlags.Images.SetKeyName(27, "");
			this.ilFlags.Images.SetKeyName(28, "");
			this.ilFlags.Images.SetKeyName(29, "");
			this.ilFlags.Images.SetKeyName(30, "");
			this.ilFlags.Images.SetKeyName(31, "");
			this.ilFlags.Images.SetKeyName(32, "");
			this.ilFlags.Images.SetKeyName(33, "");
			this.ilFlags.Images.SetKeyName(34, "");
			this.ilFlags.Images.SetKeyName(35, "");
			this.ilFlags.Images.SetKeyName(36, "");
			this.ilFlags.Images.SetKeyName(37, "");
			this.ilFlags.Images.SetKeyName(38, "");
			this.ilFlags.Images.SetKeyName(39, "");
			this.ilFlags.Images.SetKeyName(40, "");
			this.ilFlags.Images.SetKeyName(41, "");
			this.ilFlags.Images.SetKeyName(42, "");
			this.ilFlags.Images.SetKeyName(43, "");
			this.ilFlags.Images.SetKeyName(44, "");
			this.ilFlags.Images.SetKeyName(45, "");
			this.ilFlags.Images.SetKeyName(46, "");
			this.ilFlags.Images.SetKeyName(47, "");
			this.ilFlags.Images.SetKeyName(48, "");
			this.ilFlags.Images.SetKeyName(49, "");
			this.ilFlags.Images.SetKeyName(50, "");
			this.ilFlags.Images.SetKeyName(51, "");
			this.ilFlags.Images.SetKeyName(52, "");
			this.ilFlags.Images.SetKeyName(53, "");
			this.ilFlags.Images.SetKeyName(54, "");
			this.ilFlags.Images.SetKeyName(55, "");
			this.ilFlags.Images.SetKeyName(56, "");
			this.ilFlags.Images.SetKeyName(57, "");
			this.ilFlags.Images.SetKeyName(58, "");
			this.ilFlags.Images.SetKeyName(59, "");
			this.ilFlags.Images.SetKeyName(60, "");
			this.ilFlags.Images.SetKeyName(61, "");
			this.ilFlags.Images.SetKeyName(62, "");
			this.ilFlags.Images.SetKeyName(63, "");
			this.ilFlags.Images.SetKeyName(64, "");
			this.ilFlags.Images.SetKeyName(65, "");
			this.ilFlags.Images.SetKeyName(66, "");
			this.ilFlags.Images.SetKeyName(67, "");
			this.ilFlags.Images.SetKeyName(68, "");
			this.ilFlags.Images.SetKeyName(69, "");
			this.ilFlags.Images.SetKeyName(70, "");
			this.ilFlags.Images.SetKeyName(71, "");
			this.ilFlags.Images.SetKeyName(72, "");
			this.ilFlags.Images.SetKeyName(73, "");
			this.ilFlags.Images.SetKeyName(74, "");
			this.ilFlags.Images.SetKeyName(75, "");
			this.ilFlags.Images.SetKeyName(76, "");
			this.ilFlags.Images.SetKeyName(77, "");
			this.ilFlags.Images.SetKeyName(78, "");
			this.ilFlags.Images.SetKeyName(79, "");
			this.ilFlags.Images.SetKeyName(80, "");
			this.ilFlags.Images.SetKeyName(81, "");
			this.ilFlags.Images.SetKeyName(82, "");
			this.ilFlags.Images.SetKeyName(83, "");
			this.ilFlags.Images.SetKeyName(84, "");
			this.ilFlags.Images.SetKeyName(85, "");
			this.ilFlags.Images.SetKeyName(86, "");
			this.ilFlags.Images.SetKeyName(87, "");
			this.ilFlags.Images.SetKeyName(88, "");
			this.ilFlags.Images.SetKeyName(89, "");
			this.ilFlags.Images.SetKeyName(90, "");
			this.ilFlags.Images.SetKeyName(91, "");
			this.ilFlags.Images.SetKeyName(92, "");
			this.ilFlags.Images.SetKeyName(93, "");
			this.ilFlags.Images.SetKeyName(94, "");
			this.ilFlags.Images.SetKeyName(95, "");
			this.ilFlags.Images.SetKeyName(96, "");
			this.ilFlags.Images.SetKeyName(97, "");
			this.ilFlags.Images.SetKeyName(98, "");
			this.ilFlags.Images.SetKeyName(99, "");
			this.ilFlags.Images.SetKeyName(100, "");
			this.ilFlags.Images.SetKeyName(101, "");
			this.ilFlags.Images.SetKeyName(102, "");
			this.ilFlags.Images.SetKeyName(103, "");
			this.ilFlags.Images.SetKeyName(104, "");
			this.ilFlags.Images.SetKeyName(105, "");
			this.ilFlags.Images.SetKeyName(106, "");
			this.ilFlags.Images.SetKeyName(107, "");
			this.ilFlags.Images.SetKeyName(108, "");
			this.ilFlags.Images.SetKeyName(109, "");
			this.ilFlags.Images.SetKeyName(110, "");
			this.ilFlags.Images.SetKeyName(111, "");
			this.ilFlags.Images.SetKeyName(112, "");
			this.ilFlags.Images.SetKeyName(113, "");
			this.ilFlags.Images.SetKeyName(114, "");
			this.ilFlags.Images.SetKeyName(115, "");
			this.ilFlags.Images.SetKeyName(116, "");
			this.ilFlags.Images.SetKeyName(117, "");
			this.ilFlags.Images.SetKeyName(118, "");
			this.ilFlags.Images.SetKeyName(119, "");
			this.ilFlags.Images.SetKeyName(120, "");
			this.ilFlags.Images.SetKeyName(121, "");
			this.ilFlags.Images.SetKeyName(122, "");
			this.ilFlags.Images.SetKeyName(123, "");
			this.ilFlags.Images.SetKeyName(124, "");
			this.ilFlags.Images.SetKeyName(125, "");
			this.ilFlags.Images.SetKeyName(126, "");
			this.ilFlags.Images.SetKeyName(127, "");
			this.ilFlags.Images.SetKeyName(128, "");
			this.ilFlags.Images.SetKeyName(129, "");
			this.ilFlags.Images.SetKeyName(130, "");
			this.ilFlags.Images.SetKeyName(131, "");
			this.ilFlags.Images.SetKeyName(132, "");
			this.ilFlags.Images.SetKeyName(133, "");
			this.ilFlags.Images.SetKeyName(134, "");
			this.ilFlags.Images.SetKeyName(135, "");
			this.ilFlags.Images.SetKeyName(136, "");
			this.ilFlags.Images.SetKeyName(137, "");
			this.ilFlags.Images.SetKeyName(138, "");
			this.ilFlags.Images.SetKeyName(139, "");
			this.ilFlags.Images.SetKeyName(140, "");
			this.ilFlags.Images.SetKeyName(141, "");
			this.ilFlags.Images.SetKeyName(142, "");
			this.ilFlags.Images.SetKeyName(143, "");
			this.ilFlags.Images.SetKeyName(144, "");
			this.ilFlags.Images.SetKeyName(145, "");
			this.ilFlags.Images.SetKeyName(146, "");
			this.ilFlags.Images.SetKeyName(147, "");
			this.ilFlags.Images.SetKeyName(148, "");
			this.ilFlags.Images.SetKeyName(149, "");
			this.ilFlags.Images.SetKeyName(150, "");
			this.ilFlags.Images.SetKeyName(151, "");
			this.ilFlags.Images.SetKeyName(152, "");
			this.ilFlags.Images.SetKeyName(153, "");
			this.ilFlags.Images.SetKeyName(154, "");
			this.ilFlags.Images.SetKeyName(155, "");
			this.ilFlags.Images.SetKeyName(156, "");
			this.ilFlags.Images.SetKeyName(157, "");
			this.ilFlags.Images.SetKeyName(158, "");
			this.ilFlags.Images.SetKeyName(159, "");
			this.ilFlags.Images.SetKeyName(160, "");
			this.ilFlags.Images.SetKeyName(161, "");
			this.ilFlags.Images.SetKeyName(162, "");
			this.ilFlags.Images.SetKeyName(163, "");
			this.ilFlags.Images.SetKeyName(164, "");
			this.ilFlags.Images.SetKeyName(165, "");
			this.ilFlags.Images.SetKeyName(166, "");
			this.ilFlags.Images.SetKeyName(167, "");
			this.ilFlags.Images.SetKeyName(168, "");
			this.ilFlags.Images.SetKeyName(169, "");
			this.ilFlags.Images.SetKeyName(170, "");
			this.ilFlags.Images.SetKeyName(171, "");
			this.ilFlags.Images.SetKeyName(172, "");
			this.ilFlags.Images.SetKeyName(173, "");
			this.ilFlags.Images.SetKeyName(174, "");
			this.ilFlags.Images.SetKeyName(175, "");
			this.ilFlags.Images.SetKeyName(176, "");
			this.ilFlags.Images.SetKeyName(177, "");
			this.ilFlags.Images.SetKeyName(178, "");
			this.ilFlags.Images.SetKeyName(179, "");
			this.ilFlags.Images.SetKeyName(180, "");
			this.ilFlags.Images.SetKeyName(181, "");
			this.ilFlags.Images.SetKeyName(182, "");
			this.ilFlags.Images.SetKeyName(183, "");
			this.ilFlags.Images.SetKeyName(184, "");
			this.ilFlags.Images.SetKeyName(185, "");
			this.ilFlags.Images.SetKeyName(186, "");
			this.ilFlags.Images.SetKeyName(187, "");
			this.ilFlags.Images.SetKeyName(188, "");
			this.ilFlags.Images.SetKeyName(189, "");
			this.ilFlags.Images.SetKeyName(190, "");
			this.ilFlags.Images.SetKeyName(191, "");
			this.ilFlags.Images.SetKeyName(192, "");
			this.ilFlags.Images.SetKeyName(193, "");
			this.ilFlags.Images.SetKeyName(194, "");
			this.ilFlags.Images.SetKeyName(195, "");
			this.ilFlags.Images.SetKeyName(196, "");
			this.ilFlags.Images.SetKeyName(197, "");
			this.ilFlags.Images.SetKeyName(198, "");
			this.ilFlags.Images.SetKeyName(199, "");
			this.ilFlags.Images.SetKeyName(200, "");
			this.ilFlags.Images.SetKeyName(201, "");
			this.ilFlags.Images.SetKeyName(202, "");
			this.ilFlags.Images.SetKeyName(203, "");
			this.ilFlags.Images.SetKeyName(204, "");
			this.ilFlags.Images.SetKeyName(205, "");
			this.ilFlags.Images.SetKeyName(206, "");
			this.ilFlags.Images.SetKeyName(207, "");
			this.ilFlags.Images.SetKeyName(208, "");
			this.ilFlags.Images.SetKeyName(209, "");
			this.ilFlags.Images.SetKeyName(210, "");
			this.ilFlags.Images.SetKeyName(211, "");
			this.ilFlags.Images.SetKeyName(212, "");
			this.ilFlags.Images.SetKeyName(213, "");
			this.ilFlags.Images.SetKeyName(214, "");
			this.ilFlags.Images.SetKeyName(215, "");
			this.ilFlags.Images.SetKeyName(216, "");
			this.ilFlags.Images.SetKeyName(217, "");
			this.ilFlags.Images.SetKeyName(218, "");
			this.ilFlags.Images.SetKeyName(219, "");
			this.ilFlags.Images.SetKeyName(220, "");
			this.ilFlags.Images.SetKeyName(221, "");
			this.ilFlags.Images.SetKeyName(222, "");
			this.ilFlags.Images.SetKeyName(223, "");
			this.ilFlags.Images.SetKeyName(224, "");
			this.ilFlags.Images.SetKeyName(225, "");
			this.ilFlags.Images.SetKeyName(226, "");
			this.ilFlags.Images.SetKeyName(227, "");
			this.ilFlags.Images.SetKeyName(228, "");
			this.ilFlags.Images.SetKeyName(229, "");
			this.ilFlags.Images.SetKeyName(230, "");
			this.ilFlags.Images.SetKeyName(231, "");
			this.ilFlags.Images.SetKeyName(232, "");
			this.ilFlags.Images.SetKeyName(233, "");
			this.ilFlags.Images.SetKeyName(234, "");
			this.ilFlags.Images.SetKeyName(235, "");
			this.ilFlags.Images.SetKeyName(236, "");
			this.ilFlags.Images.SetKeyName(237, "");
			this.ilFlags.Images.SetKeyName(238, "");
			this.ilFlags.Images.SetKeyName(239, "");
			this.ilFlags.Images.SetKeyName(240, "");
			this.ilFlags.Images.SetKeyName(241, "");
			this.ilFlags.Images.SetKeyName(242, "");
			this.ilFlags.Images.SetKeyName(243, "");
			this.ilFlags.Images.SetKeyName(244, "");
			this.ilFlags.Images.SetKeyName(245, "");
			this.ilFlags.Images.SetKeyName(246, "");
			this.ilFlags.Images.SetKeyName(247, "xUSSR.bmp");
			this.ilFlags.Images.SetKeyName(248, "Abh.ico");
			this.ilFlags.Images.SetKeyName(249, "Ost.ico");
			this.ilFlags.Images.SetKeyName(250, "Pmr.ico");
			// 
			// ilStates
			// 
			this.ilStates.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ilStates.ImageStream")));
			this.ilStates.TransparentColor = System.Drawing.Color.Fuchsia;
			this.ilStates.Images.SetKeyName(0, "Sel.bmp");
			// 
			// btAddPl
			// 
			this.btAddPl.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btAddPl.BackgroundImage")));
			this.btAddPl.Coloring = ((byte)(15));
			this.btAddPl.Enabled = false;
			this.btAddPl.FocusColor = System.Drawing.SystemColors.ControlText;
			this.btAddPl.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.btAddPl.Granularity = ((byte)(5));
			this.btAddPl.HighLight = ((byte)(10));
			this.btAddPl.Location = new System.Drawing.Point(340, 197);
			this.btAddPl.LockState = false;
			this.btAddPl.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
			this.btAddPl.Name = "btAddPl";
			this.btAddPl.ShadeColor = System.Drawing.Color.Silver;
			this.btAddPl.Size = new System.Drawing.Size(136, 43);
			this.btAddPl.TabIndex = 5;
			this.btAddPl.Text = "Активировать шаблон(ы)";
			this.btAddPl.UseVisualStyleBackColor = true;
			this.btAddPl.Click += new System.EventHandler(this.btAddPl_Click);
			// 
			// lbActivePats
			// 
			this.lbActivePats.AutoSize = true;
			this.lbActivePats.Location = new System.Drawing.Point(487, 154);
			this.lbActivePats.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.lbActivePats.Name = "lbActivePats";
			this.lbActivePats.Size = new System.Drawing.Size(137, 17);
			this.lbActivePats.TabIndex = 10;
			this.lbActivePats.Text = "Активные шаблоны";
			// 
			// lvActivPlates
			// 
			this.lvActivPlates.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)| System.Windows.Forms.AnchorStyles.Left)| System.Windows.Forms.AnchorStyles.Right)));
			this.lvActivPlates.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.ImgColumn,
            this.PictColumn,
            this.DscColumn});
			this.lvActivPlates.ContextMenuStrip = this.pmSaveToBin;
			this.lvActivPlates.FullRowSelect = true;
			this.lvActivPlates.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.lvActivPlates.Location = new System.Drawing.Point(484, 172);
			this.lvActivPlates.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
			this.lvActivPlates.MultiSelect = false;
			this.lvActivPlates.Name = "lvActivPlates";
			this.lvActivPlates.OwnerDraw = true;
			this.lvActivPlates.Size = new System.Drawing.Size(420, 377);
			this.lvActivPlates.SmallImageList = this.ilStates;
			this.lvActivPlates.TabIndex = 11;
			this.lvActivPlates.UseCompatibleStateImageBehavior = false;
			this.lvActivPlates.View = System.Windows.Forms.View.Details;
			this.lvActivPlates.DrawColumnHeader += new System.Windows.Forms.DrawListViewColumnHeaderEventHandler(this.lvActivPlates_DrawColumnHeader);
			this.lvActivPlates.SizeChanged += new System.EventHandler(this.lvActivPlates_SizeChanged);
			this.lvActivPlates.ItemSelectionChanged += new System.Windows.Forms.ListViewItemSelectionChangedEventHandler(this.lvActivPlates_ItemSelectionChanged);
			this.lvActivPlates.DrawSubItem += new System.Windows.Forms.DrawListViewSubItemEventHandler(this.lvActivPlates_DrawSubItem);
			// 
			// ImgColumn
			// 
			this.ImgColumn.Text = "";
			this.ImgColumn.Width = 25;
			// 
			// PictColumn
			// 
			this.PictColumn.Text = "";
			this.PictColumn.Width = 110;
			// 
			// DscColumn
			// 
			this.DscColumn.Text = "";
			this.DscColumn.Width = 154;
			// 
			// pmSaveToBin
			// 
			this.pmSaveToBin.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.pmiSaveToBinToolStripMenuItem});
			this.pmSaveToBin.Name = "pmSaveToBin";
			this.pmSaveToBin.Size = new System.Drawing.Size(219, 26);
			this.pmSaveToBin.Opening += new System.ComponentModel.CancelEventHandler(this.pmSaveToBin_Opening);
			// 
			// pmiSaveToBinToolStripMenuItem
			// 
			this.pmiSaveToBinToolStripMenuItem.Name = "pmiSaveToBinToolStripMenuItem";
			this.pmiSaveToBinToolStripMenuItem.Size = new System.Drawing.Size(218, 22);
			this.pmiSaveToBinToolStripMenuItem.Text = "Сохранить в файл";
			this.pmiSaveToBinToolStripMenuItem.Click += new System.EventHandler(this.pmiSaveToBinToolStripMenuItem_Click);
			// 
			// btRmvPl
			// 
			this.btRmvPl.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btRmvPl.BackgroundImage")));
			this.btRmvPl.Coloring = ((byte)(15));
			this.btRmvPl.Enabled = false;
			this.btRmvPl.FocusColor = System.Drawing.SystemColors.ControlText;
			this.btRmvPl.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.btRmvPl.Granularity = ((byte)(5));
			this.btRmvPl.HighLight = ((byte)(10));
			this.btRmvPl.Location = new System.Drawing.Point(340, 267);
			this.btRmvPl.LockState = false;
			this.btRmvPl.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
			this.btRmvPl.Name = "btRmvPl";
			this.btRmvPl.ShadeColor = System.Drawing.Color.Silver;
			this.btRmvPl.Size = new System.Drawing.Size(136, 43);
			this.btRmvPl.TabIndex = 12;
			this.btRmvPl.Text = "Деактивировать шаблон";
			this.btRmvPl.UseVisualStyleBackColor = true;
			this.btRmvPl.Click += new System.EventHandler(this.btRmvPl_Click);
			// 
			// btRmvGroup
			// 
			this.btRmvGroup.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btRmvGroup.BackgroundImage")));
			this.btRmvGroup.Coloring = ((byte)(15));
			this.btRmvGroup.Enabled = false;
			this.btRmvGroup.FocusColor = System.Drawing.SystemColors.ControlText;
			this.btRmvGroup.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.btRmvGroup.Granularity = ((byte)(5));
			this.btRmvGroup.HighLight = ((byte)(10));
			this.btRmvGroup.Location = new System.Drawing.Point(340, 318);
			this.btRmvGroup.LockState = false;
			this.btRmvGroup.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
			this.btRmvGroup.Name = "btRmvGroup";
			this.btRmvGroup.ShadeColor = System.Drawing.Color.Silver;
			this.btRmvGroup.Size = new System.Drawing.Size(136, 43);
			this.btRmvGroup.TabIndex = 13;
			this.btRmvGroup.Text = "Деактивировать страну";
			this.btRmvGroup.UseVisualStyleBackColor = true;
			this.btRmvGroup.Click += new System.EventHandler(this.btRmvGroup_Click);
			// 
			// btCfgSave
			// 
			this.btCfgSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.btCfgSave.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btCfgSave.BackgroundImage")));
			this.btCfgSave.Coloring = ((byte)(15));
			this.btCfgSave.Enabled = false;
			this.btCfgSave.FocusColor = System.Drawing.SystemColors.ControlText;
			this.btCfgSave.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.btCfgSave.Granularity = ((byte)(5));
			this.btCfgSave.HighLight = ((byte)(10));
			this.btCfgSave.Location = new System.Drawing.Point(340, 439);
			this.btCfgSave.LockState = false;
			this.btCfgSave.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
			this.btCfgSave.Name = "btCfgSave";
			this.btCfgSave.ShadeColor = System.Drawing.Color.Silver;
			this.btCfgSave.Size = new System.Drawing.Size(136, 43);
			this.btCfgSave.TabIndex = 15;
			this.btCfgSave.Text = "Сохранить конфигурацию";
			this.btCfgSave.UseVisualStyleBackColor = true;
			this.btCfgSave.Click += new System.EventHandler(this.btCfgSave_Click);
			// 
			// btCfgDel
			// 
			this.btCfgDel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.btCfgDel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btCfgDel.BackgroundImage")));
			this.btCfgDel.Coloring = ((byte)(15));
			this.btCfgDel.Enabled = false;
			this.btCfgDel.FocusColor = System.Drawing.SystemColors.ControlText;
			this.btCfgDel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.btCfgDel.Granularity = ((byte)(5));
			this.btCfgDel.HighLight = ((byte)(10));
			this.btCfgDel.Location = new System.Drawing.Point(340, 490);
			this.btCfgDel.LockState = false;
			this.btCfgDel.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
			this.btCfgDel.Name = "btCfgDel";
			this.btCfgDel.ShadeColor = System.Drawing.Color.Silver;
			this.btCfgDel.Size = new System.Drawing.Size(136, 43);
			this.btCfgDel.TabIndex = 16;
			this.btCfgDel.Text = "Удалить конфигурацию";
			this.btCfgDel.UseVisualStyleBackColor = true;
			this.btCfgDel.Click += new System.EventHandler(this.btCfgDel_Click);
			// 
			// btRmvAll
			// 
			this.btRmvAll.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btRmvAll.BackgroundImage")));
			this.btRmvAll.Coloring = ((byte)(15));
			this.btRmvAll.Enabled = false;
			this.btRmvAll.FocusColor = System.Drawing.SystemColors.ControlText;
			this.btRmvAll.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.btRmvAll.Granularity = ((byte)(5));
			this.btRmvAll.HighLight = ((byte)(10));
			this.btRmvAll.Location = new System.Drawing.Point(340, 368);
			this.btRmvAll.LockState = false;
			this.btRmvAll.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
			this.btRmvAll.Name = "btRmvAll";
			this.btRmvAll.ShadeColor = System.Drawing.Color.Silver;
			this.btRmvAll.Size = new System.Drawing.Size(136, 43);
			this.btRmvAll.TabIndex = 14;
			this.btRmvAll.Text = "Деактивировать все";
			this.btRmvAll.UseVisualStyleBackColor = true;
			this.btRmvAll.Click += new System.EventHandler(this.btRmvAll_Click);
			// 
			// ldPatList
			// 
			this.ldPatList.AutoSize = true;
			this.ldPatList.Location = new System.Drawing.Point(13, 154);
			this.ldPatList.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.ldPatList.Name = "ldPatList";
			this.ldPatList.Size = new System.Drawing.Size(125, 17);
			this.ldPatList.TabIndex = 17;
			this.ldPatList.Text = "Список шаблонов";
			// 
			// TMain
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(913, 581);
			this.Controls.Add(this.btRmvAll);
			this.Controls.Add(this.ldPatList);
			this.Controls.Add(this.btCfgDel);
			this.Controls.Add(this.btCfgSave);
			this.Controls.Add(this.btRmvGroup);
			this.Controls.Add(this.btRmvPl);
			this.Controls.Add(this.lvActivPlates);
			this.Controls.Add(this.btAddPl);
			this.Controls.Add(this.lbActivePats);
			this.Controls.Add(this.hpTree);
			this.Controls.Add(this.gbFiles);
			this.Controls.Add(this.tsMain);
			this.Controls.Add(this.MainMenu);
			this.Controls.Add(this.sbStatus);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
			this.Name = "TMain";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Конфигуратор активных шаблонов";
			this.Load += new System.EventHandler(this.TMain_Load);
			this.SizeChanged += new System.EventHandler(this.TMain_SizeChanged);
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.TMain_FormClosed);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.TMain_FormClosing);
			this.sbStatus.ResumeLayout(false);
			this.sbStatus.PerformLayout();
			this.MainMenu.ResumeLayout(false);
			this.MainMenu.PerformLayout();
			this.tsMain.ResumeLayout(false);
			this.tsMain.PerformLayout();
			this.gbFiles.ResumeLayout(false);
			this.gbFiles.PerformLayout();
			this.pmSaveToBin.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Each later step sits in a finally block, so base disposal, Logger and CfgSave are
			// still disposed if an earlier step throws.
			if( disposing )
			{
				try
				{
					#region Clean Code
					CleanUp();
					#endregion
				}
				finally
				{
					try
					{
						base.Dispose(true);
					}
					finally
					{
						try
						{
							Logger.Dispose();
						}
						finally
						{
							try
							{
								CfgSave.Dispose();
							}
							finally
							{
							}
						}
					}
				}
			}
			else
				base.Dispose(false);
		}
		
		#endregion
		
		#region Private Methods

		#region Localization

		/// <summary>
		/// Adds one checkable item per available language and checks the one that matches the
		/// current language; the Language menu is disabled when there are none.
		/// </summary>
		private void SetLangMenu()
		{
			ToolStripMenuItem mi = null;

			string[] s = null;
			string str = null;

			s = Ctrls.Local.GetLanguages();
			if(s.Length > 0)
			{
				str = Ctrls.Local.GetLanguage();
				for(int i=0; i<s.Length; i++)
				{
					mi = new ToolStripMenuItem(s[i]);
					if(str.CompareTo(mi.Text) == 0)
						mi.Checked = true;

					mi.Click += new System.EventHandler(this.miSetLang_Click);

					miLanguage.DropDownItems.Add(mi);
				}
			}
			else
				miLanguage.Enabled = false;
		}

		private void OnLocalization()
		{
			string str = null;
			string str1 = null;

			// Also refreshes the version label from the product version, so it is set whenever
			// texts are reloaded.
			lbVersion.Text = "v. " + Application.ProductVersion;

			str = Ctrls.Local.GetLanguage();
			// bLang is later passed to iPat.GetPatList, so the pattern list is requested in
			// Russian only when that language is active.
			if(str.CompareTo("Russian") == 0)
				bLang = true;
			else 
				bLang = false;

			// Resets the tree to fixed-width Courier New at its current size, so the space padding
			// that SetItemText counts in "W" widths lines up.
			hpTree.Font = new Font("Courier New", hpTree.Font.Size);

			Ctrls.Local.Section("TMain");

			szCommonMsg[0] = Ctrls.Local.Key("OpenDlgTitle", "Open configuration file");
			szCommonMsg[1] = Ctrls.Local.Key("SaveDlgTitle", "Save configuration file");

			szCommonMsg[2] = Ctrls.Local.Key("PatFileTypeFilter",    "Pattern configuration files");
			szCommonMsg[3] = Ctrls.Local.Key("BinPatFileTypeFilter", "Binary configuration files");

			str    = Ctrls.Local.Key("HistoryFileNotFound1", "File `{0:}` not found.");
			str1   = Ctrls.Local.Key("HistoryFileNotFound2", "Remove reference to it?");
			szCommonMsg[4] = str + "\n" + str1;

			str    = Ctrls.Local.Key("DataChanged1", "Data has been changed.");
			str1   = Ctrls.Local.Key("DataChanged2", "Save changing?");
			szCommonMsg[5] = str + "\n" + str1;

			// Status captions come from the Common section; the texts above come from the TMain
			// section.
			Ctrls.Local.Section("Common");

			szStatMsg[(int)TStatusState.Find] = Ctrls.Local.Key("FormStatusFind",  "Find");
			szStatMsg[(int)TStatusState.Load] = Ctrls.Local.Key("FormStatusLoad",  "Load");
			szStatMsg[(int)TStatusState.Ready] = Ctrls.Local.Key("FormStatusReady", "Ready");
			szStatMsg[(int)TStatusState.Entry] = Ctrls.Local.Key("FormStatusEntry", "Entry");
			szStatMsg[(int)TStatusState.Error] = Ctrls.Local.Key("FormStatusError", "Error");
			szStatMsg[(int)TStatusState.Save] = Ctrls.Local.Key("FormStatusSave",  "Save");
			szStatMsg[(int)TStatusState.Update] = Ctrls.Local.Key("FormStatusUpdate","Update");
			szStatMsg[(int)TStatusState.Warning] = Ctrls.Local.Key("Warning",         "Warning");
			szStatMsg[(int)TStatusState.Attention] = Ctrls.Local.Key("Attention",       "Attention");

			
		}
		#endregion
	
		#region Load/Save Cfg

		/// <summary>
		/// Copies persisted settings into fields and rebuilds the history drop-down from
		/// Cfg.History.
		/// </summary>
		private void OnLoadCfg()
		{
			History.Clear();
			ClearHistoryMenu();

			MaxHistoryCount = Cfg.MaxHistoryCount;
			LastFileName    = Cfg.LastFileName;
			LastCfgName     = Cfg.LastCfgName;
			foreach(string item in Cfg.History)
			{
				History.Add(item);
			}

			LoadHistoryMenu();
		}
		/// <summary>
		/// Writes the fields back to Cfg, replacing its history list with the current one.
		/// </summary>
		private void OnSaveCfg()
		{
			Cfg.MaxHistoryCount = MaxHistoryCount;
			Cfg.LastFileName    = LastFileName;
			Cfg.LastCfgName     = LastCfgName;
			Cfg.History.Clear();
			foreach(string item in History)
			{
				Cfg.History.Add(item);
			}
		}

		#endregion
		#region Status

		private void SetStatusError(string err)
		{
			SetStatus(TStatusState.Error, err);
		}

		private void SetStatusReady()
		{
			SetStatus(TStatusState.Ready, string.Empty);
		}

		/// <summary>
		/// Any state without its own case, such as Find, Entry, Update or Attention, is shown with
		/// the error icon and caption.
		/// </summary>
		private void SetStatus(TStatusState state, string str)
		{
			sbLabel1.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
			switch(state)
			{
				case TStatusState.Load  :	sbLabel1.Image = StatImg.Images[1];
											sbLabel1.Text = szStatMsg[(int)TStatusState.Load];
											sbLabel2.ForeColor = System.Drawing.SystemColors.WindowText;
											break;
				case TStatusState.Ready :	sbLabel1.Image = StatImg.Images[0];
											sbLabel1.Text = szStatMsg[(int)TStatusState.Ready];
											sbLabel2.ForeColor = System.Drawing.SystemColors.WindowText;
											break;
				case TStatusState.Save  :	sbLabel1.Image = StatImg.Images[2];
											sbLabel1.Text = szStatMsg[(int)TStatusState.Save];
											sbLabel2.ForeColor = System.Drawing.SystemColors.WindowText;
											break;
				case TStatusState.Warning:	sbLabel1.Image = StatImg.Images[4];
											sbLabel1.Text = szStatMsg[(int)TStatusState.Warning];
											sbLabel2.ForeColor = Color.Maroon;
											break;
				default                 :	sbLabel1.Image = StatImg.Images[3];
											sbLabel1.Text = szStatMsg[(int)TStatusState.Error];
											sbLabel2.ForeColor = Color.Maroon;
											break;
			}
			sbLabel2.Text = str;
			// Pumps pending messages so the status bar repaints before a long operation that
			// follows the call.
			System.Windows.Forms.Application.DoEvents();
		}

		/// <summary>
		/// Save As and the toolbar save button follow state directly; the Save menu item is enabled
		/// only when a file is also loaded.
		/// </summary>
		private void SetSaveButtons(bool state)
		{
			miSaveAs.Enabled = state;
			btSave.Enabled   = state;
			if(state == false)
				miSave.Enabled = false;
			else if(bFileLoaded == true)
				miSave.Enabled = true;
		}
		#endregion

		#region History

		private void ClearHistoryMenu()
		{
			btOpen.DropDownItems.Clear();
		}

		/// <summary>
		/// The history drop-down is rebuilt from scratch in History order, newest first.
		/// </summary>
		private void LoadHistoryMenu() 
		{
			ClearHistoryMenu();

			int i      = 0;
			int length = History.Count;
			if(length > 0)
			{
				for(i=0; i<length; i++)
				{
					btOpen.DropDownItems.Add(History[i]);
				}
			}
		}

		private void RemoveItemFromHistory(string item)
		{
			int i = History.IndexOf(item);
			if(i != -1)
				History.RemoveAt(i);

			LoadHistoryMenu();
		}

		/// <summary>
		/// Moves n to the top of History. For example, with MaxHistoryCount 5 and five other
		/// entries, the last is dropped before n is inserted; if n is already listed it is removed
		/// first, so the count stays 5 without trimming. An empty n only removes items.
		/// </summary>
		private void RefreshHistoryMenu(string o, string n)
		{
			// old string and new string are equal
			if(o == n)
				return;

			// seek new string
			int i = History.IndexOf(n);
			if(i != -1)												// new string has been found
				History.RemoveAt(i);								// - remove it

			// check length
			if(History.Count == MaxHistoryCount)
				History.RemoveAt(MaxHistoryCount - 1);				// delete last item
			if(string.IsNullOrEmpty(n) == false)
				History.Insert(0, n);								// insert new string on first position 	

			// refresh menu
			LoadHistoryMenu();
		}

		/// <summary>
		/// Asks about unsaved data first. A missing file may be removed from History and is never
		/// loaded. After a load, RefreshHistoryMenu runs before LastFileName changes, because it
		/// compares the old name with the new one.
		/// </summary>
		private void OnHistoryMenuClick(string fileName)
		{
			string str = null;

			if(CheckForNotSavedData() == false)
				return;

			if(File.Exists(fileName) == false)
			{
				str = String.Format(szCommonMsg[4], fileName);
				if(MessageBox.Show(str, szStatMsg[(int)TStatusState.Attention],
					MessageBoxButtons.YesNo, MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes)
					RemoveItemFromHistory(fileName);
				return;
			}

			if(LoadPatCfgFile(fileName) == true)
			{
				RefreshHistoryMenu(LastFileName, fileName);
				if(LoadCfgData(LastCfgName) == true)
					SetStatusReady();
				LastFileName = fileName;
			}
		}
		#endregion

		#region Load/Save Functions

		/// <summary>
		/// Always returns true, so CheckForNotSavedData depends only on bDataChanged.
		/// </summary>
		private bool CheckForNotSavedCfg()
		{
			return true;
		}

		/// <summary>
		/// Returns true when the caller may discard current data: nothing changed, the user saved
		/// successfully, or the user chose No. Cancel returns false.
		/// </summary>
		private bool CheckForNotSavedData()
		{
			bool res = false;

			if(CheckForNotSavedCfg() == true)
			{
				if(bDataChanged == true)
				{
					switch(MessageBox.Show(szCommonMsg[5], szStatMsg[(int)TStatusState.Attention],
						MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question))
					{
						// Saving to LastFileName falls back to save-as when no file name is known.
						// A failed or cancelled save leaves the data unsaved, and stops the action.
						case System.Windows.Forms.DialogResult.Yes   : OnFileSaveClick(LastFileName);
																	   if(bDataChanged == true)
																		   return res;
																	   break;
						case System.Windows.Forms.DialogResult.No    : bDataChanged = false;
																	   break;
						default                                      : return res;
					}
				}
				res = true;
			}
			return res;
		}

		/// <summary>
		/// An empty name goes to OnFileSaveAsClick. Otherwise any existing file is renamed to a
		/// backup before saving, and any error is shown in the status bar.
		/// </summary>
		private void OnFileSaveClick(string fileName)
		{
			string prevName = null;
			string extName  = null;

			if(string.IsNullOrEmpty(fileName) == true)
			{
				OnFileSaveAsClick();
				return;
			}
			try
			{
				if(File.Exists(fileName) == true)
				{
					extName  = Path.GetExtension(fileName);
					// The backup inserts "~" after the dot of the extension: for example "a.cfg"
					// becomes "a.~cfg". Any older backup with that name is deleted first so
					// File.Move can succeed.
					prevName = Path.ChangeExtension(fileName, extName.Insert(1, "~"));
					if(File.Exists(prevName) == true)
						File.Delete(prevName);
					File.Move(fileName, prevName);
				}

				if(SavePatCfgFile(fileName) == true)
				{
					bDataChanged = false;
					SetSaveButtons(false);
					LastFileName = fileName;
				}

			}
			catch(Exception e)
			{
				SetStatusError(e.Message);
			}

		}

		/// <summary>
		/// A non-empty name is stored in LastCfgName before GetCfgsNames(false) runs; an empty name
		/// calls GetCfgsNames(true) and leaves LastCfgName unchanged.
		/// </summary>
		private bool LoadCfgData(string cfgName)
		{
			if(string.IsNullOrEmpty(cfgName))
			{
				if(GetCfgsNames(true) == false)
					return(false);
			}
			else
			{
				LastCfgName = cfgName;
				if(GetCfgsNames(false) == false)
					return(false);
			}					
			return(true);
		}
		#endregion

		#region Form

		/// <summary>
		/// Rebuilds both views from PlList. Every item's country gets a tree node even when all of
		/// its patterns are active, so DeactivatePlate can always find a parent node to return an
		/// item to.
		/// </summary>
		private void SetDataToTree()
		{
			TreeNode tn        = null;
			TreeNode ctn       = null;
			Graphics gr        = null;

			gr = hpTree.CreateGraphics();

			hpTree.Nodes.Clear();
			lvActivPlates.Items.Clear();
			lvActivPlates.Groups.Clear();

			foreach(TPatItem it in PlList)
			{
				// country is in list
				tn = FindTreeNode(it.CountryCode, false);
				if(tn == null)
				{
					// insert country
					tn            = hpTree.Nodes.Add(it.CountryCode, it.CountryName);
					tn.ForeColor  = System.Drawing.Color.Blue;
					tn.ImageIndex = TPatItem.GetCountryIndex(it.CountryCode);
					tn.SelectedImageIndex = tn.ImageIndex;
					tn.Tag = null;
				}

				// set formatted type
				SetItemText(it, gr);

				// check item in UI
				if(it.Active == true)
				{
					AddPlateToList(it);
				}
				else
				{			
					// insert item
					ctn          = tn.Nodes.Add(it.Type, it.TypeEx);

					ctn.Tag      = it;
					ctn.ToolTipText = it.Name;
				}
			}

			if(hpTree.Nodes.Count != 0)
				hpTree.SelectedNode = hpTree.Nodes[0];

			if(gr != null)
			{
				gr.Dispose();
			}
		}
		/// <summary>
		/// With mode false only top-level nodes are searched, so lookups by country code match
		/// country nodes and not pattern nodes keyed by type.
		/// </summary>
		private TreeNode FindTreeNode(string Key, bool mode)
		{
			TreeNode[] tna = hpTree.Nodes.Find(Key, mode);
			if(tna.Length != 0)
				return(tna[0]);
			return(null);
		}
		/// <summary>
		/// Pads the type with spaces until it is at least 108 pixels wide. For example, text
		/// measuring 60 px with "W" at 8 px gives 48 missing px and (48 + 8 - 1) / 8 = 6 spaces;
		/// text 108 px or wider is left as is.
		/// </summary>
		private void SetItemText(TPatItem it, Graphics g)
		{
			int   a = 0;
			int   i = 0;

			string name = it.Type;

			Size sr = g.MeasureString(name, hpTree.Font).ToSize();
			a    = sr.Width;
			if(a < 108)
			{
				a  = 108 - a;
				Size rs = g.MeasureString("W", hpTree.Font).ToSize();
				i = rs.Width;
				a = (a + i - 1)/i;
				if(a != 0)
					name = name + new string(' ', a);
			}

			it.TypeEx = name;
		}

		/// <summary>
		/// Linear search for the list group whose Name equals the item's country code, or null when
		/// that country has no group yet.
		/// </summary>
		private ListViewGroup FindCountryInList(TPatItem it)
		{
			int       i;
			ListViewGroup gi = null;

			int len = lvActivPlates.Groups.Count;
			for(i=0; i<len; i++)
			{
				gi = lvActivPlates.Groups[i];
				if(gi.Name.CompareTo(it.CountryCode) == 0)
					return(gi);
			}
			return(null);
		}

		private void AddPlateToList(TPatItem it)
		{
			ListViewItem li       = null;
			ListViewGroup gi      = null;

			// find group
			gi = FindCountryInList(it);
			if(gi == null)
			{
				// add new group
				gi = lvActivPlates.Groups.Add(it.CountryCode, it.CountryName);
			}

			// add item
			li          = new ListViewItem(gi);
			li.SubItems.Add(it.Type);
			li.SubItems.Add(it.Name);
			li.Tag = it;
			lvActivPlates.Items.Add(li);
		}

		/// <summary>
		/// A country node (null Tag) activates each child in turn. A child that activates is
		/// removed, so the index stays put; one that fails is skipped. For example, with three
		/// children where the middle fails, the loop activates, skips and activates, then ends.
		/// </summary>
		private void ActivatePlate(TreeNode node)
		{
			int       i = 0;
			TPatItem  it = null;

			if(node == null)
				return;

			if(node.Tag == null)
			{
				int count = node.Nodes.Count;
				i = 0;
				while(i < node.Nodes.Count)
				{
					ActivatePlate(node.Nodes[i]);
					if(count != node.Nodes.Count)
						count = node.Nodes.Count;
					else
						i++;
				}
				btAddPl.Enabled = false;
			}
			else
			{
				it = (TPatItem)node.Tag;
				// The views change only when iPat accepts the new state; a refused item stays in
				// the tree.
				if(iPat.SetPatState(it, true) == true)
				{
					it.Active    = true;
					bCfgChanged  = true;
					
					AddPlateToList(it);
					node.Remove();

					btRmvAll.Enabled = true;
					btCfgSave.Enabled = true;
				}
			}
		}

		/// <summary>
		/// Moves an active item back under its country node and deactivates it in iPat. Selection
		/// moves to a neighbour: removing index 2 of 3 selects the new index 1, while removing
		/// index 0 selects the item that followed it. When the group becomes empty, it is removed
		/// here only if RemoveGroup is set.
		/// </summary>
		private void DeactivatePlate(ListViewItem li, bool RemoveGroup)
		{
			TPatItem      it  = null;
			ListViewGroup g   = null;

			int           i;
			TreeNode      tn     = null;
			TreeNode      ctn    = null;

			it = (TPatItem)li.Tag;
			
			g  = li.Group;
			i  = g.Items.IndexOf(li);
			if(i >= g.Items.Count - 1)
				i = i - 1;

			lvActivPlates.Items.Remove(li);
			if(g.Items.Count != 0)
			{
				g.Items[i].Selected = true;
			}
			else if(RemoveGroup == true)
			{
				lvActivPlates.Groups.Remove(g);
				if(lvActivPlates.Items.Count != 0)
					btRmvAll.Enabled = true;
				else
					btRmvAll.Enabled = false;
			}

			tn  = FindTreeNode(it.CountryCode, false);
			ctn = tn.Nodes.Add(it.Type, it.TypeEx);
			ctn.Tag = it;
			ctn.ToolTipText = it.Name;

			btAddPl.Enabled = true;

			// deactivate patterns
			if(iPat.SetPatState(it, false) == true)
			{
				it.Active = false;
				// Once the list is empty, bCfgChanged is cleared and the configuration save button
				// is disabled.
				if(lvActivPlates.Items.Count != 0)
				{
					bCfgChanged   = true;
					btCfgSave.Enabled = true;	
				}
				else
				{
					bCfgChanged   = false;
					btCfgSave.Enabled = false;
				}
			}
		}

		/// <summary>
		/// Each call removes g.Items[0] from the list view, so the loop advances until the group is
		/// empty. The group is removed once at the end because the calls pass false.
		/// </summary>
		private void DeactivateGroup(ListViewGroup g)
		{
			while(g.Items.Count != 0)
			{
				DeactivatePlate(g.Items[0], false);
			}
			
			lvActivPlates.Groups.Remove(g);
			if(lvActivPlates.Items.Count != 0)
				btRmvAll.Enabled = true;
			else
				btRmvAll.Enabled = false;
		}
		#endregion 

		/// <summary>
		/// Language items are built before anything loads. If the last file fails to load, its name
		/// is cleared and the configuration names are still requested; a failure to open the
		/// patterns only shows a warning.
		/// </summary>
		private void TMain_Load(object sender, System.EventArgs e)
		{
			string s = null;

			SetLangMenu();

			gbFiles.Enabled    = true;
			miOpen.Enabled     = true;
			btOpen.Enabled     = true;

			if(iPat.Open(PatPath) == true)
			{
				if(LoadPatCfgFile(LastFileName) == true)
				{
					if(LoadCfgData(LastCfgName) == true)
						SetStatusReady();
				}
				else
				{
					LastFileName = string.Empty;
					LoadCfgData(LastCfgName);
				}
			}
			else
				s = "Can`t load patterns file";

			if(string.IsNullOrEmpty(s) == false)
				SetStatus(TStatusState.Warning, s);

		}

		private void miExit_Click(object sender, System.EventArgs e)
		{
			Close();
		}

		private void TMain_FormClosing(object sender, FormClosingEventArgs e)
		{
			// Closing is cancelled when the user cancels the unsaved-data prompt or the save
			// fails.
			e.Cancel = (CheckForNotSavedData() == false);
		}

		/// <summary>
		/// Clicking the language already checked does nothing.
		/// </summary>
		private void miSetLang_Click(object sender, System.EventArgs e)
		{
			ToolStripMenuItem mi = null;

			IEnumerator       it = null;
			ToolStripMenuItem mj = null;

			mi = sender as ToolStripMenuItem;
			if(mi == null)
				return;
			if(mi.Checked == true)
				return;

			it = miLanguage.DropDownItems.GetEnumerator();
			try
			{
				while(it.MoveNext())
				{
					mj = (ToolStripMenuItem)it.Current;
					if(mj.Checked == true)
						mj .Checked = false; 
				}
			}
			finally
			{
				IDisposable d = it as IDisposable;
				if(d != null)
				{
					d.Dispose();
				}
			}

			mi.Checked = true;
			Mng.SetLanguage(mi.Text);

			// Clearing LastCfgName makes the selection handler see a different name, so it reloads
			// the current configuration's pattern list after the language switch.
			if(cbbCfg.SelectedIndex != -1)
			{
				LastCfgName = string.Empty;
				cbbCfg_SelectedIndexChanged(null, null);
			}
			else
				SetStatusReady();

		}

		private void TMain_SizeChanged(object sender, System.EventArgs e)
		{
		}

		private void lvActivPlates_SizeChanged(object sender, System.EventArgs e)
		{
			DscColumn.Width = lvActivPlates.ClientSize.Width - XSizeDelta;
		}

		/// <summary>
		/// Country nodes are drawn in bold, navy or white when selected; pattern nodes get a
		/// highlight, their padded text, then their image.
		/// </summary>
		private void hpTree_DrawNode(object sender, DrawTreeNodeEventArgs e)
		{
			Brush brush = null;

			System.Drawing.Rectangle Rect;
			System.Drawing.Point     Point;

			TreeNode            node        = null;

			Point = new System.Drawing.Point(0, 0);

			node          = e.Node;
			if(node.Tag == null)
			{
				if(CountryFont == null)
					CountryFont = new System.Drawing.Font(hpTree.Font, System.Drawing.FontStyle.Bold);
				Point      = e.Bounds.Location;
				SizeF size = e.Graphics.MeasureString(node.Text, CountryFont);
				Rect       = new System.Drawing.Rectangle(Point.X, Point.Y, (int)size.Width + 7, e.Bounds.Height);
				if((e.State & System.Windows.Forms.TreeNodeStates.Selected) == TreeNodeStates.Selected)
					brush = System.Drawing.Brushes.White;
				else
					brush = System.Drawing.Brushes.Navy;
				System.Drawing.RectangleF rectangle = System.Drawing.Rectangle.Inflate(e.Bounds, -2, -3);
				e.Graphics.DrawString(node.Text, CountryFont, brush, rectangle);
			}
			else
			{
				// draw background
				if((e.State & TreeNodeStates.Selected) != 0)
				{
					brush = System.Drawing.Brushes.White;

					System.Drawing.Rectangle rectBack = System.Drawing.Rectangle.Inflate(e.Bounds, 5, 0);

					e.Graphics.FillRectangle(System.Drawing.SystemBrushes.Highlight, rectBack);
				}
				else
				{
					brush = System.Drawing.Brushes.Black;
				}
				System.Drawing.RectangleF rectangle = System.Drawing.Rectangle.Inflate(e.Bounds, -2, -3);
				e.Graphics.DrawString(node.Text, hpTree.Font, brush, rectangle);

				// check image in node
				Point  = e.Bounds.Location;
				if(e.Bounds.Height > 20)
				{
					// Centres an image assumed to be 20 px high: with ItemHeight 25 the image
					// drops by (25 - 20) / 2 = 2 px.
					Point.Y += (e.Bounds.Height - 20) / 2;
				}

				Rect = System.Drawing.Rectangle.Inflate(e.Bounds, 0, 0);
				// When the node bounds start at X -1 the image is not drawn.
				if(Rect.X == -1)
					return;

				e.Graphics.DrawImage(((TPatItem)node.Tag).Image, Point);

			}
		}

		/// <summary>
		/// A country node enables adding only when it still has inactive children; a pattern node
		/// always enables it.
		/// </summary>
		private void hpTree_AfterSelect(object sender, TreeViewEventArgs e)
		{
			if(e.Node.Tag == null)
			{
				if(e.Node.Nodes.Count == 0)
					btAddPl.Enabled = false;
				else
					btAddPl.Enabled = true;
			}
			else
			{
				btAddPl.Enabled = true;
			}
		}

		private void btAddPl_Click(object sender, System.EventArgs e)
		{
			ActivatePlate(hpTree.SelectedNode);
		}

		private void cbbCfg_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			unsafe
			{
				string str = cbbCfg.SelectedItem.ToString();
				// Nothing is reloaded when the chosen name equals LastCfgName; the delete button
				// is enabled either way.
				if(str.CompareTo(LastCfgName) != 0)
				{
					if(iPat.LoadPatStates(CurPatCfgs, str) == true)
					{
						if(iPat.GetPatList(bLang, PlList) == true)
						{
							SetDataToTree();
							LastCfgName = str;
							SetStatusReady();
						}
						else
							SetStatusError("Can not pattern list");
					}
					else
						SetStatusError("Can not load configuration");
				}
				btCfgDel.Enabled = true;
			}
		}

		private void lvActivPlates_DrawColumnHeader(object sender, DrawListViewColumnHeaderEventArgs e)
		{
			e.DrawDefault = true;
		}

		private void lvActivPlates_DrawSubItem(object sender, DrawListViewSubItemEventArgs e)
		{
			System.Drawing.Point p;
				TPatItem  it       = null;

				p      = new System.Drawing.Point(0,0);
				// Column 0 shows the selection icon or white, column 1 the pattern image centred
				// as in the tree, column 2 the default text.
				switch(e.ColumnIndex)
				{
					case 0 :	if(e.Item.Selected == true)
								{
									e.Graphics.DrawImage(ilStates.Images[0], e.Bounds.X + 3, e.Bounds.Y);
								}
								else
								{
									e.Graphics.FillRectangle(Brushes.White, e.Bounds);
								}
								break;
				case 1 :		it    = (TPatItem)e.Item.Tag;
								p     = e.Bounds.Location;
								if(e.Bounds.Height > 20)
									{
										p.Y += (e.Bounds.Height - 20) / 2;
									}
								e.Graphics.DrawImage(it.Image, p);
								break;
				case 2 :		e.DrawText();
								break;
			}
		}

		private void lvActivPlates_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
		{
			// Both remove buttons follow the selection of the changed item, while "remove all"
			// depends only on whether the list has any items.
			btRmvPl.Enabled   = e.IsSelected;
			btRmvGroup.Enabled = e.IsSelected;
			if(lvActivPlates.Items.Count != 0)
				btRmvAll.Enabled = true;
			else
				btRmvAll.Enabled = false;
		}

		private void btRmvPl_Click(object sender, System.EventArgs e)
		{
			// MultiSelect is off, so the first selected item is the only one.
			DeactivatePlate(lvActivPlates.SelectedItems[0], true);
		}

		private void btRmvGroup_Click(object sender, System.EventArgs e)
		{
			DeactivateGroup(lvActivPlates.SelectedItems[0].Group);
		}

		private void btRmvAll_Click(object sender, System.EventArgs e)
		{
			// Each DeactivateGroup call removes Groups[0], so this loop ends when no groups
			// remain.
			while(lvActivPlates.Groups.Count != 0)
			{
				DeactivateGroup(lvActivPlates.Groups[0]);
			}
		}

		private void btOpen_DropDownItemClicked(object sender, ToolStripItemClickedEventArgs e)
		{
			OnHistoryMenuClick(e.ClickedItem.Text);
		}

		private void btSave_Click(object sender, System.EventArgs e)
		{
			OnFileSaveClick(LastFileName);
		}

		private void miSaveAs_Click(object sender, System.EventArgs e)
		{
			OnFileSaveAsClick();
		}

		private void pmSaveToBin_Opening(object sender, CancelEventArgs e)
		{
			// The save-to-file context menu opens only when at least one pattern is active.
			if(lvActivPlates.Items.Count != 0)
				e.Cancel = false;
			else
				e.Cancel = true;
		}
		#endregion
	}
}
