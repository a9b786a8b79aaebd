/*
 * Shows a two-pane file browser: a drive tree on the left, filled from a WMI drive query, and a
 * details list on the right that lists the selected folder. Selecting a tree node clears its
 * children and rebuilds them through PopulateDirectory, which also refills the list through
 * PopulateFiles with sizes, dates and two columns taken from PdfXShellExtension.GetPdfXState. The
 * toolbar buttons, the path box and F5 all rebuild the whole tree and then walk it one path
 * segment at a time with expand_tree_hot_folder. The static
 * request_from_hotfolder_or_folder_selection flag makes treeView1_AfterSelect skip one
 * programmatic selection. Copy and paste share the what_to_copy field, and file transfers are
 * handed to copy_form windows given a source and a target path.
 */
namespace VelreVex
{
	using System;
	using System.Windows.Forms;
	using System.Drawing;
	using System.ComponentModel;
	using System.IO;
	using System.Management;
	using System.Globalization;
	using System.Diagnostics;
	using System.Security.Principal;

	/// <summary>
	/// The form shows mainMenu2; its edit and open items are wired to the same handlers as
	/// mainMenu1 and the list's context menu, so a change to one of those handlers affects all
	/// three menus.
	/// </summary>
	public class Explorer : System.Windows.Forms.Form
	{
		private System.Windows.Forms.MenuItem menuItem1_datei;
		private System.Windows.Forms.MenuItem menuItem2_exit;
		private System.Windows.Forms.MenuItem menuItem4_pdfapilot;
		private System.Windows.Forms.MenuItem menuItem5_konverter;
		private System.Windows.Forms.TreeView treeView_dirs;
		private System.Windows.Forms.ListView listView_files;
		private System.Windows.Forms.ImageList imageList_directory_tree;
		private System.Windows.Forms.MenuItem menuItem6_zielverzeichnisse;
		private System.Windows.Forms.MenuItem menuItem11_bearbeiten;
		private System.Windows.Forms.MenuItem menuItem7_file_copy;
		private System.Windows.Forms.MenuItem menuItem8_file_insert;
		private System.Windows.Forms.MenuItem menuItem10_file_edit;
		private System.Windows.Forms.MenuItem menuItem12_file_delete;
		private ContextMenuStrip contextMenuStrip1;
		private ToolStripMenuItem kopierenToolStripMenuItem;
		private ToolStripMenuItem einfügenToolStripMenuItem;
		private ToolStripMenuItem bearbeitenToolStripMenuItem;
		private ToolStripMenuItem loeschenToolStripMenuItem;
		private ToolStripMenuItem verschiebenToolStripMenuItem;
		private ToolStripMenuItem oeffnenToolStripMenuItem;
		private MenuItem menuItem13_file_open;
		private TableLayoutPanel tableLayoutPanel1;
		private System.ComponentModel.BackgroundWorker backgroundWorker1;
		private ToolStripMenuItem oeffnenStandardToolStripMenuItem;
		private ToolStripMenuItem oeffnenMitEditorToolStripMenuItem;
		private MenuItem menuItem6;
		private MenuItem menuItem7;
		private Panel panel1;
		private Button add_files_tohotfolder;
		private MaskedTextBox mask_field_view_of_dir;
		private Label label1;
		private Button button1test;
		private Button button2enable_hotfolder;
		private Button button3order_per_account;
		private Button button4refresh;
		private Button button5disable_hotfolder;
		private Button button6start_hotfolderrun;
		private Panel panel2_cp;
		private Label label_info_clipboard;
		private Label label_info_cp;
		private Splitter splitter1;
		private Panel panel3;
		private MenuItem menuItem14;
		private MenuItem menuItem15;
		private MenuItem menuItem16;
		private MenuItem menuItem17;
		private MenuItem menuItem18;
		private MenuItem menuItem19;
		private MenuItem menuItem20;
		private MenuItem menuItem21;
		private MenuItem menuItem22;
		private MenuItem menuItem23;
		private MenuItem menuItem24;
		private MenuItem menuItem25;
		private MenuItem menuItem26;
		private ImageList imageList_listbox;
		private MenuItem menuItem27;
		private MenuItem menuItem28;
		private MenuItem menuItem29;

		/// <summary>
		/// Holds the designer-created components (image lists, menus, context menu); Dispose
		/// releases them together.
		/// </summary>
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Set to true just before code selects a tree node itself; the next treeView1_AfterSelect
		/// clears it and returns, so that selection does not clear and reload the node a second
		/// time.
		/// </summary>
		public static bool request_from_hotfolder_or_folder_selection = false;

		/// <summary>
		/// Full path stored by the copy handlers and consumed by the paste handlers; the paste
		/// handlers reset it to an empty string after they start a copy.
		/// </summary>
		private String what_to_copy;

		/// <summary>
		/// InitializeComponent must run first because Explorer_load fills treeView_dirs and
		/// listView_files, which it creates.
		/// </summary>
		public Explorer()
		{
			//
			// Erforderlich f r die Windows Form-Designerunterst tzung
			//
			InitializeComponent();
			Explorer_load();
		}

		/// <summary>
		/// Die verwendeten Ressourcen bereinigen.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Vom Windows Form-Designer generierter Code
		/// <summary>
		/// Erforderliche Methode f r die Designerunterst tzung.
		/// Der Inhalt der Methode darf nicht mit dem Code-Editor ge ndert werden.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Windows.Forms.MainMenu mainMenu1, mainMenu2;
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Explorer));
			this.menuItem1_datei = new System.Windows.Forms.MenuItem();
			this.menuItem2_exit = new System.Windows.Forms.MenuItem();
			this.menuItem4_pdfapilot = new System.Windows.Forms.MenuItem();
			this.menuItem5_konverter = new System.Windows.Forms.MenuItem();
			this.menuItem6_zielverzeichnisse = new System.Windows.Forms.MenuItem();
			this.menuItem11_bearbeiten = new System.Windows.Forms.MenuItem();
			this.menuItem7_file_copy = new System.Windows.Forms.MenuItem();
			this.menuItem8_file_insert = new System.Windows.Forms.MenuItem();
			this.menuItem10_file_edit = new System.Windows.Forms.MenuItem();
			this.menuItem12_file_delete = new System.Windows.Forms.MenuItem();
			this.menuItem13_file_open = new System.Windows.Forms.MenuItem();
			this.menuItem6 = new System.Windows.Forms.MenuItem();
			this.menuItem7 = new System.Windows.Forms.MenuItem();
			this.menuItem14 = new System.Windows.Forms.MenuItem();
			this.menuItem15 = new System.Windows.Forms.MenuItem();
			this.menuItem16 = new System.Windows.Forms.MenuItem();
			this.menuItem17 = new System.Windows.Forms.MenuItem();
			this.menuItem18 = new System.Windows.Forms.MenuItem();
			this.menuItem19 = new System.Windows.Forms.MenuItem();
			this.menuItem20 = new System.Windows.Forms.MenuItem();
			this.menuItem21 = new System.Windows.Forms.MenuItem();
			this.menuItem22 = new System.Windows.Forms.MenuItem();
			this.menuItem23 = new System.Windows.Forms.MenuItem();
			this.menuItem24 = new System.Windows.Forms.MenuItem();
			this.menuItem25 = new System.Windows.Forms.MenuItem();
			this.menuItem26 = new System.Windows.Forms.MenuItem();
			this.menuItem27 = new System.Windows.Forms.MenuItem();
			this.menuItem28 = new System.Windows.Forms.MenuItem();
			this.menuItem29 = new System.Windows.Forms.MenuItem();
			this.treeView_dirs = new System.Windows.Forms.TreeView();
			this.imageList_directory_tree = new System.Windows.Forms.ImageList(this.components);
			this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.kopierenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.einfügenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.bearbeitenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.loeschenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.verschiebenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.oeffnenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.oeffnenStandardToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.oeffnenMitEditorToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			this.listView_files = new System.Windows.Forms.ListView();
			this.imageList_listbox = new System.Windows.Forms.ImageList(this.components);
			this.backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
			this.panel1 = new System.Windows.Forms.Panel();
			this.add_files_tohotfolder = new System.Windows.Forms.Button();
			this.mask_field_view_of_dir = new System.Windows.Forms.MaskedTextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.button1test = new System.Windows.Forms.Button();
			this.button2enable_hotfolder = new System.Windows.Forms.Button();
			this.button3order_per_account = new System.Windows.Forms.Button();
			this.button4refresh = new System.Windows.Forms.Button();
			this.button5disable_hotfolder = new System.Windows.Forms.Button();
			this.button6start_hotfolderrun = new System.Windows.Forms.Button();
			this.panel2_cp = new System.Windows.Forms.Panel();
			this.label_info_clipboard = new System.Windows.Forms.Label();
			this.label_info_cp = new System.Windows.Forms.Label();
			this.splitter1 = new System.Windows.Forms.Splitter();
			this.panel3 = new System.Windows.Forms.Panel();
			mainMenu1 = new System.Windows.Forms.MainMenu(this.components);
			mainMenu2 = new System.Windows.Forms.MainMenu(this.components);
			this.contextMenuStrip1.SuspendLayout();
			this.tableLayoutPanel1.SuspendLayout();
			this.panel1.SuspendLayout();
			this.panel2_cp.SuspendLayout();
			this.panel3.SuspendLayout();
			this.SuspendLayout();
			// 
			// mainMenu1
			// 
			mainMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
								this.menuItem1_datei,
								this.menuItem4_pdfapilot,
								this.menuItem6_zielverzeichnisse,
								this.menuItem11_bearbeiten});
			mainMenu1.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
			// 
			// menuItem1_datei
			// 
			this.menuItem1_datei.Index = 0;
			this.menuItem1_datei.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
								this.menuItem2_exit});
			this.menuItem1_datei.Text = l.kb(227);
			// 
			// menuItem2_exit
			// 
			this.menuItem2_exit.Index = 0;
			this.menuItem2_exit.Text = l.kb(234);
			this.menuItem2_exit.Click += new System.EventHandler(this.menuItem2_exit_Click);
			// 
			// menuItem4_pdfapilot
			// 
			this.menuItem4_pdfapilot.Index = 1;
			this.menuItem4_pdfapilot.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
								this.menuItem5_konverter});
			this.menuItem4_pdfapilot.Text = l.kb(243);
			// 
			// menuItem5_konverter
			// 
			this.menuItem5_konverter.Index = 0;
			this.menuItem5_konverter.Text = l.kb(250);
			this.menuItem5_konverter.Click += new System.EventHandler(this.menuItem5_konverter_Click);
			// 
			// menuItem6_zielverzeichnisse
			// 
			this.menuItem6_zielverzeichnisse.Index = 2;
			this.menuItem6_zielverzeichnisse.Text = l.kb(256);
			this.menuItem6_zielverzeichnisse.Click += new System.EventHandler(this.menuItem6_zielverzeichnisse_Click);
			// 
			// menuItem11_bearbeiten
			// 
			this.menuItem11_bearbeiten.Index = 3;
			this.menuItem11_bearbeiten.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
								this.menuItem7_file_copy,
								this.menuItem8_file_insert,
								this.menuItem10_file_edit,
								this.menuItem12_file_delete,
								this.menuItem13_file_open});
			this.menuItem11_bearbeiten.Text = l.kb(278);
			// 
			// menuItem7_file_copy
			// 
			this.menuItem7_file_copy.Index = 0;
			this.menuItem7_file_copy.Text = l.kb(287);
			this.menuItem7_file_copy.Click += new System.EventHandler(this.menuItem7_file_copy_Click);
			// 
			// menuItem8_file_insert
			// 
			this.menuItem8_file_insert.Index = 1;
			this.menuItem8_file_insert.Text = l.kb(300);
			this.menuItem8_file_insert.Click += new System.EventHandler(this.menuItem8_file_insert_Click);
			// 
			// menuItem10_file_edit
			// 
			this.menuItem10_file_edit.Index = 2;
			this.menuItem10_file_edit.Text = l.kb(314);
			this.menuItem10_file_edit.Click += new System.EventHandler(this.menuItem10_file_edit_Click);
			// 
			// menuItem12_file_delete
			// 
			this.menuItem12_file_delete.Index = 3;
			this.menuItem12_file_delete.Text = l.kb(329);
			this.menuItem12_file_delete.Click += new System.EventHandler(this.menuItem12_file_delete_Click);
			// 
			// menuItem13_file_open
			// 
			this.menuItem13_file_open.Index = 4;
			this.menuItem13_file_open.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
								this.menuItem6,
								this.menuItem7});
			this.menuItem13_file_open.Text = l.kb(342);
			this.menuItem13_file_open.Click += new System.EventHandler(this.menuItem13_file_open_Click);
			// 
			// menuItem6
			// 
			this.menuItem6.Index = 0;
			this.menuItem6.Text = l.kb(342);
			this.menuItem6.Click += new System.EventHandler(this.menuItem6_Click);
			// 
			// menuItem7
			// 
			this.menuItem7.Index = 1;
			this.menuItem7.Text = l.kb(354);
			this.menuItem7.Click += new System.EventHandler(this.menuItem7_Click);
			// 
			// mainMenu2
			// 
			mainMenu2.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
					this.menuItem14,
					this.menuItem16,
					this.menuItem18,
					this.menuItem19,
					this.menuItem27});
			mainMenu2.RightToLeft = System.Windows.Forms.RightToLeft.No;
			// 
			// menuItem14
			// 
			this.menuItem14.Index = 0;
			this.menuItem14.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
					this.menuItem15});
			this.menuItem14.Text = l.kb(227);
			// 
			// menuItem15
			// 
			this.menuItem15.Index = 0;
			this.menuItem15.Text = l.kb(234);
			this.menuItem15.Click += new System.EventHandler(this.menuItem15_Click);
			// 
			// menuItem16
			// 
			this.menuItem16.Index = 1;
			this.menuItem16.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
					this.menuItem17});
			this.menuItem16.Text = l.kb(243);
			// 
			// menuItem17
			// 
			this.menuItem17.Index = 0;
			this.menuItem17.Text = l.kb(250);
			this.menuItem17.Click += new System.EventHandler(this.menuItem17_Click);
			// 
			// menuItem18
			// 
			this.menuItem18.Index = 2;
			this.menuItem18.Text = l.kb(256);
			this.menuItem18.Click += new System.EventHandler(this.menuItem6_zielverzeichnisse_Click);
			// 
			// menuItem19
			// 
			this.menuItem19.Index = 3;
			this.menuItem19.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
					this.menuItem20,
					this.menuItem21,
					this.menuItem22,
					this.menuItem23,
					this.menuItem24});
			this.menuItem19.Text = l.kb(278);
			// 
			// menuItem20
			// 
			this.menuItem20.Index = 0;
			this.menuItem20.Text = l.kb(287);
			this.menuItem20.Click += new System.EventHandler(this.menuItem7_file_copy_Click);
			// 
			// menuItem21
			// 
			this.menuItem21.Index = 1;
			this.menuItem21.Text = l.kb(300);
			this.menuItem21.Click += new System.EventHandler(this.menuItem8_file_insert_Click);
			// 
			// menuItem22
			// 
			this.menuItem22.Index = 2;
			this.menuItem22.Text = l.kb(314);
			this.menuItem22.Click += new System.EventHandler(this.menuItem10_file_edit_Click);
			// 
			// menuItem23
			// 
			this.menuItem23.Index = 3;
			this.menuItem23.Text = l.kb(329);
			this.menuItem23.Click += new System.EventHandler(this.menuItem12_file_delete_Click);
			// 
			// menuItem24
			// 
			this.menuItem24.Index = 4;
			this.menuItem24.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
					this.menuItem25,
					this.menuItem26});
			this.menuItem24.Text = l.kb(342);
			// 
			// menuItem25
			// 
			this.menuItem25.Index = 0;
			this.menuItem25.Text = l.kb(342);
			this.menuItem25.Click += new System.EventHandler(this.menuItem13_file_open_Click);
			// 
			// menuItem26
			// 
			this.menuItem26.Index = 1;
			this.menuItem26.Text = l.kb(354);
			this.menuItem26.Click += new System.EventHandler(this.menuItem7_Click);
			// 
			// menuItem27
			// 
			this.menuItem27.Index = 4;
			this.menuItem27.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
								this.menuItem28,
								this.menuItem29});
			this.menuItem27.Text = l.kb(380);
			// 
			// menuItem28
			// 
			this.menuItem28.Index = 0;
			this.menuItem28.Text = l.kb(398);
			this.menuItem28.Click += new System.EventHandler(this.menuItem28_Click);
			// 
			// menuItem29
			// 
			this.menuItem29.Index = 1;
			this.menuItem29.Text = l.kb(412);
			this.menuItem29.Click += new System.EventHandler(this.menuItem29_Click);
			// 
			// treeView_dirs
			// 
			this.treeView_dirs.Dock = System.Windows.Forms.DockStyle.Fill;
			this.treeView_dirs.ImageIndex = 0;
			this.treeView_dirs.ImageList = this.imageList_directory_tree;
			this.treeView_dirs.Location = new System.Drawing.Point(0, 0);
			this.treeView_dirs.Name = l.kb(430);
			this.treeView_dirs.SelectedImageIndex = 0;
			this.treeView_dirs.Size = new System.Drawing.Size(326, 436);
			this.treeView_dirs.TabIndex = 2;
			this.treeView_dirs.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeView1_AfterSelect);
			// 
			// imageList_directory_tree
			// 
			this.imageList_directory_tree.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject(l.kb(440))));
			this.imageList_directory_tree.TransparentColor = System.Drawing.Color.Transparent;
			this.imageList_directory_tree.Images.SetKeyName(0, "");
			this.imageList_directory_tree.Images.SetKeyName(1, "");
			this.imageList_directory_tree.Images.SetKeyName(2, "");
			this.imageList_directory_tree.Images.SetKeyName(3, "");
			this.imageList_directory_tree.Images.SetKeyName(4, "");
			this.imageList_directory_tree.Images.SetKeyName(5, "");
			this.imageList_directory_tree.Images.SetKeyName(6, "");
			this.imageList_directory_tree.Images.SetKeyName(7, "");
			this.imageList_directory_tree.Images.SetKeyName(8, "");
			// 
			// contextMenuStrip1
			// 
			this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.kopierenToolStripMenuItem,
			this.einfügenToolStripMenuItem,
			this.bearbeitenToolStripMenuItem,
			this.loeschenToolStripMenuItem,
			this.verschiebenToolStripMenuItem,
			this.oeffnenToolStripMenuItem});
			this.contextMenuStrip1.Name = l.kb(472);
			this.contextMenuStrip1.Size = new System.Drawing.Size(159, 136);
			// 
			// kopierenToolStripMenuItem
			// 
			this.kopierenToolStripMenuItem.Name = l.kb(490);
			this.kopierenToolStripMenuItem.Size = new System.Drawing.Size(158, 22);
			this.kopierenToolStripMenuItem.Text = l.kb(287);
			this.kopierenToolStripMenuItem.Click += new System.EventHandler(this.kopierenToolStripMenuItem_Click);
			// 
			// einfügenToolStripMenuItem
			// 
			this.einfügenToolStripMenuItem.Name = l.kb(516);
			this.einfügenToolStripMenuItem.Size = new System.Drawing.Size(158, 22);
			this.einfügenToolStripMenuItem.Text = l.kb(300);
			this.einfügenToolStripMenuItem.Click += new System.EventHandler(this.einfügenToolStripMenuItem_Click);
			// 
			// bearbeitenToolStripMenuItem
			// 
			this.bearbeitenToolStripMenuItem.Name = l.kb(543);
			this.bearbeitenToolStripMenuItem.Size = new System.Drawing.Size(158, 22);
			this.bearbeitenToolStripMenuItem.Text = l.kb(314);
			this.bearbeitenToolStripMenuItem.Click += new System.EventHandler(this.bearbeitenToolStripMenuItem_Click);
			// 
			// loeschenToolStripMenuItem
			// 
			this.loeschenToolStripMenuItem.Name = l.kb(571);
			this.loeschenToolStripMenuItem.Size = new System.Drawing.Size(158, 22);
			this.loeschenToolStripMenuItem.Text = l.kb(329);
			this.loeschenToolStripMenuItem.Click += new System.EventHandler(this.loeschenToolStripMenuItem_Click);
			// 
			// verschiebenToolStripMenuItem
			// 
			this.verschiebenToolStripMenuItem.Name = l.kb(597);
			this.verschiebenToolStripMenuItem.Size = new System.Drawing.Size(158, 22);
			this.verschiebenToolStripMenuItem.Text = l.kb(626);
			this.verschiebenToolStripMenuItem.Click += new System.EventHandler(this.verschiebenToolStripMenuItem_Click);
			// 
			// oeffnenToolStripMenuItem
			// 
			this.oeffnenToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.oeffnenStandardToolStripMenuItem,
			this.oeffnenMitEditorToolStripMenuItem});
			this.oeffnenToolStripMenuItem.Name = l.kb(642);
			this.oeffnenToolStripMenuItem.Size = new System.Drawing.Size(158, 22);
			this.oeffnenToolStripMenuItem.Text = l.kb(342);
			this.oeffnenToolStripMenuItem.Click += new System.EventHandler(this.oeffnenToolStripMenuItem_Click);
			// 
			// oeffnenStandardToolStripMenuItem
			// 
			this.oeffnenStandardToolStripMenuItem.Name = l.kb(667);
			this.oeffnenStandardToolStripMenuItem.Size = new System.Drawing.Size(201, 22);
			this.oeffnenStandardToolStripMenuItem.Text = l.kb(342);
			this.oeffnenStandardToolStripMenuItem.Click += new System.EventHandler(this.oeffnenStandardToolStripMenuItem_Click);
			// 
			// oeffnenMitEditorToolStripMenuItem
			// 
			this.oeffnenMitEditorToolStripMenuItem.Name = l.kb(693);
			this.oeffnenMitEditorToolStripMenuItem.Size = new System.Drawing.Size(201, 22);
			this.oeffnenMitEditorToolStripMenuItem.Text = l.kb(354);
			this.oeffnenMitEditorToolStripMenuItem.Click += new System.EventHandler(this.oeffnenMitEditorToolStripMenuItem_Click);
			// 
			// tableLayoutPanel1
			// 
			this.tableLayoutPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
			| System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.tableLayoutPanel1.BackColor = System.Drawing.Color.Transparent;
			this.tableLayoutPanel1.ColumnCount = 1;
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel1.Controls.Add(this.listView_files, 0, 0);
			this.tableLayoutPanel1.Location = new System.Drawing.Point(332, 58);
			this.tableLayoutPanel1.Name = l.kb(730);
			this.tableLayoutPanel1.RowCount = 3;
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 8F));
			this.tableLayoutPanel1.Size = new System.Drawing.Size(960, 440);
			this.tableLayoutPanel1.TabIndex = 8;
			// 
			// listView_files
			// 
			this.listView_files.Activation = System.Windows.Forms.ItemActivation.OneClick;
			this.listView_files.BackgroundImageTiled = true;
			this.listView_files.ContextMenuStrip = this.contextMenuStrip1;
			this.listView_files.Dock = System.Windows.Forms.DockStyle.Fill;
			this.listView_files.FullRowSelect = true;
			this.listView_files.Location = new System.Drawing.Point(3, 3);
			this.listView_files.Name = l.kb(748);
			this.listView_files.ShowItemToolTips = true;
			this.listView_files.Size = new System.Drawing.Size(954, 426);
			this.listView_files.SmallImageList = this.imageList_listbox;
			this.listView_files.TabIndex = 4;
			this.listView_files.UseCompatibleStateImageBehavior = false;
			this.listView_files.View = System.Windows.Forms.View.Details;
			this.listView_files.DragDrop += new System.Windows.Forms.DragEventHandler(this.Explorer_DragDrop);
			this.listView_files.DoubleClick += new System.EventHandler(this.listView_files_DoubleClick);
			this.listView_files.KeyDown += new System.Windows.Forms.KeyEventHandler(this.listView_files_KeyDown);
			// 
			// imageList_listbox
			// 
			this.imageList_listbox.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject(l.kb(756))));
			this.imageList_listbox.TransparentColor = System.Drawing.Color.Transparent;
			this.imageList_listbox.Images.SetKeyName(0, l.kb(783));
			this.imageList_listbox.Images.SetKeyName(1, l.kb(798));
			this.imageList_listbox.Images.SetKeyName(2, l.kb(812));
			this.imageList_listbox.Images.SetKeyName(3, l.kb(826));
			// 
			// panel1
			// 
			this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.panel1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject(l.kb(839))));
			this.panel1.CausesValidation = false;
			this.panel1.Controls.Add(this.add_files_tohotfolder);
			this.panel1.Controls.Add(this.mask_field_view_of_dir);
			this.panel1.Controls.Add(this.label1);
			this.panel1.Controls.Add(this.button1test);
			this.panel1.Controls.Add(this.button2enable_hotfolder);
			this.panel1.Controls.Add(this.button3order_per_account);
			this.panel1.Controls.Add(this.button4refresh);
			this.panel1.Controls.Add(this.button5disable_hotfolder);
			this.panel1.Controls.Add(this.button6start_hotfolderrun);
			this.panel1.Location = new System.Drawing.Point(0, 0);
			this.panel1.Name = l.kb(862);
			this.panel1.Size = new System.Drawing.Size(1292, 55);
			this.panel1.TabIndex = 9;
			// 
			// add_files_tohotfolder
			// 
			this.add_files_tohotfolder.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.add_files_tohotfolder.BackgroundImage = ((System.Drawing.Image)(resources.GetObject(l.kb(869))));
			this.add_files_tohotfolder.Location = new System.Drawing.Point(1212, 3);
			this.add_files_tohotfolder.Name = l.kb(903);
			this.add_files_tohotfolder.Size = new System.Drawing.Size(75, 23);
			this.add_files_tohotfolder.TabIndex = 8;
			this.add_files_tohotfolder.Text = l.kb(921);
			this.add_files_tohotfolder.UseVisualStyleBackColor = true;
			this.add_files_tohotfolder.Click += new System.EventHandler(this.VerzeichnisSucheToolStripMenuItem_Click);
			// 
			// mask_field_view_of_dir
			// 
			this.mask_field_view_of_dir.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.mask_field_view_of_dir.Location = new System.Drawing.Point(70, 0);
			this.mask_field_view_of_dir.Name = l.kb(929);
			this.mask_field_view_of_dir.Size = new System.Drawing.Size(1136, 20);
			this.mask_field_view_of_dir.TabIndex = 7;
			this.mask_field_view_of_dir.Text = l.kb(941);
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.BackColor = System.Drawing.Color.Transparent;
			this.label1.Location = new System.Drawing.Point(9, 3);
			this.label1.Name = l.kb(952);
			this.label1.Size = new System.Drawing.Size(64, 13);
			this.label1.TabIndex = 6;
			this.label1.Text = l.kb(959);
			// 
			// button1test
			// 
			this.button1test.BackgroundImage = ((System.Drawing.Image)(resources.GetObject(l.kb(972))));
			this.button1test.Font = new System.Drawing.Font(l.kb(1007), 8F);
			this.button1test.Location = new System.Drawing.Point(461, 26);
			this.button1test.Name = l.kb(1028);
			this.button1test.Size = new System.Drawing.Size(100, 24);
			this.button1test.TabIndex = 5;
			this.button1test.Text = l.kb(1047);
			this.button1test.UseVisualStyleBackColor = false;
			this.button1test.MouseCaptureChanged += new System.EventHandler(this.button1test_MouseCaptureChanged);
			// 
			// button2enable_hotfolder
			// 
			this.button2enable_hotfolder.BackgroundImage = ((System.Drawing.Image)(resources.GetObject(l.kb(1055))));
			this.button2enable_hotfolder.Font = new System.Drawing.Font(l.kb(1007), 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.button2enable_hotfolder.Location = new System.Drawing.Point(189, 26);
			this.button2enable_hotfolder.Name = l.kb(1090);
			this.button2enable_hotfolder.Size = new System.Drawing.Size(51, 24);
			this.button2enable_hotfolder.TabIndex = 4;
			this.button2enable_hotfolder.Text = l.kb(1109);
			this.button2enable_hotfolder.UseVisualStyleBackColor = true;
			this.button2enable_hotfolder.Click += new System.EventHandler(this.button2enable_hotfolder_Click);
			// 
			// button3order_per_account
			// 
			this.button3order_per_account.BackgroundImage = ((System.Drawing.Image)(resources.GetObject(l.kb(1112))));
			this.button3order_per_account.Font = new System.Drawing.Font(l.kb(1007), 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.button3order_per_account.Location = new System.Drawing.Point(367, 26);
			this.button3order_per_account.Name = l.kb(1144);
			this.button3order_per_account.Size = new System.Drawing.Size(88, 24);
			this.button3order_per_account.TabIndex = 3;
			this.button3order_per_account.Text = l.kb(1160);
			this.button3order_per_account.UseVisualStyleBackColor = false;
			this.button3order_per_account.Click += new System.EventHandler(this.button3order_per_person_Click);
			// 
			// button4refresh
			// 
			this.button4refresh.BackgroundImage = ((System.Drawing.Image)(resources.GetObject(l.kb(1165))));
			this.button4refresh.Font = new System.Drawing.Font(l.kb(1007), 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.button4refresh.Location = new System.Drawing.Point(108, 26);
			this.button4refresh.Name = l.kb(1197);
			this.button4refresh.Size = new System.Drawing.Size(75, 24);
			this.button4refresh.TabIndex = 2;
			this.button4refresh.Text = l.kb(1213);
			this.button4refresh.UseVisualStyleBackColor = true;
			this.button4refresh.Click += new System.EventHandler(this.button4refresh_Click);
			// 
			// button5disable_hotfolder
			// 
			this.button5disable_hotfolder.BackgroundImage = ((System.Drawing.Image)(resources.GetObject(l.kb(1218))));
			this.button5disable_hotfolder.Font = new System.Drawing.Font(l.kb(1007), 8F);
			this.button5disable_hotfolder.Location = new System.Drawing.Point(246, 26);
			this.button5disable_hotfolder.Name = l.kb(1255);
			this.button5disable_hotfolder.Size = new System.Drawing.Size(115, 24);
			this.button5disable_hotfolder.TabIndex = 1;
			this.button5disable_hotfolder.Text = l.kb(1276);
			this.button5disable_hotfolder.UseVisualStyleBackColor = true;
			this.button5disable_hotfolder.Click += new System.EventHandler(this.button5disable_hotfolder_Click);
			// 
			// button6start_hotfolderrun
			// 
			this.button6start_hotfolderrun.BackgroundImage = ((System.Drawing.Image)(resources.GetObject(l.kb(1286))));
			this.button6start_hotfolderrun.Font = new System.Drawing.Font(l.kb(1007), 8F);
			this.button6start_hotfolderrun.Location = new System.Drawing.Point(3, 26);
			this.button6start_hotfolderrun.Name = l.kb(1321);
			this.button6start_hotfolderrun.Size = new System.Drawing.Size(99, 24);
			this.button6start_hotfolderrun.TabIndex = 0;
			this.button6start_hotfolderrun.Text = l.kb(1340);
			this.button6start_hotfolderrun.UseVisualStyleBackColor = true;
			this.button6start_hotfolderrun.Click += new System.EventHandler(this.button6start_hotfolderrun_Click);
			// 
			// panel2_cp
			// 
			this.panel2_cp.AutoSize = true;
			this.panel2_cp.BackColor = System.Drawing.Color.Transparent;
			this.panel2_cp.Controls.Add(this.label_info_clipboard);
			this.panel2_cp.Controls.Add(this.label_info_cp);
			this.panel2_cp.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel2_cp.Location = new System.Drawing.Point(0, 498);
			this.panel2_cp.Name = l.kb(1348);
			this.panel2_cp.Size = new System.Drawing.Size(1292, 13);
			this.panel2_cp.TabIndex = 10;
			// 
			// label_info_clipboard
			// 
			this.label_info_clipboard.AutoSize = true;
			this.label_info_clipboard.Location = new System.Drawing.Point(200, 0);
			this.label_info_clipboard.Name = l.kb(1355);
			this.label_info_clipboard.Size = new System.Drawing.Size(29, 13);
			this.label_info_clipboard.TabIndex = 6;
			this.label_info_clipboard.Text = l.kb(1362);
			// 
			// label_info_cp
			// 
			this.label_info_cp.AutoSize = true;
			this.label_info_cp.Location = new System.Drawing.Point(3, 0);
			this.label_info_cp.Name = l.kb(90);
			this.label_info_cp.Size = new System.Drawing.Size(191, 13);
			this.label_info_cp.TabIndex = 5;
			this.label_info_cp.Text = l.kb(1367);
			// 
			// splitter1
			// 
			this.splitter1.Location = new System.Drawing.Point(0, 0);
			this.splitter1.Name = l.kb(1407);
			this.splitter1.Size = new System.Drawing.Size(3, 498);
			this.splitter1.TabIndex = 11;
			this.splitter1.TabStop = false;
			// 
			// panel3
			// 
			this.panel3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
			| System.Windows.Forms.AnchorStyles.Left)));
			this.panel3.Controls.Add(this.treeView_dirs);
			this.panel3.Location = new System.Drawing.Point(3, 56);
			this.panel3.Name = l.kb(1417);
			this.panel3.Size = new System.Drawing.Size(326, 436);
			this.panel3.TabIndex = 12;
			// 
			// Explorer
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.Color.White;
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject(l.kb(165))));
			this.ClientSize = new System.Drawing.Size(1292, 511);
			this.Controls.Add(this.panel3);
			this.Controls.Add(this.splitter1);
			this.Controls.Add(this.panel2_cp);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.tableLayoutPanel1);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject(l.kb(187))));
			this.Menu = mainMenu2;
			this.Name = l.kb(1424);
			this.Text = l.kb(1433);
			this.DragDrop += new System.Windows.Forms.DragEventHandler(this.Explorer_DragDrop);
			this.contextMenuStrip1.ResumeLayout(false);
			this.tableLayoutPanel1.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			this.panel2_cp.ResumeLayout(false);
			this.panel2_cp.PerformLayout();
			this.panel3.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

		/// <summary>
		/// Der Haupteinstiegspunkt f r die Anwendung.
		/// </summary>
		[STAThread]
		static void Main()
		{
			// Runs the message loop on this form; the STAThread attribute is required for
			// clipboard, drag-and-drop and the common dialogs in Windows Forms.
			Application.Run(new Explorer());

		}
		/// <summary>
		/// Attached to listView_files.DragOver by PopulateFiles rather than by the designer. It
		/// sets Move only when the data carries a file drop; any other data keeps the default
		/// effect, so the drop is refused.
		/// </summary>
		private void Explorer_DragEnter(object sender, System.Windows.Forms.DragEventArgs e)
		{
			if (e.Data.GetDataPresent(DataFormats.FileDrop))
			{
				e.Effect = DragDropEffects.Move;
			}
		}

		/// <summary>
		/// Copies each dropped path into the folder of the selected tree node. Plain files each get
		/// their own copy_form window. A path that fails in the file steps falls into the catch
		/// block, which treats it as a folder: its top-level files go through copy_form and its
		/// subfolders are copied at once by CopyDirectoryTree.
		/// </summary>
		private void Explorer_DragDrop(object sender, System.Windows.Forms.DragEventArgs e)
		{
			// The target is read once, before the loop, so every dropped entry lands in the same
			// folder even though PopulateFiles runs inside the loop.
			string m2 = getFullPathFromNodeCwDestination(treeView_dirs.SelectedNode);
			if (e.Data.GetDataPresent(DataFormats.FileDrop))
			{ 
				string[] files = (string[])e.Data.GetData(DataFormats.FileDrop);
				foreach (string file in files)
				{
					string m_source_path = file;
					string basefilename = Path.GetFileName(m_source_path);
					string m_target_path = m2 + l.kb(1450) + basefilename;
					try { 
						// A source path that does not exist as a file is first created empty, so
						// the copy that follows always has a source to read.
						if (!File.Exists(m_source_path)) //pre touch if file not exists
						{
							using (FileStream fs = File.Create(m_source_path)){ }
						}
						// Dropping an item onto its own folder would make the source and target
						// the same file; the paths are compared case-insensitively and that item
						// is skipped.
						if (string.Equals(Path.GetFullPath(m_source_path), Path.GetFullPath(m_target_path), StringComparison.OrdinalIgnoreCase))
						{
							continue;
						}
						// An existing target is deleted before copy_form starts, so the copy
						// writes a new file rather than meeting an existing one.
						if (File.Exists(m_target_path) )//file exists in target
						{
							File.Delete(m_target_path); //delete it for probable replacement
						}
						copy_form copies_file = new copy_form(m_source_path, m_target_path);
						copies_file.Show();
						// Refreshes the list after each file so that new rows appear while the
						// loop goes on.
						PopulateFiles(treeView_dirs.SelectedNode);

					} 
					catch (Exception) 
					{
						// Any exception in this block, including a missing directory, ends in the
						// single message box of the inner catch.
						try 
						{ 
							string QuellVerzeichnis = "";
							Boolean IncludeSubdirectories = true;   
							DirectoryInfo dirInfo = new DirectoryInfo(m_source_path);
							DirectoryInfo[] CurrentDirectories = dirInfo.GetDirectories();

							if (!dirInfo.Exists)
							{
								throw new DirectoryNotFoundException( l.kb(1452) + QuellVerzeichnis); 
							}
							if (!Directory.Exists(m_target_path))
							{
								Directory.CreateDirectory(m_target_path); 
							}
							FileInfo[] files_from_dir = dirInfo.GetFiles();
							foreach (FileInfo file_from_dir in files_from_dir)
							{
								string SubZielPfad = System.IO.Path.Combine(m_target_path , file_from_dir.Name);
								copy_form copies_file = new copy_form(m_source_path + l.kb(1450) + file_from_dir, SubZielPfad);
								copies_file.Show();  
							}
							// IncludeSubdirectories is fixed to true, so subfolders are always
							// copied; unlike the top-level files they are copied synchronously,
							// without a copy_form window.
							if (IncludeSubdirectories)
							{
								foreach (DirectoryInfo directory in CurrentDirectories)  
								{
									string newZiel = Path.Combine(m_target_path, directory.Name);
									CopyDirectoryTree(directory.FullName, newZiel);
								}
							}  
						}
						catch 
						{ 
							MessageBox.Show( l.kb(1508));
						}
					}
				}
				GC.Collect();
			}  
		}

		/// <summary>
		/// Copies a folder tree depth-first: it creates the target folder, copies every file with
		/// overwrite set to true, then recurses into each subfolder under the same name. For
		/// example, src\a.txt and src\sub\b.txt become dst\a.txt and dst\sub\b.txt.
		/// </summary>
		private static void CopyDirectoryTree(string sourceDir, string targetDir)
		{
			Directory.CreateDirectory(targetDir);
			foreach (string sourceFile in Directory.GetFiles(sourceDir))
			{
				File.Copy(sourceFile, Path.Combine(targetDir, Path.GetFileName(sourceFile)), true);
			}
			foreach (string subDir in Directory.GetDirectories(sourceDir))
			{
				CopyDirectoryTree(subDir, Path.Combine(targetDir, Path.GetFileName(subDir)));
			}
		}

		/// <summary>
		/// Converts a tree node to a file-system path by handing its FullPath, the node texts
		/// joined by the tree's separator, to getFullPathCwDestination.
		/// </summary>
		private string getFullPathFromNodeCwDestination(TreeNode Node)
		{
			return getFullPathCwDestination(Node.FullPath);
		}
		/// <summary>
		/// Runs getFullPath and then replaces every l.kb(1565) with l.kb(1450); the result is the
		/// form the click, drop and copy handlers join file names onto.
		/// </summary>
		private string getFullPathCwDestination(string path)
		{
			return getFullPath(path).Replace(l.kb(1565), l.kb(1450));
		}
		/// <summary>
		/// Rebuilds the tree from scratch: one root node with image 0, then one child per drive
		/// returned by getDrives. Image index 0 is how treeView1_AfterSelect, PopulateDirectory and
		/// PopulateFiles recognise the root node.
		/// </summary>
		private void Explorer_load()
		{
			Cursor = Cursors.WaitCursor;
			treeView_dirs.Nodes.Clear();
			TreeNode node; 
			node = new TreeNode( l.kb(1568), 0, 0);
			treeView_dirs.Nodes.Add(node);
			
			TreeNodeCollection nodeCollection = node.Nodes;
			ManagementObjectCollection drives = getDrives();
			int result; int result2;  
			foreach (ManagementObject drive in drives)
			{ 
				// Chooses the drive icon from a numeric property of the WMI object. For example, a
				// value of 3 gives image 6 both unselected and selected, while a value not listed
				// gives images 2 and 3, the same pair PopulateDirectory uses for folders.
				switch (int.Parse(drive[l.kb(1587)].ToString()))
				{
					case 2: result = 5; result2 = 5; break;
					case 3: result = 6; result2 = 6; break;
					case 5: result = 7; result2 = 7; break;
					case 4: result = 8; result2 = 8; break;
					default: result = 2; result2 = 3; break;
				}
				// Drive node texts end with l.kb(1450); expand_tree_hot_folder removes that suffix
				// before it compares a path segment with a node.
				node = new TreeNode(drive[l.kb(1597)].ToString() + l.kb(1450), result, result2); 
				nodeCollection.Add(node); 
			}
			// The list is reset to empty columns, since no folder is selected after a rebuild.
			InitListView();
			Cursor = Cursors.Default;
		}

		/// <summary>
		/// Handles a selection by the user, or any selection not flagged by
		/// request_from_hotfolder_or_folder_selection: it discards the node's children and reads
		/// them again, so selecting a folder again picks up changes on disk.
		/// </summary>
		private void treeView1_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			if (request_from_hotfolder_or_folder_selection)
			{ request_from_hotfolder_or_folder_selection = false; //remove block toggle
				return;
			}
			Cursor = Cursors.WaitCursor;
			TreeNode nodeSelected = e.Node;
			nodeSelected.Nodes.Clear();
			// Selecting the root node rebuilds the whole drive list instead of listing a folder.
			if (nodeSelected.SelectedImageIndex == 0)
			{
				Explorer_load();
			}
			else
			{ 
				PopulateDirectory(nodeSelected, nodeSelected.Nodes);
			}
			Cursor = Cursors.Default;
		}

		/// <summary>
		/// Clear removes both the items and the columns, so the seven columns are added again each
		/// time. Their order must match the path_string slots filled in PopulateFiles.
		/// </summary>
		protected void InitListView()
		{
			listView_files.Clear();
			ColumnHeader colHeader; 
			colHeader = listView_files.Columns.Add( l.kb(1602), 50, System.Windows.Forms.HorizontalAlignment.Left);
			colHeader = listView_files.Columns.Add( l.kb(1597), 250, System.Windows.Forms.HorizontalAlignment.Left);
			{
				listView_files.Columns.Add(
				l.kb(1610), 75, System.Windows.Forms.HorizontalAlignment.Right); 
				listView_files.Columns.Add(
				l.kb(1618), 140, System.Windows.Forms.HorizontalAlignment.Left);
			}
			listView_files.Columns.Add(
				l.kb(1627), 140, System.Windows.Forms.HorizontalAlignment.Left); 
			listView_files.Columns.Add(
				l.kb(1638), 140, System.Windows.Forms.HorizontalAlignment.Left); 
			listView_files.Columns.Add(
				l.kb(1647), 140, System.Windows.Forms.HorizontalAlignment.Left);
		}

		/// <summary>
		/// Lists one folder: it sets the window title and the path box, fills the file list through
		/// PopulateFiles and adds one child node per subfolder. The children are added empty and
		/// get their own children only when they are selected. The root node returns at once.
		/// </summary>
		public void PopulateDirectory(TreeNode nodeCurrent, TreeNodeCollection nodeCurrentCollection)
		{
			int file_ext_icon_type = 2;
			int file_ext_icon_type_selected = 3;
			string[] strDirs; TreeNode nd;
			if (nodeCurrent.SelectedImageIndex == 0) 
			{
				return;
			}
			else 
			{
				try 
				{  
					string Mask_for_Concatinacion = getFullPath(nodeCurrent.FullPath).Replace(l.kb(1565), l.kb(1450));
					this.Text = l.kb(1663) + Mask_for_Concatinacion;
					mask_field_view_of_dir.Text = (Mask_for_Concatinacion);
					// A node whose path no longer exists gets a message box and no children; its
					// old children were already cleared by the caller.
					if (Directory.Exists(getFullPath(nodeCurrent.FullPath)))
					{
						PopulateFiles(nodeCurrent);
						strDirs = Directory.GetDirectories(getFullPath(nodeCurrent.FullPath));
						string stringPath_temp = "";
						string CloneOf_stringPath_temp = "";
						foreach (string path_to_dir in strDirs)
						{ 
							stringPath_temp = path_to_dir;  
							CloneOf_stringPath_temp = GetPathName(stringPath_temp); 
							// Every subfolder node uses images 2 and 3; only drive nodes get the
							// images chosen in Explorer_load.
							nd = new TreeNode(CloneOf_stringPath_temp.ToString(), file_ext_icon_type, file_ext_icon_type_selected);  
							nodeCurrentCollection.Add(nd); 
						}
					}
					else
					{
						MessageBox.Show(l.kb(1682) + nodeCurrent.ToString() + l.kb(1705));
					}
				}
				catch (System.IO.IOException)
				{
					MessageBox.Show( l.kb(1723));
				}
				catch (System.UnauthorizedAccessException)
				{
					MessageBox.Show( l.kb(1774));
				}
				catch (Exception e1)
				{ MessageBox.Show( l.kb(10) + e1); }
			}
		}//End void PopulateDirectory(TreeNode nodeCurrent

		/// <summary>
		/// Returns the text after the last occurrence of chrToken. With no occurrence the whole
		/// string comes back, and a path ending in chrToken gives an empty string.
		/// </summary>
		public static string GetPathName(string stringPath)
		{
			char chrToken = (char)92;
			string[] strPieces = stringPath.Split(chrToken);
			int intNumPieces = strPieces.Length;
			return (strPieces[intNumPieces -1]);
		}

		/// <summary>
		/// Rebuilds the list for nodeCurrent: folder rows first, then file rows. The path_string
		/// slots must match the columns from InitListView: 0 marker or number, 1 name, 2 size, 3
		/// creation time, 4 last write time, 5 and 6 the values taken from PdfXShellExtension.GetPdfXState.
		/// </summary>
		protected void PopulateFiles(TreeNode nodeCurrent)
		{
			// One array is reused for every row; each loop below overwrites the slots it uses
			// before it builds the next ListViewItem.
			string[] path_string = new string[8];
			// The list is cleared before the checks below, so the root node or a missing folder
			// leaves only empty column headers.
			InitListView();
			if (nodeCurrent.SelectedImageIndex == 0)
			{
				return;
			}
			else if ( ! Directory.Exists(getFullPath(nodeCurrent.FullPath)) )
			{
				MessageBox.Show(l.kb(1682) + nodeCurrent.ToString() + l.kb(1705));
				return;
			}
			try
			{
				string[] files = Directory.GetFiles(getFullPath(nodeCurrent.FullPath));
				string[] dirs = Directory.GetDirectories(getFullPath(nodeCurrent.FullPath));

				string fullFilename = "";
				DateTime dtLastWriteFile;
				long fileSize = 0;
				string File_full_path = "";
				string temp_dir_junk = "";
				// i3 picks the row icon: 0 by default, 1 to 3 for the three conformance values
				// matched in the switches below, and 0 again for unknown values.
				int i3 = 0; 

				foreach (string dir in dirs)
				{
					i3 = 0; 
					File_full_path = dir;
					temp_dir_junk = GetPathName(File_full_path);
					// Folder rows carry l.kb(1840) in the first column instead of a number;
					// listView_files_DoubleClick checks for that text to tell a folder row from a
					// file row.
					path_string[0] = l.kb(1840);
					path_string[1] = GetPathName(temp_dir_junk);
					path_string[2] = "";
					path_string[3] = "";
					path_string[3] = "";

					bool isPDFXControlInstalled = false;
					PdfXShellExtension.PdfXConformance targetPDFXConformance = PdfXShellExtension.PdfXConformance.kPDFXUnknown;
					PdfXShellExtension.PdfXRescue rescueA;
					// Folders are passed with true and a converted path, while files further down
					// are passed with false and the raw path from Directory.GetFiles.
					bool bla_default_os_shellextension_is_active = PdfXShellExtension.GetPdfXState(getFullPathCwDestination(File_full_path), true, out isPDFXControlInstalled, out rescueA, out targetPDFXConformance);
					if (bla_default_os_shellextension_is_active) 
					{

						path_string[5] = isPDFXControlInstalled ? l.kb(1844) : l.kb(1362);
						switch (targetPDFXConformance)
						{
							case PdfXShellExtension.PdfXConformance.kPDFX1a2001: path_string[6] = l.kb(1847); i3 = 1; break;
							case PdfXShellExtension.PdfXConformance.kPDFX1a2003: path_string[6] = l.kb(1854); i3 = 2; break;
							case PdfXShellExtension.PdfXConformance.kPDFX32002: path_string[6] = l.kb(1864); i3 = 3; break;
							case PdfXShellExtension.PdfXConformance.kPDFXUnknown: path_string[6] = l.kb(1869); break;
							default: path_string[6] = l.kb(1869); break;
						}
					}
					else
					{
						path_string[5] = l.kb(1362);
						path_string[6] = l.kb(1877);
					} 

					ListViewItem item = new ListViewItem(path_string, 0); //0 index ist das file bild preview...
					item.ImageIndex = i3;
					listView_files.Items.Add(item);
					// Nowhere else in this class is AllowDrop set, so listView_files accepts drops
					// only after a folder with at least one entry has been listed.
					listView_files.AllowDrop = true;
					listView_files.DragOver += new DragEventHandler(Explorer_DragEnter);
				} //End foreach (string dir in dirs)

				// Files are numbered from 1 in GetFiles order; for example, the third file gets
				// "3" in column 0, while folder rows show the marker.
				int file_item_ctn = 0;
				foreach (string file in files)
				{
					i3 = 0;
					file_item_ctn += 1;
					fullFilename = file; 
					FileInfo fileInfo = new FileInfo(fullFilename);
					fileSize = fileInfo.Length;
					DateTime dtCreationTimeFile = fileInfo.CreationTime;
					dtLastWriteFile = fileInfo.LastWriteTime;
					string file_item_ctn_string = Convert.ToString(file_item_ctn);
					path_string[0] = file_item_ctn_string;
					path_string[1] = GetPathName(fullFilename);
					path_string[2] = formatSize(fileSize);
					path_string[3] = formatDate(dtCreationTimeFile); 
					path_string[4] = formatDate(dtLastWriteFile); 

					bool isPDFXControlInstalled = false;
					PdfXShellExtension.PdfXConformance targetPDFXConformance = PdfXShellExtension.PdfXConformance.kPDFXUnknown;
					PdfXShellExtension.PdfXRescue rescueval;
					bool bla_default_os_shellextension_is_active = PdfXShellExtension.GetPdfXState(file, false, out isPDFXControlInstalled, out rescueval, out targetPDFXConformance);
					if (bla_default_os_shellextension_is_active)  
					{
						path_string[5] = isPDFXControlInstalled ? l.kb(1844) : l.kb(1362);
						switch (targetPDFXConformance)
						{
							case PdfXShellExtension.PdfXConformance.kPDFX1a2001: path_string[6] = l.kb(1847); i3 = 1; break;
							case PdfXShellExtension.PdfXConformance.kPDFX1a2003: path_string[6] = l.kb(1854); i3 = 2; break;
							case PdfXShellExtension.PdfXConformance.kPDFX32002: path_string[6] = l.kb(1864); i3 = 3; break;
							case PdfXShellExtension.PdfXConformance.kPDFXUnknown: path_string[6] = l.kb(1869); break;
							default: path_string[6] = l.kb(1869); break;
						}
					}
					else
					{
						path_string[5] = l.kb(1362);
						path_string[6] = l.kb(1877);
					}

					ListViewItem item = new ListViewItem(path_string, 0);
					item.ImageIndex = i3;
					listView_files.Items.Add(item);
					listView_files.AllowDrop = true;
					listView_files.DragOver += new DragEventHandler(Explorer_DragEnter);
				} //End foreach (string file in files)
			} 
			catch (System.IO.IOException)
			{
				MessageBox.Show( l.kb(1723));
			}
			catch (System.UnauthorizedAccessException )
			{
				MessageBox.Show( l.kb(1882));
			}
			catch (Exception e2)
			{ MessageBox.Show( l.kb(10) + e2); }
		}

		/// <summary>
		/// Replace removes every occurrence of l.kb(1950) in the path, not only a leading one.
		/// </summary>
		protected string getFullPath(string stringPath)
		{
			string fullPath = "";
			string removeString = l.kb(1950);
			fullPath = stringPath.Replace(removeString, "");
			return(fullPath);
		}

		/// <summary>
		/// Runs a WMI query whose text comes from l.kb(1970); Explorer_load reads two named
		/// properties from each returned object.
		/// </summary>
		protected ManagementObjectCollection getDrives()
		{
			ManagementObjectSearcher drivesSearched = new ManagementObjectSearcher(l.kb(1970));
			ManagementObjectCollection drives = drivesSearched.Get();
			return (drives);
		}


		/// <summary>
		/// Date and time use the current culture's short formats, joined by l.kb(2003).
		/// </summary>
		protected string formatDate(DateTime dtDate)
		{
			string formattedDate = "";
			formattedDate = dtDate.ToShortDateString().ToString()  + l.kb(2003) + dtDate.ToShortTimeString().ToString();
			return (formattedDate);
		}

		/// <summary>
		/// Sizes of 1024 bytes or more are divided by 1024 with integer division, then formatted
		/// with l.kb(2009) and an invariant NumberFormatInfo, and l.kb(2011) is removed from the
		/// result. For example, 1536 gives 1 and 1048576 gives 1024. Sizes from 1 to 1023 get
		/// l.kb(2007), zero gets l.kb(2005), and every result ends with l.kb(2015).
		/// </summary>
		protected string formatSize(long lSize)
		{
			string formattedSize = "";
			NumberFormatInfo nfi = new NumberFormatInfo();
			long lLocalSize = 0;
			if (lSize >= 1024)
			{
				lLocalSize = lSize / 1024;
				formattedSize = lLocalSize.ToString(l.kb(2009), nfi);
				formattedSize = formattedSize.Replace( l.kb(2011), "");
			}
			else if (lSize != 0) 
			{
				formattedSize = l.kb(2007);
			} 
			else 
			{
				formattedSize = l.kb(2005);
			}
			return (formattedSize + l.kb(2015));
		}
		private void menuItem2_exit_Click(object sender, System.EventArgs e)
		{
			Close();
		}

		private void menuItem5_konverter_Click(object sender, System.EventArgs e)
		{
			Syrobex_Exploryer.Form1 exe_instance_open = new Syrobex_Exploryer.Form1();
			exe_instance_open.Show();
		}

		/// <summary>
		/// A folder row navigates into that folder by rebuilding the tree and walking to it; a file
		/// row is opened with Process.Start, which launches the program associated with the file.
		/// Any exception, including a missing tree selection, ends in one message box.
		/// </summary>
		private void listView_files_DoubleClick(object sender, System.EventArgs e)
		{
			if (listView_files.SelectedItems.Count > 0)
			{
				try
				{     
					string m2 = getFullPathFromNodeCwDestination(treeView_dirs.SelectedNode);
					string auswahl1_path = listView_files.SelectedItems[0].SubItems[1].Text;
					string auswahl3_0 = listView_files.SelectedItems[0].Text;
					Boolean IsFolder;
					if (auswahl3_0.Contains(l.kb(1840)))
					{IsFolder = true;}else{IsFolder = false;}
					if (IsFolder)
					{
						request_from_hotfolder_or_folder_selection = true;
						string current_browser_folder = Path.Combine(m2, auswahl1_path);
						// The flag is set before the rebuild so that the first programmatic
						// selection does not reload the node; expand_tree_hot_folder sets it again
						// before each node it selects.
						refresh_tvfolders(sender, e);
						treeView_dirs.Nodes[0].Expand();
						expand_tree_hot_folder(current_browser_folder, treeView_dirs.Nodes[0].Nodes);
						PopulateDirectory(treeView_dirs.Nodes[0], treeView_dirs.Nodes);
						treeView_dirs.Nodes.Find(auswahl1_path,true);
						treeView_dirs.Select();
					}
					else
					{	
						m2 = Path.Combine(m2, auswahl1_path);
						System.Diagnostics.Process.Start(m2); //Anzeige/Editor (Tiff,BMP,JPG) Oeffnen 
					} 
				}
				catch  
				{
					MessageBox.Show( l.kb(2019) );
				}
			}
		}

		/// <summary>
		/// Copies the selected item through copy_form to l.kb(2080) plus its name, and shows
		/// l.kb(2093) right after the copy window opens.
		/// </summary>
		private void menuItem6_zielverzeichnisse_Click(object sender, System.EventArgs e)
		{
			if (listView_files.SelectedItems.Count > 0)
			{
				string m2 = getFullPathFromNodeCwDestination(treeView_dirs.SelectedNode);
				string auswahl1_path = listView_files.SelectedItems[0].SubItems[1].Text;
				m2 = Path.Combine(m2, auswahl1_path);
				// File.Exists is false for a directory, so CreateDirectory runs on every call; it
				// does nothing when the folder already exists.
				if (!File.Exists(l.kb(2068)))
				{
					Directory.CreateDirectory(l.kb(2068));
				}
				copy_form copies_file = new copy_form(m2, l.kb(2080) + auswahl1_path);
				copies_file.Show();
				System.Windows.Forms.MessageBox.Show(l.kb(2093));
			}
		}

		/// <summary>
		/// The outer catch covers the lookup of the selection (no selected row or no tree node);
		/// the inner catch covers File.Delete itself, where a folder row also ends, because
		/// File.Delete does not remove directories.
		/// </summary>
		private void menuItem12_file_delete_Click(object sender, System.EventArgs e)
		{
			try
			{
				string m2 = getFullPathFromNodeCwDestination(treeView_dirs.SelectedNode);
				string auswahl1_path = listView_files.SelectedItems[0].SubItems[1].Text;
				m2 = Path.Combine(m2, auswahl1_path);
				try
				{
					File.Delete(m2);
					PopulateFiles(treeView_dirs.SelectedNode);
				}
				catch
				{
					MessageBox.Show( l.kb(2220) );
				}
			}
			catch
			{
				MessageBox.Show( l.kb(2262) );
			}
		}

		/// <summary>
		/// Same steps and messages as menuItem12_file_delete_Click, reached from the list's context
		/// menu.
		/// </summary>
		private void loeschenToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			try
			{
				string m2 = getFullPathFromNodeCwDestination(treeView_dirs.SelectedNode);
				string auswahl1_path = listView_files.SelectedItems[0].SubItems[1].Text;
				m2 = Path.Combine(m2, auswahl1_path);
				try
				{
					File.Delete(m2);
					PopulateFiles(treeView_dirs.SelectedNode);
				}
				catch
				{
					MessageBox.Show( l.kb(2220) );
				}
			}
			catch
			{
				MessageBox.Show( l.kb(2262) );
			}
		}

		/// <summary>
		/// No catch here: with a row selected, a failure in Process.Start propagates out of the
		/// handler.
		/// </summary>
		private void oeffnenToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			if (listView_files.SelectedItems.Count > 0)
			{
				string m2 = getFullPathFromNodeCwDestination(treeView_dirs.SelectedNode);
				string auswahl1_path = listView_files.SelectedItems[0].SubItems[1].Text;
				m2 = Path.Combine(m2, auswahl1_path);
				System.Diagnostics.Process.Start(m2);
			}
		}

		/// <summary>
		/// Same steps as menuItem6_zielverzeichnisse_Click; whatever happens to the source file is
		/// left to copy_form.
		/// </summary>
		private void verschiebenToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			if (listView_files.SelectedItems.Count > 0)
			{
				string m2 = getFullPathFromNodeCwDestination(treeView_dirs.SelectedNode);
				string auswahl1_path = listView_files.SelectedItems[0].SubItems[1].Text;
				m2 = Path.Combine(m2, auswahl1_path);
				if (!File.Exists(l.kb(2068)))
				{
					Directory.CreateDirectory(l.kb(2068));
				}
				copy_form copies_file = new copy_form(m2, l.kb(2080) + auswahl1_path);
				copies_file.Show();
				System.Windows.Forms.MessageBox.Show(l.kb(2093));
			}
		}

		/// <summary>
		/// Form2 gets the item name and its folder separately, not a joined path.
		/// </summary>
		private void bearbeitenToolStripMenuItem_Click(object sender, EventArgs e)
		{
			if (listView_files.SelectedItems.Count > 0)
			{
				string m2 = getFullPathFromNodeCwDestination(treeView_dirs.SelectedNode);
				string auswahl1_path = listView_files.SelectedItems[0].SubItems[1].Text;
				Syrobex_Exploryer.Form2 edit_form = new Syrobex_Exploryer.Form2(auswahl1_path, m2);
				edit_form.Show();
			}
		}

		/// <summary>
		/// Pastes the path saved by the copy handlers into the selected folder, then clears
		/// what_to_copy and resets the clipboard label to l.kb(1362). Exceptions, for example from
		/// a missing tree selection, show l.kb(2287).
		/// </summary>
		private void einfügenToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			try  
			{
				string m2 = getFullPathFromNodeCwDestination(treeView_dirs.SelectedNode);          
				string m3 = Path.GetFileName(what_to_copy);
				string m4 = m2 + l.kb(1450) + m3;
				copy_form copies_file = new copy_form(what_to_copy, m4);
				copies_file.Show();
				PopulateFiles(treeView_dirs.SelectedNode);
				what_to_copy = ""; //purge
				label_info_clipboard.Text = l.kb(1362); //purge
			}
			catch 
			{
				MessageBox.Show( l.kb(2287) );
			}
		}

		/// <summary>
		/// Records the selected row's full path in what_to_copy and marks the label with
		/// l.kb(1844); nothing is copied until a paste handler runs.
		/// </summary>
		public void kopierenToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			if (listView_files.SelectedItems.Count == 0)
			{
				return;
			}
			what_to_copy = getFullPathFromNodeCwDestination(treeView_dirs.SelectedNode);
			string auswahl1_path = listView_files.SelectedItems[0].SubItems[1].Text;
			what_to_copy = Path.Combine(what_to_copy, auswahl1_path);
			label_info_clipboard.Text = l.kb(1844);
		}

		/// <summary>
		/// Same steps as bearbeitenToolStripMenuItem_Click, reached from the main menu.
		/// </summary>
		private void menuItem10_file_edit_Click(object sender, System.EventArgs e)
		{
			if (listView_files.SelectedItems.Count > 0)
			{
				string m2 = getFullPathFromNodeCwDestination(treeView_dirs.SelectedNode);
				string auswahl1_path = listView_files.SelectedItems[0].SubItems[1].Text;
				Syrobex_Exploryer.Form2 edit_form = new Syrobex_Exploryer.Form2(auswahl1_path, m2);
				edit_form.Show();
			}
		}

		/// <summary>
		/// Same steps as einfügenToolStripMenuItem_Click, reached from the main menu.
		/// </summary>
		public void menuItem8_file_insert_Click(object sender, System.EventArgs e)
		{
			try  
			{
				string m2 = getFullPathFromNodeCwDestination(treeView_dirs.SelectedNode);          
				string m3 = Path.GetFileName(what_to_copy);
				string m4 = m2 + l.kb(1450) + m3;
				copy_form copies_file = new copy_form(what_to_copy, m4);
				copies_file.Show();
				PopulateFiles(treeView_dirs.SelectedNode);
				what_to_copy = ""; //purge
				label_info_clipboard.Text = l.kb(1362); //purge
			}
			catch 
			{
				MessageBox.Show( l.kb(2287) );
			}
		}

		/// <summary>
		/// Same steps as kopierenToolStripMenuItem_Click, reached from the main menu.
		/// </summary>
		public void menuItem7_file_copy_Click(object sender, System.EventArgs e)
		{
			if (listView_files.SelectedItems.Count == 0)
			{
				return;
			}
			what_to_copy = getFullPathFromNodeCwDestination(treeView_dirs.SelectedNode);
			string auswahl1_path = listView_files.SelectedItems[0].SubItems[1].Text;
			what_to_copy = Path.Combine(what_to_copy, auswahl1_path);
			label_info_clipboard.Text = l.kb(1844);
			return;
		}

		private void menuItem13_file_open_Click(object sender, System.EventArgs e)
		{
			if (listView_files.SelectedItems.Count > 0)
			{
				string m2 = getFullPathFromNodeCwDestination(treeView_dirs.SelectedNode);
				string auswahl1_path = listView_files.SelectedItems[0].SubItems[1].Text;
				m2 = Path.Combine(m2, auswahl1_path);
				System.Diagnostics.Process.Start(m2);
			}
		}

		/// <summary>
		/// Explorer_load clears the nodes as well, so the tree is always rebuilt from the drive
		/// query and every earlier expansion and selection is lost.
		/// </summary>
		public void refresh_tvfolders(object sender, System.EventArgs e)
		{
			treeView_dirs.Nodes.Clear();
			Explorer_load();
		}

		/// <summary>
		/// Jumps to a per-user folder whose path is l.kb(2327), the account name and l.kb(2337).
		/// The PopulateDirectory call on the root node returns at once because of its image index,
		/// so the list shows the folder last reached by the walk.
		/// </summary>
		private void button6start_hotfolderrun_Click(object sender, System.EventArgs e)
		{
			string m1 = l.kb(2327) + actual_user_account_in_use() + l.kb(2337); 
			request_from_hotfolder_or_folder_selection = true;
			refresh_tvfolders(sender, e);
			treeView_dirs.Nodes[0].Expand();
			expand_tree_hot_folder(m1, treeView_dirs.Nodes[0].Nodes);
			PopulateDirectory(treeView_dirs.Nodes[0], treeView_dirs.Nodes);
			treeView_dirs.Select();
		}

		/// <summary>
		/// Walks the tree one segment at a time: it finds the node whose text, without l.kb(1450),
		/// equals the first segment ignoring case, then lists, expands and selects it and recurses
		/// into its children with the other segments joined again. For example, A\B\C matches A,
		/// then B under it, then C under that. A segment with no match stops the walk, so the last
		/// matched folder stays selected and listed.
		/// </summary>
		public void expand_tree_hot_folder(string path, TreeNodeCollection treenodecolli)
		{ //let it browse trough the tree by spliting the string, individual string for each tree level

			string[] Dirs = path.Split(Path.DirectorySeparatorChar);

			string Dir2 = Dirs[0];
			TreeNode treeNode_find = null; for (int i = 0; i < treenodecolli.Count; i++)
			{	if (string.Equals( treenodecolli[i].Text.Replace(l.kb(1450),""), Dir2 , StringComparison.OrdinalIgnoreCase ) )
				{
					treeNode_find = treenodecolli[i]; break;	}}
			if (treeNode_find == null){return;} //hotfolder not exists

			// PopulateDirectory must run before the recursion because the children searched next
			// exist only once this level has been read from disk.
			PopulateDirectory(treeNode_find, treeNode_find.Nodes); treeNode_find.Expand();
			request_from_hotfolder_or_folder_selection = true; treeView_dirs.SelectedNode = treeNode_find;
			if (Dirs.Length > 1)
			{string path2 = "";	for (int i = 1; i < Dirs.Length; i++)
				{if (!(string.IsNullOrEmpty(path2))){path2 = path2 + Path.DirectorySeparatorChar; } path2 = path2 + Dirs[i];	} //reassempl all other string parts 
				expand_tree_hot_folder(path2, treeNode_find.Nodes);	} }

		/// <summary>
		/// Same navigation as button6start_hotfolderrun_Click, with the suffix l.kb(2346).
		/// </summary>
		private void button4refresh_Click(object sender, System.EventArgs e)
		{
			string m1 = l.kb(2327) + actual_user_account_in_use() + l.kb(2346);
			request_from_hotfolder_or_folder_selection = true;
			refresh_tvfolders(sender, e);
			treeView_dirs.Nodes[0].Expand();
			expand_tree_hot_folder(m1, treeView_dirs.Nodes[0].Nodes);
			PopulateDirectory(treeView_dirs.Nodes[0], treeView_dirs.Nodes);
			treeView_dirs.Select();
		}

		/// <summary>
		/// Same navigation, with the suffix l.kb(2366).
		/// </summary>
		private void button5disable_hotfolder_Click(object sender, System.EventArgs e)
		{
			string m1 = l.kb(2327) + actual_user_account_in_use() + l.kb(2366);
			request_from_hotfolder_or_folder_selection = true;
			refresh_tvfolders(sender, e);
			treeView_dirs.Nodes[0].Expand();
			expand_tree_hot_folder(m1, treeView_dirs.Nodes[0].Nodes);
			PopulateDirectory(treeView_dirs.Nodes[0], treeView_dirs.Nodes);
			treeView_dirs.Select();
		}

		/// <summary>
		/// Navigates to the fixed path l.kb(2377), without the account name.
		/// </summary>
		private void button3order_per_person_Click(object sender, System.EventArgs e)
		{
			string m1 = l.kb(2377);
			request_from_hotfolder_or_folder_selection = true;
			refresh_tvfolders(sender, e);
			treeView_dirs.Nodes[0].Expand();
			expand_tree_hot_folder(m1, treeView_dirs.Nodes[0].Nodes);
			PopulateDirectory(treeView_dirs.Nodes[0], treeView_dirs.Nodes);
			treeView_dirs.Select();
		}

		/// <summary>
		/// Returns the part of the current Windows identity name after the first backslash; a name
		/// without a backslash makes splitString[1] throw IndexOutOfRangeException.
		/// </summary>
		public string actual_user_account_in_use()
		{
			WindowsIdentity myIdentity = WindowsIdentity.GetCurrent(); 
			WindowsPrincipal myPrincipal = new WindowsPrincipal(myIdentity);
			string user_name = myPrincipal.Identity.Name;
			string[] splitString = user_name.Split(new char[] { '\\' } );
			user_name = splitString[1];
			return user_name;
		}

		/// <summary>
		/// Wired to MouseCaptureChanged instead of Click. Unlike the other buttons, it sets the
		/// flag and rebuilds the tree before it builds the path with the suffix l.kb(2386).
		/// </summary>
		private void button1test_MouseCaptureChanged(object sender, System.EventArgs e)
		{
			request_from_hotfolder_or_folder_selection = true;
			refresh_tvfolders(sender, e);
			treeView_dirs.Nodes[0].Expand();
			string m1 = l.kb(2327) + actual_user_account_in_use() + l.kb(2386);
			expand_tree_hot_folder(m1, treeView_dirs.Nodes[0].Nodes);
			PopulateDirectory(treeView_dirs.Nodes[0], treeView_dirs.Nodes);
			treeView_dirs.Select();
		}

		/// <summary>
		/// Navigates to whatever is typed in mask_field_view_of_dir; an exception during the walk
		/// shows l.kb(2403), while an unmatched segment just stops the walk without a message.
		/// </summary>
		private void VerzeichnisSucheToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			string m1 = mask_field_view_of_dir.Text;
			request_from_hotfolder_or_folder_selection = true;
			refresh_tvfolders(sender, e);
			treeView_dirs.Nodes[0].Expand();
			try
			{
				expand_tree_hot_folder(m1, treeView_dirs.Nodes[0].Nodes);
				PopulateDirectory(treeView_dirs.Nodes[0], treeView_dirs.Nodes);
				treeView_dirs.Select();
			}
			catch
			{
				MessageBox.Show( l.kb(2403));
			}
		}

		/// <summary>
		/// Navigates to the fixed path l.kb(2453).
		/// </summary>
		private void button2enable_hotfolder_Click(object sender, System.EventArgs e)
		{
			string m1 = l.kb(2453);
			request_from_hotfolder_or_folder_selection = true;
			refresh_tvfolders(sender, e);
			treeView_dirs.Nodes[0].Expand();
			expand_tree_hot_folder(m1, treeView_dirs.Nodes[0].Nodes);
			PopulateDirectory(treeView_dirs.Nodes[0], treeView_dirs.Nodes);
			treeView_dirs.Select();
		}

		private void menuItem6_Click(object sender, EventArgs e)
		{
			if (listView_files.SelectedItems.Count > 0)
			{
				string m2 = getFullPathFromNodeCwDestination(treeView_dirs.SelectedNode);
				string auswahl1_path = listView_files.SelectedItems[0].SubItems[1].Text;
				m2 = Path.Combine(m2, auswahl1_path);
				System.Diagnostics.Process.Start(m2);
			}
		}

		/// <summary>
		/// Opens the selected item in Form3, which gets the name and the folder separately, as
		/// Form2 does.
		/// </summary>
		private void menuItem7_Click(object sender, EventArgs e)
		{
			if (listView_files.SelectedItems.Count > 0)
			{
				string m2 = getFullPathFromNodeCwDestination(treeView_dirs.SelectedNode);
				string auswahl1_path = listView_files.SelectedItems[0].SubItems[1].Text;
				Form3 csv_edit_form = new Form3(auswahl1_path, m2);
				csv_edit_form.Show();
			}
		}

		private void oeffnenStandardToolStripMenuItem_Click(object sender, EventArgs e)
		{
			if (listView_files.SelectedItems.Count > 0)
			{
				string m2 = getFullPathFromNodeCwDestination(treeView_dirs.SelectedNode);
				string auswahl1_path = listView_files.SelectedItems[0].SubItems[1].Text;
				m2 = Path.Combine(m2, auswahl1_path);
				System.Diagnostics.Process.Start(m2);
			}
		}

		private void oeffnenMitEditorToolStripMenuItem_Click(object sender, EventArgs e)
		{
			if (listView_files.SelectedItems.Count > 0)
			{
				string m2 = getFullPathFromNodeCwDestination(treeView_dirs.SelectedNode);
				string auswahl1_path = listView_files.SelectedItems[0].SubItems[1].Text;
				Form3 csv_edit_form = new Form3(auswahl1_path, m2);
				csv_edit_form.Show();
			}
		}

		/// <summary>
		/// Application.Exit ends the whole application, while the older exit item only closes this
		/// form.
		/// </summary>
		private void menuItem15_Click(object sender, EventArgs e)
		{
			Application.Exit();
		}

		private void menuItem17_Click(object sender, EventArgs e)
		{
			Syrobex_Exploryer.Form1 exe_instance_open = new Syrobex_Exploryer.Form1();
			exe_instance_open.Show();
		}

		/// <summary>
		/// Both branches start l.kb(2457) and show l.kb(2485) if Process.Start throws.
		/// </summary>
		private void menuItem28_Click(object sender, EventArgs e)
		{
			Boolean bla2018 = Syrobex_Exploryer.Form1.IsSystemArchitectureX64();
			if ((bla2018 == true))
			{
				try
				{
					System.Diagnostics.Process.Start(l.kb(2457));
				}
				catch
				{
					MessageBox.Show( l.kb(2485));
				}
			}
			else
			{
				try
				{
					System.Diagnostics.Process.Start(l.kb(2457));
				}
				catch
				{
					MessageBox.Show( l.kb(2485));
				}
			}
		}

		/// <summary>
		/// Starts l.kb(2524) and shows l.kb(2557) if Process.Start throws.
		/// </summary>
		private void menuItem29_Click(object sender, EventArgs e)
		{
			try
			{
				System.Diagnostics.Process.Start(l.kb(2524));
			}
			catch
			{
				MessageBox.Show( l.kb(2557));
			}
		}

		/// <summary>
		/// F5 reloads the current folder: the path must be read before refresh_tvfolders, because
		/// the rebuild discards the selected node. The walk itself calls PopulateDirectory at each
		/// level, which refills the list.
		/// </summary>
		private void listView_files_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.F5)
			{
				string m1 = getFullPathFromNodeCwDestination(treeView_dirs.SelectedNode); 
				request_from_hotfolder_or_folder_selection = true;
				refresh_tvfolders(sender, e);
				treeView_dirs.Nodes[0].Expand();
				try
				{
					expand_tree_hot_folder(m1, treeView_dirs.Nodes[0].Nodes);
					treeView_dirs.Select();
				} catch
				{
					MessageBox.Show( l.kb(2403));
				} 
			}
		}
	}
}
