/*
 * Main window with three tabs: a folder tree, a list for checking and fixing file extensions, and
 * a file list with check boxes for batch renaming. All per-folder work depends on p_strTrvPath. It
 * is set from the shared ClassDir only when the user switches to the extension or file tab. Each
 * switch also rebuilds that tab's list from disk. Rename, open, ZIP and batch actions then join
 * p_strTrvPath with the selected row's name. The Help menu only opens separate modal tool dialogs.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using NT_EXT;
using GMM_SUB;
using System.IO;
using System.Diagnostics;
using System.Reflection;

namespace 極窓Mobile {
	/// <summary>
	/// FormMain の概要の説明です。
	/// </summary>
	public class FormMain : System.Windows.Forms.Form {
		private System.Windows.Forms.Button btnChange;
		private System.Windows.Forms.ComboBox cboExt;
		private System.Windows.Forms.Button btnCheck;
		private System.Windows.Forms.TextBox txtInfo;
		private System.Windows.Forms.TabControl tabMain;
		private System.Windows.Forms.TabPage tbpExt;
		private System.Windows.Forms.ListView lsvExt;
		private System.Windows.Forms.ColumnHeader columnHeader1;
		private System.Windows.Forms.ColumnHeader columnHeader2;
		private System.Windows.Forms.ColumnHeader columnHeader3;
		private System.Windows.Forms.TextBox txtExt;
		private System.Windows.Forms.TabPage tbpPath;
		private System.Windows.Forms.TreeView trvDir;
		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.MenuItem mnuFile;
		private System.Windows.Forms.MenuItem mnuExit;
		private System.Windows.Forms.MenuItem mnuHelp;
		private System.Windows.Forms.MenuItem mnuAbout;
		private System.Windows.Forms.ImageList imageList1;
		private System.Windows.Forms.ImageList iglFolder;
		private System.Windows.Forms.MenuItem menuItem1;
		private System.Windows.Forms.MenuItem mnuAll;
		private System.Windows.Forms.MenuItem mnuFileReplace;
		private System.Windows.Forms.StatusBar stbMain;
		private System.Windows.Forms.TextBox txtNum;
		private System.Windows.Forms.ContextMenu contextMenu1;
		private System.Windows.Forms.MenuItem mnuPopRename;
		private System.Windows.Forms.MenuItem mnuRename;
		/// <summary>
		/// Sort direction for lsvExt, flipped on every header click whatever the column; lsvFile
		/// has its own flag.
		/// </summary>
		private bool m_bolLsvExt_Sort;
		private System.Windows.Forms.MenuItem menuItem5;
		private System.Windows.Forms.MenuItem menuItem2;
		private System.Windows.Forms.MenuItem mnuMS;
		private System.Windows.Forms.MenuItem mnuFileNumber;
		private System.Windows.Forms.TabPage tbpFile;
		private System.Windows.Forms.TextBox txtInfoSub;
		private System.Windows.Forms.ListView lsvFile;
		private System.Windows.Forms.ColumnHeader columnHeader4;
		private System.Windows.Forms.ColumnHeader columnHeader5;
		private System.Windows.Forms.ColumnHeader columnHeader6;
		private System.Windows.Forms.MenuItem mnuExtList;
		private System.Windows.Forms.MenuItem mnuUnitConvert;
		private System.Windows.Forms.MenuItem mnuStopWatch;
		private System.Windows.Forms.MenuItem mnuCalendar;
		private System.Windows.Forms.MenuItem mnuFileChange;
		private System.Windows.Forms.MenuItem mnuMemo;
		private System.Windows.Forms.MenuItem mnuOpen;
		private System.Windows.Forms.MenuItem mnuPopOpen;
		private System.Windows.Forms.MenuItem mnuTextEnc;
		private System.Windows.Forms.MenuItem mnuNP;
		private System.Windows.Forms.MenuItem mnuFileAdd;
		private System.Windows.Forms.MenuItem mnuCheck;
		private System.Windows.Forms.MenuItem mnuCheck_ON;
		private System.Windows.Forms.MenuItem mnuCheck_OFF;
		private System.Windows.Forms.MenuItem mnuFileCut;
		private bool m_bolLsvFile_Sort;
		private System.Windows.Forms.MenuItem mnuZipExtend;
		private System.Windows.Forms.ImageList imageListIcon16;
		private System.Windows.Forms.ImageList imageListIcon32;
		/// <summary>
		/// Folder whose files the two lists show, always ending in a backslash so a file name can
		/// be appended directly; it stays null until the extension or file tab is first selected.
		/// </summary>
		public string p_strTrvPath;

		private System.ComponentModel.IContainer components;

		public FormMain() {
			InitializeComponent();
		}
		/// <summary>
		/// Shared folder-tree helper: it fills trvDir at load, answers select and expand events,
		/// and supplies the path used when a list tab is opened.
		/// </summary>
		ClassDir m_clsFolder = new ClassDir();

		/// <summary>
		/// 使用されているリソースに後処理を実行します。
		/// </summary>
		protected override void Dispose( bool disposing ) {
			// The designer-owned components are released only on an explicit dispose, not from a
			// finalizer.
			if( disposing ) {
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows フォーム デザイナで生成されたコード 
		/// <summary>
		/// デザイナ サポートに必要なメソッドです。
		/// このメソッドの内容をコード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormMain));
            this.btnChange = new System.Windows.Forms.Button();
            this.cboExt = new System.Windows.Forms.ComboBox();
            this.btnCheck = new System.Windows.Forms.Button();
            this.txtInfo = new System.Windows.Forms.TextBox();
            this.tabMain = new System.Windows.Forms.TabControl();
            this.tbpPath = new System.Windows.Forms.TabPage();
            this.trvDir = new System.Windows.Forms.TreeView();
            this.imageListIcon16 = new System.Windows.Forms.ImageList();
            this.tbpExt = new System.Windows.Forms.TabPage();
            this.txtInfoSub = new System.Windows.Forms.TextBox();
            this.txtNum = new System.Windows.Forms.TextBox();
            this.lsvExt = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.contextMenu1 = new System.Windows.Forms.ContextMenu();
            this.mnuCheck = new System.Windows.Forms.MenuItem();
            this.mnuCheck_ON = new System.Windows.Forms.MenuItem();
            this.mnuCheck_OFF = new System.Windows.Forms.MenuItem();
            this.mnuPopRename = new System.Windows.Forms.MenuItem();
            this.mnuPopOpen = new System.Windows.Forms.MenuItem();
            this.mnuZipExtend = new System.Windows.Forms.MenuItem();
            this.txtExt = new System.Windows.Forms.TextBox();
            this.tbpFile = new System.Windows.Forms.TabPage();
            this.lsvFile = new System.Windows.Forms.ListView();
            this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader6 = new System.Windows.Forms.ColumnHeader();
            this.iglFolder = new System.Windows.Forms.ImageList();
            this.mainMenu1 = new System.Windows.Forms.MainMenu();
            this.mnuFile = new System.Windows.Forms.MenuItem();
            this.mnuRename = new System.Windows.Forms.MenuItem();
            this.mnuOpen = new System.Windows.Forms.MenuItem();
            this.menuItem5 = new System.Windows.Forms.MenuItem();
            this.mnuAll = new System.Windows.Forms.MenuItem();
            this.mnuFileCut = new System.Windows.Forms.MenuItem();
            this.mnuFileReplace = new System.Windows.Forms.MenuItem();
            this.mnuFileAdd = new System.Windows.Forms.MenuItem();
            this.mnuFileNumber = new System.Windows.Forms.MenuItem();
            this.mnuFileChange = new System.Windows.Forms.MenuItem();
            this.menuItem1 = new System.Windows.Forms.MenuItem();
            this.mnuExit = new System.Windows.Forms.MenuItem();
            this.mnuHelp = new System.Windows.Forms.MenuItem();
            this.mnuAbout = new System.Windows.Forms.MenuItem();
            this.mnuExtList = new System.Windows.Forms.MenuItem();
            this.menuItem2 = new System.Windows.Forms.MenuItem();
            this.mnuMS = new System.Windows.Forms.MenuItem();
            this.mnuNP = new System.Windows.Forms.MenuItem();
            this.mnuUnitConvert = new System.Windows.Forms.MenuItem();
            this.mnuStopWatch = new System.Windows.Forms.MenuItem();
            this.mnuCalendar = new System.Windows.Forms.MenuItem();
            this.mnuMemo = new System.Windows.Forms.MenuItem();
            this.mnuTextEnc = new System.Windows.Forms.MenuItem();
            this.imageList1 = new System.Windows.Forms.ImageList();
            this.stbMain = new System.Windows.Forms.StatusBar();
            this.imageListIcon32 = new System.Windows.Forms.ImageList();
            this.tabMain.SuspendLayout();
            this.tbpPath.SuspendLayout();
            this.tbpExt.SuspendLayout();
            this.tbpFile.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnChange
            // 
            this.btnChange.Location = new System.Drawing.Point(192, 0);
            this.btnChange.Name = "btnChange";
            this.btnChange.Size = new System.Drawing.Size(47, 22);
            this.btnChange.TabIndex = 11;
            this.btnChange.Text = "変換";
            this.btnChange.Click += new System.EventHandler(this.btnChange_Click);
            // 
            // cboExt
            // 
            this.cboExt.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDown;
            this.cboExt.Location = new System.Drawing.Point(121, 0);
            this.cboExt.Name = "cboExt";
            this.cboExt.Size = new System.Drawing.Size(71, 22);
            this.cboExt.TabIndex = 10;
            // 
            // btnCheck
            // 
            this.btnCheck.Location = new System.Drawing.Point(58, 0);
            this.btnCheck.Name = "btnCheck";
            this.btnCheck.Size = new System.Drawing.Size(42, 22);
            this.btnCheck.TabIndex = 9;
            this.btnCheck.Text = "判別";
            this.btnCheck.Click += new System.EventHandler(this.btnCheck_Click);
            // 
            // txtInfo
            // 
            this.txtInfo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
			this.txtInfo.BackColor = System.Drawing.SystemColors.Info;

			this.txtInfo.Location = new System.Drawing.Point(1, 23);
            this.txtInfo.Multiline = true;
            this.txtInfo.Name = "txtInfo";
            this.txtInfo.ReadOnly = true;
            this.txtInfo.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtInfo.Size = new System.Drawing.Size(230, 21);
            this.txtInfo.TabIndex = 13;
            // 
            // tabMain
            // 
            this.tabMain.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.tabMain.Controls.Add(this.tbpPath);
            this.tabMain.Controls.Add(this.tbpExt);
            this.tabMain.Controls.Add(this.tbpFile);
            this.tabMain.Dock = System.Windows.Forms.DockStyle.None;
            this.tabMain.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.tabMain.Location = new System.Drawing.Point(0, 0);
            this.tabMain.Name = "tabMain";
            this.tabMain.SelectedIndex = 0;
            this.tabMain.Size = new System.Drawing.Size(240, 246);
            this.tabMain.TabIndex = 5;
            this.tabMain.SelectedIndexChanged += new System.EventHandler(this.tabMain_SelectedIndexChanged);
            // 
            // tbpPath
            // 
            this.tbpPath.Controls.Add(this.trvDir);
            this.tbpPath.Location = new System.Drawing.Point(0, 0);
            this.tbpPath.Name = "tbpPath";
            this.tbpPath.Size = new System.Drawing.Size(240, 221);
            this.tbpPath.Text = "パス";
            // 
            // trvDir
            // 
            this.trvDir.Dock = System.Windows.Forms.DockStyle.Fill;
            this.trvDir.ImageIndex = 0;
            this.trvDir.ImageList = this.imageListIcon16;
            this.trvDir.Location = new System.Drawing.Point(0, 0);
            this.trvDir.Name = "trvDir";
            this.trvDir.SelectedImageIndex = 0;
            this.trvDir.Size = new System.Drawing.Size(240, 221);
            this.trvDir.TabIndex = 0;
            this.trvDir.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.trvDir_AfterSelect);
            this.trvDir.AfterExpand += new System.Windows.Forms.TreeViewEventHandler(this.trvDir_AfterExpand);
            // 
            // imageListIcon16
            // 
            this.imageListIcon16.Images.Clear();
            this.imageListIcon16.Images.Add(((System.Drawing.Image)(resources.GetObject("resource"))));
            this.imageListIcon16.Images.Add(((System.Drawing.Image)(resources.GetObject("resource1"))));
            this.imageListIcon16.Images.Add(((System.Drawing.Image)(resources.GetObject("resource2"))));
            // 
            // tbpExt
            // 
            this.tbpExt.Controls.Add(this.txtInfoSub);
            this.tbpExt.Controls.Add(this.txtNum);
            this.tbpExt.Controls.Add(this.txtInfo);
            this.tbpExt.Controls.Add(this.lsvExt);
            this.tbpExt.Controls.Add(this.btnChange);
            this.tbpExt.Controls.Add(this.cboExt);
            this.tbpExt.Controls.Add(this.btnCheck);
            this.tbpExt.Controls.Add(this.txtExt);
            this.tbpExt.Location = new System.Drawing.Point(0, 0);
            this.tbpExt.Name = "tbpExt";
            this.tbpExt.Size = new System.Drawing.Size(232, 219);
            this.tbpExt.Text = "拡張子判別";
            // 
            // txtInfoSub
            // 
            this.txtInfoSub.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
			this.txtInfoSub.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(192)), ((System.Byte)(255)), ((System.Byte)(192)));
			this.txtInfoSub.Location = new System.Drawing.Point(1, 45);
            this.txtInfoSub.Multiline = true;
            this.txtInfoSub.Name = "txtInfoSub";
            this.txtInfoSub.ReadOnly = true;
            this.txtInfoSub.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtInfoSub.Size = new System.Drawing.Size(230, 36);
            this.txtInfoSub.TabIndex = 15;
            // 
            // txtNum
            // 
            this.txtNum.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(224)), ((System.Byte)(224)), ((System.Byte)(224)));
			this.txtNum.Location = new System.Drawing.Point(101, 0);
            this.txtNum.Name = "txtNum";
            this.txtNum.Size = new System.Drawing.Size(19, 21);
            this.txtNum.TabIndex = 14;
            this.txtNum.TabStop = false;
            this.txtNum.Text = "99";
            // 
            // lsvExt
            // 
            this.lsvExt.Anchor = (((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.lsvExt.Columns.Add(this.columnHeader1);
            this.lsvExt.Columns.Add(this.columnHeader2);
            this.lsvExt.Columns.Add(this.columnHeader3);
            this.lsvExt.ContextMenu = this.contextMenu1;
            this.lsvExt.FullRowSelect = true;
            this.lsvExt.Location = new System.Drawing.Point(1, 82);
            this.lsvExt.Name = "lsvExt";
            this.lsvExt.Size = new System.Drawing.Size(230, 137);
            this.lsvExt.TabIndex = 12;
            this.lsvExt.View = System.Windows.Forms.View.Details;
            this.lsvExt.SelectedIndexChanged += new System.EventHandler(this.lsvExt_SelectedIndexChanged);
            this.lsvExt.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.lsvExt_ColumnClick);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "ファイル名";
            this.columnHeader1.Width = 150;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "拡張子";
            this.columnHeader2.Width = 50;
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "履歴";
            this.columnHeader3.Width = 0;
            // 
            // contextMenu1
            // 
            this.contextMenu1.MenuItems.Add(this.mnuCheck);
            this.contextMenu1.MenuItems.Add(this.mnuPopRename);
            this.contextMenu1.MenuItems.Add(this.mnuPopOpen);
            this.contextMenu1.MenuItems.Add(this.mnuZipExtend);
            // 
            // mnuCheck
            // 
            this.mnuCheck.MenuItems.Add(this.mnuCheck_ON);
            this.mnuCheck.MenuItems.Add(this.mnuCheck_OFF);
            this.mnuCheck.Text = "チェック";
            // 
            // mnuCheck_ON
            // 
            this.mnuCheck_ON.Text = "全てON";
            this.mnuCheck_ON.Click += new System.EventHandler(this.mnuCheck_ON_Click);
            // 
            // mnuCheck_OFF
            // 
            this.mnuCheck_OFF.Text = "全てOFF";
            this.mnuCheck_OFF.Click += new System.EventHandler(this.mnuCheck_OFF_Click);
            // 
            // mnuPopRename
            // 
            this.mnuPopRename.Text = "ファイル情報の変更";
            this.mnuPopRename.Click += new System.EventHandler(this.mnuPopRename_Click);
            // 
            // mnuPopOpen
            // 
            this.mnuPopOpen.Text = "ファイルを開く";
            this.mnuPopOpen.Click += new System.EventHandler(this.mnuPopOpen_Click);
            // 
            // mnuZipExtend
            // 
            this.mnuZipExtend.Text = "ZIPファイルの展開";
            this.mnuZipExtend.Click += new System.EventHandler(this.mnuZipExtend_Click);
            // 
            // txtExt
            // 
            this.txtExt.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(192)), ((System.Byte)(255)), ((System.Byte)(255)));
			this.txtExt.Location = new System.Drawing.Point(1, 0);
            this.txtExt.Multiline = true;
            this.txtExt.Name = "txtExt";
            this.txtExt.ReadOnly = true;
            this.txtExt.Size = new System.Drawing.Size(57, 22);
            this.txtExt.TabIndex = 8;
            // 
            // tbpFile
            // 
            this.tbpFile.Controls.Add(this.lsvFile);
            this.tbpFile.Location = new System.Drawing.Point(0, 0);
            this.tbpFile.Name = "tbpFile";
            this.tbpFile.Size = new System.Drawing.Size(232, 219);
            this.tbpFile.Text = "ファイル";
            // 
            // lsvFile
            // 
            this.lsvFile.Anchor = (((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.lsvFile.CheckBoxes = true;
            this.lsvFile.Columns.Add(this.columnHeader4);
            this.lsvFile.Columns.Add(this.columnHeader5);
            this.lsvFile.Columns.Add(this.columnHeader6);
            this.lsvFile.ContextMenu = this.contextMenu1;
            this.lsvFile.FullRowSelect = true;
            this.lsvFile.Location = new System.Drawing.Point(2, 2);
            this.lsvFile.Name = "lsvFile";
            this.lsvFile.Size = new System.Drawing.Size(229, 217);
            this.lsvFile.TabIndex = 13;
            this.lsvFile.View = System.Windows.Forms.View.Details;
            this.lsvFile.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.lsvFile_ColumnClick);
            // 
            // columnHeader4
            // 
            this.columnHeader4.Text = "ファイル名";
            this.columnHeader4.Width = 150;
            // 
            // columnHeader5
            // 
            this.columnHeader5.Text = "拡張子";
            this.columnHeader5.Width = 50;
            // 
            // columnHeader6
            // 
            this.columnHeader6.Text = "履歴";
            this.columnHeader6.Width = 0;
            // 
            // iglFolder
            // 
            this.iglFolder.Images.Clear();
            this.iglFolder.Images.Add(((System.Drawing.Icon)(resources.GetObject("resource3"))));
            this.iglFolder.Images.Add(((System.Drawing.Icon)(resources.GetObject("resource4"))));
            // 
            // mainMenu1
            // 
            this.mainMenu1.MenuItems.Add(this.mnuFile);
            this.mainMenu1.MenuItems.Add(this.mnuHelp);
            // 
            // mnuFile
            // 
            this.mnuFile.MenuItems.Add(this.mnuRename);
            this.mnuFile.MenuItems.Add(this.mnuOpen);
            this.mnuFile.MenuItems.Add(this.menuItem5);
            this.mnuFile.MenuItems.Add(this.mnuAll);
            this.mnuFile.MenuItems.Add(this.menuItem1);
            this.mnuFile.MenuItems.Add(this.mnuExit);
            this.mnuFile.Text = "ファイル";
            // 
            // mnuRename
            // 
            this.mnuRename.Text = "ファイル情報の変更";
            this.mnuRename.Click += new System.EventHandler(this.mnuRename_Click);
            // 
            // mnuOpen
            // 
            this.mnuOpen.Text = "ファイルを開く";
            this.mnuOpen.Click += new System.EventHandler(this.mnuOpen_Click);
            // 
            // menuItem5
            // 
            this.menuItem5.Text = "-";
            // 
            // mnuAll
            // 
            this.mnuAll.MenuItems.Add(this.mnuFileCut);
            this.mnuAll.MenuItems.Add(this.mnuFileReplace);
            this.mnuAll.MenuItems.Add(this.mnuFileAdd);
            this.mnuAll.MenuItems.Add(this.mnuFileNumber);
            this.mnuAll.MenuItems.Add(this.mnuFileChange);
            this.mnuAll.Text = "一括処理";
            // 
            // mnuFileCut
            // 
            this.mnuFileCut.Text = "ファイル名カット";
            this.mnuFileCut.Click += new System.EventHandler(this.mnuFileCut_Click);
            // 
            // mnuFileReplace
            // 
            this.mnuFileReplace.Text = "ファイル名置換";
            this.mnuFileReplace.Click += new System.EventHandler(this.mnuFileReplace_Click);
            // 
            // mnuFileAdd
            // 
            this.mnuFileAdd.Text = "ファイル名追加";
            this.mnuFileAdd.Click += new System.EventHandler(this.mnuFileAdd_Click);
            // 
            // mnuFileNumber
            // 
            this.mnuFileNumber.Text = "ファイル名連番";
            this.mnuFileNumber.Click += new System.EventHandler(this.mnuFileNumber_Click);
            // 
            // mnuFileChange
            // 
            this.mnuFileChange.Text = "ファイル名変換";
            this.mnuFileChange.Click += new System.EventHandler(this.mnuFileChange_Click);
            // 
            // menuItem1
            // 
            this.menuItem1.Text = "-";
            // 
            // mnuExit
            // 
            this.mnuExit.Text = "終了";
            this.mnuExit.Click += new System.EventHandler(this.mnuClose_Click);
            // 
            // mnuHelp
            // 
            this.mnuHelp.MenuItems.Add(this.mnuAbout);
            this.mnuHelp.MenuItems.Add(this.mnuExtList);
            this.mnuHelp.MenuItems.Add(this.menuItem2);
            this.mnuHelp.MenuItems.Add(this.mnuMS);
            this.mnuHelp.MenuItems.Add(this.mnuNP);
            this.mnuHelp.MenuItems.Add(this.mnuUnitConvert);
            this.mnuHelp.MenuItems.Add(this.mnuStopWatch);
            this.mnuHelp.MenuItems.Add(this.mnuCalendar);
            this.mnuHelp.MenuItems.Add(this.mnuMemo);
            this.mnuHelp.MenuItems.Add(this.mnuTextEnc);
            this.mnuHelp.Text = "ヘルプ";
            // 
            // mnuAbout
            // 
            this.mnuAbout.Text = "バージョン情報";
            this.mnuAbout.Click += new System.EventHandler(this.mnuAbout_Click);
            // 
            // mnuExtList
            // 
            this.mnuExtList.Text = "対応拡張子";
            this.mnuExtList.Click += new System.EventHandler(this.mnuExtList_Click);
            // 
            // menuItem2
            // 
            this.menuItem2.Text = "-";
            // 
            // mnuMS
            // 
            this.mnuMS.Text = "ＭＳ＋＋";
            this.mnuMS.Click += new System.EventHandler(this.mnuMS_Click);
            // 
            // mnuNP
            // 
            this.mnuNP.Text = "ナンプレ";
            this.mnuNP.Click += new System.EventHandler(this.mnuNP_Click);
            // 
            // mnuUnitConvert
            // 
            this.mnuUnitConvert.Text = "単位変換";
            this.mnuUnitConvert.Click += new System.EventHandler(this.mnuUnitConvert_Click);
            // 
            // mnuStopWatch
            // 
            this.mnuStopWatch.Text = "ストップウォッチ";
            this.mnuStopWatch.Click += new System.EventHandler(this.mnuStopWatch_Click);
            // 
            // mnuCalendar
            // 
            this.mnuCalendar.Text = "カレンダー";
            this.mnuCalendar.Click += new System.EventHandler(this.mnuCalendar_Click);
            // 
            // mnuMemo
            // 
            this.mnuMemo.Text = "メモ帳";
            this.mnuMemo.Click += new System.EventHandler(this.mnuMemo_Click);
            // 
            // mnuTextEnc
            // 
            this.mnuTextEnc.Text = "テキスト暗号";
            this.mnuTextEnc.Click += new System.EventHandler(this.mnuTextEnc_Click);
            // 
            // imageList1
            // 
            this.imageList1.ImageSize = new System.Drawing.Size(16, 16);
            // 
            // stbMain
            // 
            this.stbMain.Location = new System.Drawing.Point(0, 246);
            this.stbMain.Name = "stbMain";
            this.stbMain.Size = new System.Drawing.Size(240, 22);
            // 
            // imageListIcon32
            // 
            this.imageListIcon32.ImageSize = new System.Drawing.Size(32, 32);
            this.imageListIcon32.Images.Clear();
            this.imageListIcon32.Images.Add(((System.Drawing.Image)(resources.GetObject("resource5"))));
            this.imageListIcon32.Images.Add(((System.Drawing.Image)(resources.GetObject("resource6"))));
            this.imageListIcon32.Images.Add(((System.Drawing.Image)(resources.GetObject("resource7"))));
            // 
            // FormMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(240, 268);
            this.Controls.Add(this.stbMain);
            this.Controls.Add(this.tabMain);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Menu = this.mainMenu1;
            this.Name = "FormMain";
            this.Text = "極窓Mobile";
            this.Load += new System.EventHandler(this.FormMain_Load);
            this.tabMain.ResumeLayout(false);
            this.tbpPath.ResumeLayout(false);
            this.tbpExt.ResumeLayout(false);
            this.tbpFile.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Closing the main form ends the menu's exit path; no state is saved here.
		/// </summary>
		private void mnuClose_Click(object sender, System.EventArgs e) {
			Close();
		}

		/// <summary>
		/// Load order: fill the tree, set menu states for tab 0 (the starting tab), then apply the
		/// language texts, then pick the icon size.
		/// </summary>
		private void FormMain_Load(object sender, System.EventArgs e) {
			Cursor.Current = Cursors.WaitCursor;
			// The tree is passed by reference to the ClassDir instance, which keeps track of it
			// for later select, expand and path calls.
			m_clsFolder.pFormLoad(ref trvDir, "マイ デバイス");
			mChangeMenuTab(0);
			mLanguage();
            Rectangle rctScreen = Screen.PrimaryScreen.Bounds;
			// Either side of 640 pixels or more switches to the 32-pixel icons; a 480x640 screen
			// gets 32-pixel icons, a 240x320 screen keeps the 16-pixel set from the designer.
			if(rctScreen.Width >= 640 || rctScreen.Height >= 640) {
				// VGA 対応
				trvDir.ImageList = imageListIcon32;
			} else {
				trvDir.ImageList = imageListIcon16;
			}
			Cursor.Current = Cursors.Default;

		}

		private void mLanguage() {
			// The language file is looked up in a Lng folder beside the running assembly and must
			// be read before any of the static ClassLanguage texts below are used.
			string strPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\Lng\\Japanese.ntlng";
			ClassLanguage.gFileRead(strPath);

			//タイトル
			this.Text = ClassLanguage.g_strCM_TITLE;
			
			
			// Indexes 0, 1 and 2 follow the order the tab pages were added in InitializeComponent,
			// the same indexes the tab switch handlers test.
			tabMain.TabPages[0].Text = ClassLanguage.g_strMN_TAB_PATH;
			tabMain.TabPages[1].Text = ClassLanguage.g_strMN_TAB_EXT;
			tabMain.TabPages[2].Text = ClassLanguage.g_strMN_TAB_FILE;

			//ファイル
			mnuFile.Text = ClassLanguage.g_strMN_MNU_FILE;
			//ファイル＞ 情報変更
			mnuRename.Text = ClassLanguage.g_strMN_MNU_FILE_INFO;
			//ファイル＞ 開く
			mnuOpen.Text = ClassLanguage.g_strMN_MNU_FILE_OPEN;
			//ファイル＞ リネーム
			mnuAll.Text = ClassLanguage.g_strMN_MNU_FILE_MULTI;
			//ファイル＞ リネーム＞置換
			mnuFileReplace.Text = ClassLanguage.g_strMN_MNU_FILE_MULTI_REPLACE;
			//ファイル＞ リネーム＞連番
			mnuFileNumber.Text = ClassLanguage.g_strMN_MNU_FILE_MULTI_NUMBER;
			//ファイル＞ リネーム＞変換
			mnuFileChange.Text = ClassLanguage.g_strMN_MNU_FILE_MULTI_CONVERT;
			//ファイル＞ 終了
			mnuExit.Text = ClassLanguage.g_strMN_MNU_FILE_END;
			
			//ヘルプ
			mnuHelp.Text = ClassLanguage.g_strMN_MNU_HELP;
			//ヘルプ＞ バージョン
			mnuAbout.Text = ClassLanguage.g_strMN_MNU_HELP_ABOUT;
			//ヘルプ＞ 対応拡張子
			mnuExtList.Text = ClassLanguage.g_strMN_MNU_HELP_EXTLIST;
			//ヘルプ＞ MS++
			mnuMS.Text = ClassLanguage.g_strMN_MNU_HELP_MS;
			//ヘルプ＞ 単位変換
			mnuUnitConvert.Text = ClassLanguage.g_strMN_MNU_HELP_UNIT;
			//ヘルプ＞ ストップウォッチ
			mnuStopWatch.Text = ClassLanguage.g_strMN_MNU_HELP_STOPWATCH;
			//ヘルプ＞ カレンダー
			mnuCalendar.Text = ClassLanguage.g_strMN_MNU_HELP_CALENDAR;
			//ヘルプ＞ メモ帳
			mnuMemo.Text = ClassLanguage.g_strMN_MNU_HELP_MEMO;
			//ヘルプ＞ テキスト暗号
			mnuTextEnc.Text = ClassLanguage.g_strMN_MNU_HELP_TEXTENC;
			//ヘルプ＞ ナンプレ
			mnuNP.Text = ClassLanguage.g_strMN_MNU_HELP_NP;

		}

		private void trvDir_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e) {
			Cursor.Current = Cursors.WaitCursor;
			// The status bar shows whatever text ClassDir returns for the newly selected node.
			stbMain.Text = m_clsFolder.pSelect(e.Node);
			Cursor.Current = Cursors.Default;
		}

		private void trvDir_AfterExpand(object sender, System.Windows.Forms.TreeViewEventArgs e) {
			Cursor.Current = Cursors.WaitCursor;
			stbMain.Text = m_clsFolder.pExpand(e.Node);
			Cursor.Current = Cursors.Default;
		}

		/// <summary>
		/// Menu states are updated first; then each list tab re-reads its folder from disk every
		/// time it is shown, so files renamed or added elsewhere appear.
		/// </summary>
		private void tabMain_SelectedIndexChanged(object sender, System.EventArgs e) {
			Cursor.Current = Cursors.WaitCursor;
			mChangeMenuTab(tabMain.SelectedIndex);

			switch(tabMain.SelectedIndex) {
				case 0:	//パス
					trvDir.Focus();
					break;
				case 1:	//拡張子
					// The trailing backslash is added here once, so every later path is built as
					// p_strTrvPath plus a bare file name.
					p_strTrvPath = m_clsFolder.pGetPath() + "\\";
					mGetExtList();
					lsvExt.Focus();
					break;
				case 2:	//ファイル
					p_strTrvPath = m_clsFolder.pGetPath() + "\\";
					mGetFileList();
					lsvFile.Focus();
					break;
			}
			Cursor.Current = Cursors.Default;

		}

		/// <summary>
		/// Only the file tab enables the batch menu, and only its list has check boxes, so the
		/// check submenu is enabled there and disabled on the extension tab. Rename and open need a
		/// list row, so they are off on the path tab.
		/// </summary>
		private void mChangeMenuTab(int intIndex) {
			switch(intIndex) {
				case 0:	//パス
					this.mnuRename.Enabled = false;
					this.mnuOpen.Enabled = false;
					this.mnuAll.Enabled = false;
					break;
				case 1:	//拡張子
					this.mnuRename.Enabled = true;
					this.mnuOpen.Enabled = true;
					this.mnuAll.Enabled = false;
					this.mnuCheck.Enabled = false;
					break;
				case 2:	//ファイル
					this.mnuRename.Enabled = true;
					this.mnuOpen.Enabled = true;
					this.mnuAll.Enabled = true;
					this.mnuCheck.Enabled = true;
					break;
			}

		}

		/// <summary>
		/// Directory.GetFiles with "*" returns files only, without subfolders or recursion. Every
		/// row starts checked, so a batch action covers the whole folder until the user clears
		/// check boxes.
		/// </summary>
		private void mGetFileList() {
			Cursor.Current = Cursors.WaitCursor;
			string[] strFullPath = Directory.GetFiles(p_strTrvPath, "*");

			lsvFile.Items.Clear();
			for(int c = 0;c < strFullPath.Length;c++) {
				ListViewItem Item = new ListViewItem();
				Item.Text = System.IO.Path.GetFileName(strFullPath[c]);
				Item.SubItems.Add(System.IO.Path.GetExtension(strFullPath[c]));
				// The third, history column is filled with an empty string and has zero width, so
				// it is hidden.
				Item.SubItems.Add("");
				Item.Checked = true;

				// GetExtension keeps the dot, so ".txt" (length 4) becomes "txt"; an empty result
				// or a lone dot is left unchanged.
				if(Item.SubItems[1].Text.Length > 1) {
					Item.SubItems[1].Text = Item.SubItems[1].Text.Substring(1);
				}
				lsvFile.Items.Add(Item);
			}

			Cursor.Current = Cursors.Default;
		}

		/// <summary>
		/// Besides the rows, the extension, candidate, result and info boxes are cleared so no
		/// result from the previous folder remains.
		/// </summary>
		private void mGetExtList() {
			Cursor.Current = Cursors.WaitCursor;
			string[] strFullPath = Directory.GetFiles(p_strTrvPath, "*");

			lsvExt.Items.Clear();
			txtExt.Text = "";
			cboExt.Items.Clear();
			cboExt.Text = "";
			txtInfo.Text = "";
			txtInfoSub.Text = "";
			for(int c = 0;c < strFullPath.Length;c++) {
				ListViewItem Item = new ListViewItem();
				Item.Text = System.IO.Path.GetFileName(strFullPath[c]);
				Item.SubItems.Add(System.IO.Path.GetExtension(strFullPath[c]));
				Item.SubItems.Add("");

				if(Item.SubItems[1].Text.Length > 1) {
					Item.SubItems[1].Text = Item.SubItems[1].Text.Substring(1);
				}
				lsvExt.Items.Add(Item);
			}

			Cursor.Current = Cursors.Default;
		}
		

		/// <summary>
		/// The check runs on the first selected row only. Both buttons stay disabled while it
		/// works, so a second check or a change cannot start in between.
		/// </summary>
		private void btnCheck_Click(object sender, System.EventArgs e) {
			if(lsvExt.Items.Count == 0) {
				return;
			}
			if(lsvExt.SelectedIndices.Count == 0) {
				return;
			}
			Cursor.Current = Cursors.WaitCursor;
			btnCheck.Enabled = false;
			btnChange.Enabled = false;

			ClassExt clsExt = new ClassExt();
			ClassExt.ST_EXT clsResult = new ClassExt.ST_EXT();

			int intNum = lsvExt.SelectedIndices[0];
			string strFile = p_strTrvPath + lsvExt.Items[intNum].Text;

			// The returned count goes to txtNum. With a count of 1, strExts is a single extension;
			// otherwise it is a comma list, so "jpg,jpeg" gives two candidates.
			int nRet = clsExt.gExtCheck(strFile, ref clsResult, "nt");
			cboExt.Items.Clear();
			txtInfo.Text = clsResult.strInfo;
			txtInfoSub.Text = clsResult.strInfoSub;
			txtNum.Text = nRet.ToString();
			if(nRet==1) {
				cboExt.Items.Add(clsResult.strExts);
			} else {
				string[] strArray = clsResult.strExts.Split(new Char [] {','});
				for(int c=0;c< strArray.Length ;c++) {
					cboExt.Items.Add(strArray[c]);
				}
			}
			// Split always returns at least one element, so index 0 exists; choosing it puts the
			// first candidate in cboExt.Text, which btnChange uses.
			cboExt.SelectedIndex = 0;

			btnCheck.Enabled = true;
			btnChange.Enabled = true;
			Cursor.Current = Cursors.Default;
		}

		private void mnuAbout_Click(object sender, System.EventArgs e) {
			FormAbout fAbout = new FormAbout();
			fAbout.ShowDialog();
		}

		private void btnChange_Click(object sender, System.EventArgs e) {
			if(lsvExt.SelectedIndices.Count == 0) {
				return;
			}
			// An empty extension (no check since the row was selected) or a '?' (the type could not
			// be settled) means no rename is done.
			if(cboExt.Text.Length == 0 || cboExt.Text.IndexOf('?') > -1) {
				return;
			}

			string strOld, strNew;
			int intNum = lsvExt.SelectedIndices[0];

			strOld = p_strTrvPath + lsvExt.Items[intNum].Text;
			// The old extension is replaced, not appended: "photo.dat" with candidate "jpg"
			// becomes "photo.jpg" in the same folder.
			strNew = p_strTrvPath + System.IO.Path.GetFileNameWithoutExtension(lsvExt.Items[intNum].Text) + "." + cboExt.Text;

			// File.Move throws if the target already exists or the source is missing; that is
			// shown and the row is left as it is. The list row is updated only once the new path
			// is confirmed to exist.
			try {
				File.Move(strOld, strNew);
			}
			catch {
				MessageBox.Show(ClassConst.p_cMSG_RENAME_ERR, ClassConst.p_cAPP_NAME, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
				return;
			}
			if(File.Exists(strNew)) {
				// The row's name and extension column are set to match the new file.
				lsvExt.Items[intNum].Text = System.IO.Path.GetFileNameWithoutExtension(lsvExt.Items[intNum].Text) + "." + cboExt.Text;
				lsvExt.Items[intNum].SubItems[1].Text = cboExt.Text;	
			}

		}

		/// <summary>
		/// Each batch handler follows the same pattern: a modal dialog collects options, and only
		/// if it reports OK are the folder, lsvFile and those options handed to ClassFile, which
		/// changes the files and rows.
		/// </summary>
		private void mnuFileReplace_Click(object sender, System.EventArgs e) {
			FormFile_Replace fReplace = new FormFile_Replace();
			fReplace.ShowDialog();
			if(fReplace.p_bolOK) {
				ClassFile.gFileReplace(p_strTrvPath, ref lsvFile, fReplace.p_strBefore, fReplace.p_strAfter, fReplace.p_intMode);
			}
		}

		/// <summary>
		/// Context menu and File menu share mRename; on the path tab neither list is chosen and
		/// nothing happens.
		/// </summary>
		private void mnuPopRename_Click(object sender, System.EventArgs e) {
			switch(tabMain.SelectedIndex) {
				case 1:
					mRename(ref lsvExt);
					break;
				case 2:
					mRename(ref lsvFile);
					break;
			}
		}

		/// <summary>
		/// ファイル情報の変更
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void mnuRename_Click(object sender, System.EventArgs e) {
			switch(tabMain.SelectedIndex) {
				case 1:
					mRename(ref lsvExt);
					break;
				case 2:
					mRename(ref lsvFile);
					break;
			}
		}

		/// <summary>
		/// Only the first selected row is renamed. After OK, the row's name and its extension
		/// column are recomputed from the new name the dialog returns, so the list matches the disk
		/// without a reload.
		/// </summary>
		private void mRename(ref ListView lsvTemp) {
			if(lsvTemp.SelectedIndices.Count == 0) {
				return;
			}
			int intNum = lsvTemp.SelectedIndices[0];
			FormFile_Rename fFile = new FormFile_Rename();
			// The rename dialog works in the folder whose files are listed, not in the status bar's
			// folder, which follows the last expanded tree node.
			fFile.p_strTrvPath = p_strTrvPath;
			fFile.p_strOld = lsvTemp.Items[intNum].Text;
			fFile.ShowDialog();
			if(fFile.p_bolOK) {
				lsvTemp.Items[intNum].SubItems[0].Text = fFile.p_strNew;
				lsvTemp.Items[intNum].SubItems[1].Text = ClassNT.gFilext(fFile.p_strNew, 2);
			}
		}

		private void mnuMS_Click(object sender, System.EventArgs e) {
			FormMS fMS = new FormMS();
			fMS.ShowDialog();
		}

		private void mnuFileNumber_Click(object sender, System.EventArgs e) {
			FormFile_Number fNum = new FormFile_Number();
			fNum.ShowDialog();
			if(fNum.p_bolOK) {
				ClassFile.gFileNumber(p_strTrvPath, ref lsvFile, fNum.p_strHed, fNum.p_strNo, fNum.p_intMode);
			}
		}

		private void mnuFileAdd_Click(object sender, System.EventArgs e) {
			FormFile_Add fAdd = new FormFile_Add();
			fAdd.ShowDialog();
			if(fAdd.p_bolOK) {
				ClassFile.gFileAdd(p_strTrvPath, ref lsvFile, fAdd.p_strHed, fAdd.p_strFoot, fAdd.p_intMode);
			}
		}

		/// <summary>
		/// Choosing another row shows its current extension and drops the old candidates, so a
		/// change always needs a fresh check for that row.
		/// </summary>
		private void lsvExt_SelectedIndexChanged(object sender, System.EventArgs e) {
			if(lsvExt.SelectedIndices.Count == 0) {
				return;
			}

			int intNum = lsvExt.SelectedIndices[0];
			txtExt.Text = lsvExt.Items[intNum].SubItems[1].Text;
			cboExt.Text = "";
			cboExt.Items.Clear();
			txtNum.Text = "→";

		}

		private void mnuExtList_Click(object sender, System.EventArgs e) {
			FormExtList fExtList = new FormExtList();
			fExtList.ShowDialog();
		}

		private void mnuUnitConvert_Click(object sender, System.EventArgs e) {
			FormUnitConvert fUnit = new FormUnitConvert();
			fUnit.ShowDialog();
		}

		/// <summary>
		/// One flag per list is flipped on every click, so clicking column 0 and then column 1
		/// sorts the second column in the opposite direction to the first.
		/// </summary>
		private void lsvExt_ColumnClick(object sender, System.Windows.Forms.ColumnClickEventArgs e) {
			m_bolLsvExt_Sort = !m_bolLsvExt_Sort;
			ClassSort.gLsvSort(ref lsvExt, e.Column, m_bolLsvExt_Sort);
		}

		private void lsvFile_ColumnClick(object sender, System.Windows.Forms.ColumnClickEventArgs e) {
			m_bolLsvFile_Sort = !m_bolLsvFile_Sort;
			ClassSort.gLsvSort(ref lsvFile, e.Column, m_bolLsvFile_Sort);
			
		}

		private void mnuStopWatch_Click(object sender, System.EventArgs e) {
			FormStopWatch fSW = new FormStopWatch();
			fSW.ShowDialog();
		}

		private void mnuCalendar_Click(object sender, System.EventArgs e) {
			FormCalendar fCal = new FormCalendar();
			fCal.ShowDialog();
		}

		private void mnuFileChange_Click(object sender, System.EventArgs e) {
			FormFile_Change fChange = new FormFile_Change();
			fChange.ShowDialog();
			if(fChange.p_bolOK) {
				ClassFile.gFileChange(p_strTrvPath, ref lsvFile, fChange.p_intKind, fChange.p_intMode);
			}
		}

		private void mnuMemo_Click(object sender, System.EventArgs e) {
			FormMemo fMemo = new FormMemo();
			fMemo.ShowDialog();
		}

		private void mnuOpen_Click(object sender, System.EventArgs e) {
			mOpen();
		}

		private void mnuPopOpen_Click(object sender, System.EventArgs e) {
			mOpen();
		}

		/// <summary>
		/// lsvTemp starts as a new empty list, so on the path tab its selection count is 0 and the
		/// method returns without opening anything.
		/// </summary>
		private void mOpen() {
			ListView lsvTemp = new ListView();
			switch(tabMain.SelectedIndex) {
				case 1:
					lsvTemp = lsvExt;
					break;
				case 2:
					lsvTemp = lsvFile;
					break;
			}
			if(lsvTemp.SelectedIndices.Count == 0) {
				return;
			}
			int intNum = lsvTemp.SelectedIndices[0];
			try {
				// The full path is built from the listed folder plus the item name. Any failure
				// to start the file is reported with a message box rather than thrown.
				System.Diagnostics.Process.Start(p_strTrvPath + lsvTemp.Items[intNum].Text, "");
			}
			catch {
				MessageBox.Show("ファイルのオープンに失敗しました。");
			}
		}

		private void mnuTextEnc_Click(object sender, System.EventArgs e) {
			FormTextEnc fTextEnc = new FormTextEnc();
			fTextEnc.ShowDialog();
		}

		private void mnuNP_Click(object sender, System.EventArgs e) {
			FormNumberPlace fNP = new FormNumberPlace();
			fNP.ShowDialog();
		}

		/// <summary>
		/// As in mOpen, the empty placeholder list makes the loop run zero times on the path tab.
		/// </summary>
		private void mnuCheck_ON_Click(object sender, System.EventArgs e) {
			ListView lsvTemp = new ListView();
			switch(tabMain.SelectedIndex) {
				case 1:
					lsvTemp = lsvExt;
					break;
				case 2:
					lsvTemp = lsvFile;
					break;
			}
			for(int c=0;c<lsvTemp.Items.Count;c++) {
				lsvTemp.Items[c].Checked = true;
			}

		}

		/// <summary>
		/// Clears every check box in the current tab's list.
		/// </summary>
		private void mnuCheck_OFF_Click(object sender, System.EventArgs e) {
			ListView lsvTemp = new ListView();
			switch(tabMain.SelectedIndex) {
				case 1:
					lsvTemp = lsvExt;
					break;
				case 2:
					lsvTemp = lsvFile;
					break;
			}
			for(int c=0;c<lsvTemp.Items.Count;c++) {
				lsvTemp.Items[c].Checked = false;
			}
		}

		/// <summary>
		/// The two integers from the dialog are passed unchanged to ClassFile.gFileCut together
		/// with the folder and lsvFile.
		/// </summary>
		private void mnuFileCut_Click(object sender, System.EventArgs e) {
			FormFile_Cut fCut = new FormFile_Cut();
			fCut.ShowDialog();
			if(fCut.p_bolOK) {
				ClassFile.gFileCut(p_strTrvPath, ref lsvFile, fCut.p_intHed, fCut.p_intFoot);
			}
		}

		private void mnuZipExtend_Click(object sender, System.EventArgs e) {
			ListView lsvTemp = new ListView();
			FormZIP fZIP = new FormZIP();
			switch(tabMain.SelectedIndex) {
				case 1:
					lsvTemp = lsvExt;
					break;
				case 2:
					lsvTemp = lsvFile;
					break;
			}
			if(lsvTemp.SelectedIndices.Count == 0) {
				return;
			}
			// The extension column is compared in lower case, so "ARC.ZIP" passes; any other
			// extension ends the handler without showing the dialog.
			if(lsvTemp.Items[lsvTemp.SelectedIndices[0]].SubItems[1].Text.ToLower() != "zip") {
				return;
			}
			// The ZIP dialog gets the full path of the selected archive, built like every other
			// path from the listed folder and the row name.
			fZIP.p_strZipPath = p_strTrvPath + lsvTemp.Items[lsvTemp.SelectedIndices[0]].Text;
			fZIP.ShowDialog();
		}

	}
}
