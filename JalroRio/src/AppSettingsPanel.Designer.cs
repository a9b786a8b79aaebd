internal partial class AppSettingsPanel : BaseControl {
    private bool detailedView;
    /// <summary> 
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;
    private System.Windows.Forms.TableLayoutPanel mainTableLayoutPanel;
    private System.Windows.Forms.ImageList imageList;
    private System.Windows.Forms.BindingSource applicationsBindingSource;
    private System.Windows.Forms.GroupBox groupBox;
    private System.Windows.Forms.TableLayoutPanel titleTableLayoutPanel;
    private System.Windows.Forms.Label titleLabel;
    private System.Windows.Forms.TextBox textBox;
    private System.Windows.Forms.ContextMenuStrip gridContextMenu;
    private System.Windows.Forms.ToolStripMenuItem editMenuItem;
    private System.Windows.Forms.ToolStripMenuItem deleteMenuItem;
    private System.Windows.Forms.ToolStripMenuItem addNewMenuItem;
    private FoldingControls.UC_foldingGroupBox appsGroupBox;
    private System.Windows.Forms.TableLayoutPanel appsTableLayoutPanel;
    private System.Windows.Forms.DataGridView appsGrid;
    private System.Windows.Forms.DataGridViewCheckBoxColumn activeColumn;
    private System.Windows.Forms.DataGridViewImageColumn imageColumn;
    private System.Windows.Forms.DataGridViewTextBoxColumn nameColumn;
    private System.Windows.Forms.DataGridViewTextBoxColumn pathColumn;
    private System.Windows.Forms.DataGridViewTextBoxColumn commandColumn;
    private System.Windows.Forms.DataGridViewTextBoxColumn workDirColumn;
    private System.Windows.Forms.DataGridViewTextBoxColumn rowkeyColumn;
    private System.Windows.Forms.FlowLayoutPanel buttonsFlowPanel;
    private System.Windows.Forms.Button deselectAllButton;
    private System.Windows.Forms.Button addEntryButton;
    private FoldingControls.UC_foldingGroupBox additionalAppsGroupBox;
    private System.Windows.Forms.TableLayoutPanel additionalAppsTableLayoutPanel;
    private System.Windows.Forms.Panel commandLinePanel;
    private System.Windows.Forms.CheckBox commandLineCheckBox;
    private System.Windows.Forms.PictureBox commandLinePictureBox;
    private System.Windows.Forms.Panel registryPanel;
    private System.Windows.Forms.CheckBox registryCheckBox;
    private System.Windows.Forms.PictureBox registryPictureBox;
    private FoldingControls.UC_foldingGroupBox fileAssociationGroupBox;
    private FileAssociationPanel fileAssociationPanel;
    private System.Windows.Forms.Button editButton;
    private System.Windows.Forms.Panel scrollPanel;
    private System.Windows.Forms.Panel explorerPanel;
    private System.Windows.Forms.CheckBox explorerCheckBox;
    private System.Windows.Forms.PictureBox explorerPictureBox;
    private System.Windows.Forms.Panel optionsPanel;
    private System.Windows.Forms.GroupBox contentGroupBox;
    private System.Windows.Forms.Panel contentPanel;
    private System.Windows.Forms.Label descriptionLabel;
    private StatusPanel statusPanel;
    /// <summary> 
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing) {
        if (disposing && (components != null)) {
            components.Dispose();
        }
        base.Dispose(disposing);
    }
    #region Windows Form Designer generated code
    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent() {
        this.components = new System.ComponentModel.Container();
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AppSettingsPanel));
        System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle45 = new System.Windows.Forms.DataGridViewCellStyle();
        this.applicationsBindingSource = new System.Windows.Forms.BindingSource(this.components);
        this.gridContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
        this.editMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.deleteMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.addNewMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.imageList = new System.Windows.Forms.ImageList(this.components);
        this.groupBox = new System.Windows.Forms.GroupBox();
        this.titleTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
        this.titleLabel = new System.Windows.Forms.Label();
        this.textBox = new System.Windows.Forms.TextBox();
        this.contentGroupBox = new System.Windows.Forms.GroupBox();
        this.contentPanel = new System.Windows.Forms.Panel();
        this.descriptionLabel = new System.Windows.Forms.Label();
        this.mainTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
        this.appsGroupBox = new FoldingControls.UC_foldingGroupBox();
        this.appsTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
        this.appsGrid = new System.Windows.Forms.DataGridView();
        this.activeColumn = new System.Windows.Forms.DataGridViewCheckBoxColumn();
        this.imageColumn = new System.Windows.Forms.DataGridViewImageColumn();
        this.nameColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.pathColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.commandColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.workDirColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.rowkeyColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.buttonsFlowPanel = new System.Windows.Forms.FlowLayoutPanel();
        this.deselectAllButton = new System.Windows.Forms.Button();
        this.addEntryButton = new System.Windows.Forms.Button();
        this.editButton = new System.Windows.Forms.Button();
        this.additionalAppsGroupBox = new FoldingControls.UC_foldingGroupBox();
        this.additionalAppsTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
        this.optionsPanel = new System.Windows.Forms.Panel();
        this.explorerPanel = new System.Windows.Forms.Panel();
        this.explorerCheckBox = new System.Windows.Forms.CheckBox();
        this.explorerPictureBox = new System.Windows.Forms.PictureBox();
        this.registryPanel = new System.Windows.Forms.Panel();
        this.registryCheckBox = new System.Windows.Forms.CheckBox();
        this.registryPictureBox = new System.Windows.Forms.PictureBox();
        this.commandLinePanel = new System.Windows.Forms.Panel();
        this.commandLineCheckBox = new System.Windows.Forms.CheckBox();
        this.commandLinePictureBox = new System.Windows.Forms.PictureBox();
        this.fileAssociationGroupBox = new FoldingControls.UC_foldingGroupBox();
        this.fileAssociationPanel = new FileAssociationPanel();
        this.statusPanel = new StatusPanel();
        this.scrollPanel = new System.Windows.Forms.Panel();
        ((System.ComponentModel.ISupportInitialize)(this.applicationsBindingSource)).BeginInit();
        this.gridContextMenu.SuspendLayout();
        this.titleTableLayoutPanel.SuspendLayout();
        this.mainTableLayoutPanel.SuspendLayout();
        this.appsGroupBox.ControlsContainer.SuspendLayout();
        this.appsTableLayoutPanel.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.appsGrid)).BeginInit();
        this.buttonsFlowPanel.SuspendLayout();
        this.additionalAppsGroupBox.ControlsContainer.SuspendLayout();
        this.additionalAppsTableLayoutPanel.SuspendLayout();
        this.optionsPanel.SuspendLayout();
        this.explorerPanel.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.explorerPictureBox)).BeginInit();
        this.registryPanel.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.registryPictureBox)).BeginInit();
        this.commandLinePanel.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.commandLinePictureBox)).BeginInit();
        this.fileAssociationGroupBox.ControlsContainer.SuspendLayout();
        this.scrollPanel.SuspendLayout();
        this.SuspendLayout();
        // 
        // applicationsBindingSource
        // 
        this.applicationsBindingSource.Filter = "(IsAdditionalApp = false)";
        // 
        // gridContextMenu
        // 
        this.gridContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.editMenuItem,
            this.deleteMenuItem,
            this.addNewMenuItem});
        this.gridContextMenu.Name = "dal";
        this.gridContextMenu.Size = new System.Drawing.Size(137, 70);
        // 
        // editMenuItem
        // 
        this.editMenuItem.Name = "dam";
        this.editMenuItem.Size = new System.Drawing.Size(136, 22);
        this.editMenuItem.Text = "Edit";
        this.editMenuItem.Click += new System.EventHandler(this.EditMenuItem_Click);
        // 
        // deleteMenuItem
        // 
        this.deleteMenuItem.Name = "dan";
        this.deleteMenuItem.Size = new System.Drawing.Size(136, 22);
        this.deleteMenuItem.Text = "Delete";
        this.deleteMenuItem.Click += new System.EventHandler(this.DeleteMenuItem_Click);
        // 
        // addNewMenuItem
        // 
        this.addNewMenuItem.Name = "dao";
        this.addNewMenuItem.Size = new System.Drawing.Size(136, 22);
        this.addNewMenuItem.Text = "Add New...";
        this.addNewMenuItem.Visible = false;
        // 
        // imageList
        // 
        this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("daf.ImageStream")));
        this.imageList.TransparentColor = System.Drawing.Color.Transparent;
        this.imageList.Images.SetKeyName(0, "16_cogwheel.png");
        this.imageList.Images.SetKeyName(1, "16_two_files.png");
        this.imageList.Images.SetKeyName(2, "16_globe.png");
        this.imageList.Images.SetKeyName(3, "16_security_exclamation.png");
        this.imageList.Images.SetKeyName(4, "16_picture.png");
        this.imageList.Images.SetKeyName(5, "16_book.png");
        this.imageList.Images.SetKeyName(6, "16_music.png");
        this.imageList.Images.SetKeyName(7, "16_film.png");
        this.imageList.Images.SetKeyName(8, "16_mp4.png");
        this.imageList.Images.SetKeyName(9, "16_chm.png");
        this.imageList.Images.SetKeyName(10, "16_doc.png");
        // 
        // groupBox
        // 
        this.groupBox.AutoSize = true;
        this.groupBox.Location = new System.Drawing.Point(0, 0);
        this.groupBox.Name = "dah";
        this.groupBox.Size = new System.Drawing.Size(200, 100);
        this.groupBox.TabIndex = 0;
        this.groupBox.TabStop = false;
        // 
        // titleTableLayoutPanel
        // 
        this.titleTableLayoutPanel.AutoSize = true;
        this.titleTableLayoutPanel.ColumnCount = 1;
        this.titleTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
        this.titleTableLayoutPanel.Controls.Add(this.titleLabel, 0, 0);
        this.titleTableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
        this.titleTableLayoutPanel.Location = new System.Drawing.Point(0, 0);
        this.titleTableLayoutPanel.Name = "dai";
        this.titleTableLayoutPanel.RowCount = 2;
        this.titleTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
        this.titleTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
        this.titleTableLayoutPanel.Size = new System.Drawing.Size(200, 100);
        this.titleTableLayoutPanel.TabIndex = 0;
        // 
        // titleLabel
        // 
        this.titleLabel.AutoSize = true;
        this.titleLabel.Dock = System.Windows.Forms.DockStyle.Fill;
        this.titleLabel.ForeColor = System.Drawing.SystemColors.MenuHighlight;
        this.titleLabel.Location = new System.Drawing.Point(3, 0);
        this.titleLabel.Name = "daj";
        this.titleLabel.Padding = new System.Windows.Forms.Padding(10);
        this.titleLabel.Size = new System.Drawing.Size(194, 20);
        this.titleLabel.TabIndex = 2;
        this.titleLabel.Text = "Select Linker Options";
        // 
        // textBox
        // 
        this.textBox.Dock = System.Windows.Forms.DockStyle.Fill;
        this.textBox.Location = new System.Drawing.Point(3, 36);
        this.textBox.Name = "dak";
        this.textBox.Size = new System.Drawing.Size(543, 20);
        this.textBox.TabIndex = 1;
        // 
        // contentGroupBox
        // 
        this.contentGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
        this.contentGroupBox.AutoSize = true;
        this.contentGroupBox.Location = new System.Drawing.Point(3, 3);
        this.contentGroupBox.Name = "dbs";
        this.contentGroupBox.Size = new System.Drawing.Size(470, 334);
        this.contentGroupBox.TabIndex = 0;
        this.contentGroupBox.TabStop = false;
        // 
        // contentPanel
        // 
        this.contentPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
        this.contentPanel.AutoSize = true;
        this.contentPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        this.contentPanel.Location = new System.Drawing.Point(4, 5);
        this.contentPanel.Name = "dbt";
        this.contentPanel.Size = new System.Drawing.Size(456, 305);
        this.contentPanel.TabIndex = 1;
        // 
        // descriptionLabel
        // 
        this.descriptionLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
        this.descriptionLabel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        this.descriptionLabel.Cursor = System.Windows.Forms.Cursors.Default;
        this.descriptionLabel.Location = new System.Drawing.Point(4, 1);
        this.descriptionLabel.MinimumSize = new System.Drawing.Size(2, 40);
        this.descriptionLabel.Name = "dbu";
        this.descriptionLabel.Size = new System.Drawing.Size(456, 40);
        this.descriptionLabel.TabIndex = 0;
        // 
        // mainTableLayoutPanel
        // 
        this.mainTableLayoutPanel.AutoSize = true;
        this.mainTableLayoutPanel.ColumnCount = 1;
        this.mainTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
        this.mainTableLayoutPanel.Controls.Add(this.appsGroupBox, 0, 0);
        this.mainTableLayoutPanel.Controls.Add(this.additionalAppsGroupBox, 0, 1);
        this.mainTableLayoutPanel.Controls.Add(this.fileAssociationGroupBox, 0, 3);
        this.mainTableLayoutPanel.Controls.Add(this.statusPanel, 0, 2);
        this.mainTableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Top;
        this.mainTableLayoutPanel.Location = new System.Drawing.Point(0, 0);
        this.mainTableLayoutPanel.Name = "dae";
        this.mainTableLayoutPanel.RowCount = 4;
        this.mainTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
        this.mainTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
        this.mainTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
        this.mainTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
        this.mainTableLayoutPanel.Size = new System.Drawing.Size(566, 913);
        this.mainTableLayoutPanel.TabIndex = 5;
        // 
        // appsGroupBox
        // 
        this.appsGroupBox.AllowDrop = true;
        this.appsGroupBox.AutoSize = true;
        // 
        // appsGroupBox.ContentGroupBox
        // 
        this.appsGroupBox.ContentGroupBox.AutoSize = true;
        this.appsGroupBox.ContentGroupBox.Dock = System.Windows.Forms.DockStyle.Fill;
        this.appsGroupBox.ContentGroupBox.Location = new System.Drawing.Point(3, 3);
        this.appsGroupBox.ContentGroupBox.Name = "dbs";
        this.appsGroupBox.ContentGroupBox.Size = new System.Drawing.Size(530, 290);
        this.appsGroupBox.ContentGroupBox.TabIndex = 0;
        this.appsGroupBox.ContentGroupBox.TabStop = false;
        this.appsGroupBox.ContentGroupBox.Text = "Found Applications";
        // 
        // appsGroupBox.ControlsContainer
        // 
        this.appsGroupBox.ControlsContainer.AutoSize = true;
        this.appsGroupBox.ControlsContainer.Controls.Add(this.appsTableLayoutPanel);
        this.appsGroupBox.ControlsContainer.Dock = System.Windows.Forms.DockStyle.Fill;
        this.appsGroupBox.ControlsContainer.Location = new System.Drawing.Point(3, 43);
        this.appsGroupBox.ControlsContainer.Name = "dbt";
        this.appsGroupBox.ControlsContainer.Size = new System.Drawing.Size(518, 225);
        this.appsGroupBox.ControlsContainer.TabIndex = 1;
        // 
        // appsGroupBox.DescriptionLabel
        // 
        this.appsGroupBox.DescriptionLabel.AutoSize = true;
        this.appsGroupBox.DescriptionLabel.Cursor = System.Windows.Forms.Cursors.Default;
        this.appsGroupBox.DescriptionLabel.Dock = System.Windows.Forms.DockStyle.Fill;
        this.appsGroupBox.DescriptionLabel.Location = new System.Drawing.Point(3, 0);
        this.appsGroupBox.DescriptionLabel.MinimumSize = new System.Drawing.Size(2, 40);
        this.appsGroupBox.DescriptionLabel.Name = "dbu";
        this.appsGroupBox.DescriptionLabel.Size = new System.Drawing.Size(518, 40);
        this.appsGroupBox.DescriptionLabel.TabIndex = 0;
        this.appsGroupBox.DescriptionLabel.Text = "Choose the applications that you want to appear in the VelreVex";
        this.appsGroupBox.Dock = System.Windows.Forms.DockStyle.Top;
        this.appsGroupBox.Location = new System.Drawing.Point(3, 3);
        this.appsGroupBox.Name = "UC_foldingGroupBox1";
        this.appsGroupBox.Size = new System.Drawing.Size(560, 296);
        this.appsGroupBox.TabIndex = 11;
        this.appsGroupBox.GroupBoxFoldChanged += new FoldingControls.GroupBoxFoldEventHaldler(this.AppsGroupBox_FoldChanged);
        // 
        // appsTableLayoutPanel
        // 
        this.appsTableLayoutPanel.AutoSize = true;
        this.appsTableLayoutPanel.ColumnCount = 1;
        this.appsTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
        this.appsTableLayoutPanel.Controls.Add(this.appsGrid, 0, 0);
        this.appsTableLayoutPanel.Controls.Add(this.buttonsFlowPanel, 0, 1);
        this.appsTableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
        this.appsTableLayoutPanel.Location = new System.Drawing.Point(0, 0);
        this.appsTableLayoutPanel.Name = "dcj";
        this.appsTableLayoutPanel.RowCount = 2;
        this.appsTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
        this.appsTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
        this.appsTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
        this.appsTableLayoutPanel.Size = new System.Drawing.Size(518, 225);
        this.appsTableLayoutPanel.TabIndex = 1;
        // 
        // appsGrid
        // 
        this.appsGrid.AllowUserToAddRows = false;
        this.appsGrid.AllowUserToDeleteRows = false;
        this.appsGrid.AllowUserToResizeRows = false;
        this.appsGrid.AutoGenerateColumns = false;
        this.appsGrid.BackgroundColor = System.Drawing.Color.White;
        this.appsGrid.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
        this.appsGrid.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.SingleHorizontal;
        this.appsGrid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.activeColumn,
            this.imageColumn,
            this.nameColumn,
            this.pathColumn,
            this.commandColumn,
            this.workDirColumn,
            this.rowkeyColumn});
        this.appsGrid.ContextMenuStrip = this.gridContextMenu;
        this.appsGrid.DataSource = this.applicationsBindingSource;
        dataGridViewCellStyle45.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
        dataGridViewCellStyle45.BackColor = System.Drawing.SystemColors.Window;
        dataGridViewCellStyle45.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        dataGridViewCellStyle45.ForeColor = System.Drawing.SystemColors.ControlText;
        dataGridViewCellStyle45.SelectionBackColor = System.Drawing.Color.FromArgb(255, 242, 199);
        dataGridViewCellStyle45.SelectionForeColor = System.Drawing.Color.Black;
        dataGridViewCellStyle45.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
        this.appsGrid.DefaultCellStyle = dataGridViewCellStyle45;
        this.appsGrid.Dock = System.Windows.Forms.DockStyle.Fill;
        this.appsGrid.Location = new System.Drawing.Point(3, 3);
        this.appsGrid.Name = "dao";
        this.appsGrid.RowHeadersVisible = false;
        this.appsGrid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
        this.appsGrid.Size = new System.Drawing.Size(512, 184);
        this.appsGrid.TabIndex = 0;
        this.appsGrid.CellContentDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.AppsGrid_CellContentDoubleClick);
        this.appsGrid.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.AppsGrid_CellValueChanged);
        this.appsGrid.CurrentCellDirtyStateChanged += new System.EventHandler(this.AppsGrid_CurrentCellDirtyStateChanged);
        // 
        // activeColumn
        // 
        this.activeColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
        this.activeColumn.DataPropertyName = "IsSelected";
        this.activeColumn.FalseValue = "false";
        this.activeColumn.HeaderText = "";
        this.activeColumn.Name = "cbActive";
        this.activeColumn.TrueValue = "true";
        this.activeColumn.Width = 5;
        // 
        // imageColumn
        // 
        this.imageColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
        this.imageColumn.DataPropertyName = "AppIcon16";
        this.imageColumn.HeaderText = "";
        this.imageColumn.ImageLayout = System.Windows.Forms.DataGridViewImageCellLayout.Zoom;
        this.imageColumn.Name = "ImageColumn";
        this.imageColumn.ReadOnly = true;
        this.imageColumn.Width = 5;
        // 
        // nameColumn
        // 
        this.nameColumn.DataPropertyName = "Name";
        this.nameColumn.HeaderText = "Name";
        this.nameColumn.Name = "TextColumn1";
        this.nameColumn.ReadOnly = true;
        this.nameColumn.Width = 89;
        // 
        // pathColumn
        // 
        this.pathColumn.DataPropertyName = "AppPath";
        this.pathColumn.HeaderText = "Path";
        this.pathColumn.Name = "TextColumn2";
        this.pathColumn.ReadOnly = true;
        this.pathColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
        this.pathColumn.Width = 200;
        // 
        // commandColumn
        // 
        this.commandColumn.DataPropertyName = "AppCmdLine";
        this.commandColumn.HeaderText = "Command";
        this.commandColumn.Name = "TextColumn3";
        this.commandColumn.ReadOnly = true;
        this.commandColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
        this.commandColumn.Width = 200;
        // 
        // workDirColumn
        // 
        this.workDirColumn.DataPropertyName = "AppWorkingDir";
        this.workDirColumn.HeaderText = "Working Directory";
        this.workDirColumn.Name = "TextColumn4";
        this.workDirColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
        this.workDirColumn.Width = 200;
        // 
        // rowkeyColumn
        // 
        this.rowkeyColumn.DataPropertyName = "Id";
        this.rowkeyColumn.HeaderText = "Rowkey";
        this.rowkeyColumn.Name = "TextColumn5";
        this.rowkeyColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
        this.rowkeyColumn.Visible = false;
        // 
        // buttonsFlowPanel
        // 
        this.buttonsFlowPanel.AutoSize = true;
        this.buttonsFlowPanel.Controls.Add(this.deselectAllButton);
        this.buttonsFlowPanel.Controls.Add(this.addEntryButton);
        this.buttonsFlowPanel.Controls.Add(this.editButton);
        this.buttonsFlowPanel.Dock = System.Windows.Forms.DockStyle.Fill;
        this.buttonsFlowPanel.Location = new System.Drawing.Point(3, 193);
        this.buttonsFlowPanel.Name = "dcr";
        this.buttonsFlowPanel.Size = new System.Drawing.Size(512, 29);
        this.buttonsFlowPanel.TabIndex = 8;
        // 
        // deselectAllButton
        // 
        this.deselectAllButton.AutoSize = true;
        this.deselectAllButton.Location = new System.Drawing.Point(3, 3);
        this.deselectAllButton.Name = "dbf";
        this.deselectAllButton.Size = new System.Drawing.Size(108, 23);
        this.deselectAllButton.TabIndex = 7;
        this.deselectAllButton.Text = "Deselect All";
        this.deselectAllButton.UseVisualStyleBackColor = true;
        this.deselectAllButton.Click += new System.EventHandler(this.DeselectAllButton_Click);
        // 
        // addEntryButton
        // 
        this.addEntryButton.AutoSize = true;
        this.addEntryButton.Location = new System.Drawing.Point(117, 3);
        this.addEntryButton.Name = "dcp";
        this.addEntryButton.Size = new System.Drawing.Size(105, 23);
        this.addEntryButton.TabIndex = 8;
        this.addEntryButton.Text = "Add New Entry";
        this.addEntryButton.UseVisualStyleBackColor = true;
        this.addEntryButton.Click += new System.EventHandler(this.AddEntryButton_Click);
        // 
        // editButton
        // 
        this.editButton.Location = new System.Drawing.Point(228, 3);
        this.editButton.Name = "dcq";
        this.editButton.Size = new System.Drawing.Size(75, 23);
        this.editButton.TabIndex = 9;
        this.editButton.Text = "Edit";
        this.editButton.UseVisualStyleBackColor = true;
        this.editButton.Click += new System.EventHandler(this.EditButton_Click);
        // 
        // additionalAppsGroupBox
        // 
        this.additionalAppsGroupBox.AllowDrop = true;
        this.additionalAppsGroupBox.AutoSize = true;
        // 
        // additionalAppsGroupBox.ContentGroupBox
        // 
        this.additionalAppsGroupBox.ContentGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
        this.additionalAppsGroupBox.ContentGroupBox.AutoSize = true;
        this.additionalAppsGroupBox.ContentGroupBox.Location = new System.Drawing.Point(3, 3);
        this.additionalAppsGroupBox.ContentGroupBox.Name = "dbs";
        this.additionalAppsGroupBox.ContentGroupBox.Size = new System.Drawing.Size(530, 199);
        this.additionalAppsGroupBox.ContentGroupBox.TabIndex = 0;
        this.additionalAppsGroupBox.ContentGroupBox.TabStop = false;
        this.additionalAppsGroupBox.ContentGroupBox.Text = "Additional Applications";
        // 
        // additionalAppsGroupBox.ControlsContainer
        // 
        this.additionalAppsGroupBox.ControlsContainer.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
        this.additionalAppsGroupBox.ControlsContainer.AutoSize = true;
        this.additionalAppsGroupBox.ControlsContainer.Controls.Add(this.additionalAppsTableLayoutPanel);
        this.additionalAppsGroupBox.ControlsContainer.Location = new System.Drawing.Point(3, 43);
        this.additionalAppsGroupBox.ControlsContainer.Name = "dbt";
        this.additionalAppsGroupBox.ControlsContainer.Size = new System.Drawing.Size(518, 134);
        this.additionalAppsGroupBox.ControlsContainer.TabIndex = 1;
        // 
        // additionalAppsGroupBox.DescriptionLabel
        // 
        this.additionalAppsGroupBox.DescriptionLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
        this.additionalAppsGroupBox.DescriptionLabel.AutoSize = true;
        this.additionalAppsGroupBox.DescriptionLabel.Cursor = System.Windows.Forms.Cursors.Default;
        this.additionalAppsGroupBox.DescriptionLabel.Location = new System.Drawing.Point(3, 0);
        this.additionalAppsGroupBox.DescriptionLabel.MinimumSize = new System.Drawing.Size(2, 40);
        this.additionalAppsGroupBox.DescriptionLabel.Name = "dbu";
        this.additionalAppsGroupBox.DescriptionLabel.Size = new System.Drawing.Size(518, 40);
        this.additionalAppsGroupBox.DescriptionLabel.TabIndex = 0;
        this.additionalAppsGroupBox.DescriptionLabel.Text = "You can edit your Explorer options and add additional Entries which do not appea" +
            "r automatically (e.g. Excel or Outlook)";
        this.additionalAppsGroupBox.Dock = System.Windows.Forms.DockStyle.Top;
        this.additionalAppsGroupBox.Location = new System.Drawing.Point(3, 305);
        this.additionalAppsGroupBox.MinimumSize = new System.Drawing.Size(0, 23);
        this.additionalAppsGroupBox.Name = "UC_foldingGroupBox2";
        this.additionalAppsGroupBox.Size = new System.Drawing.Size(560, 205);
        this.additionalAppsGroupBox.TabIndex = 12;
        this.additionalAppsGroupBox.GroupBoxFoldChanged += new FoldingControls.GroupBoxFoldEventHaldler(this.AdditionalAppsGroupBox_FoldChanged);
        // 
        // additionalAppsTableLayoutPanel
        // 
        this.additionalAppsTableLayoutPanel.AutoSize = true;
        this.additionalAppsTableLayoutPanel.ColumnCount = 1;
        this.additionalAppsTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
        this.additionalAppsTableLayoutPanel.Controls.Add(this.optionsPanel, 0, 0);
        this.additionalAppsTableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
        this.additionalAppsTableLayoutPanel.Location = new System.Drawing.Point(0, 0);
        this.additionalAppsTableLayoutPanel.Name = "dba";
        this.additionalAppsTableLayoutPanel.RowCount = 1;
        this.additionalAppsTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
        this.additionalAppsTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
        this.additionalAppsTableLayoutPanel.Size = new System.Drawing.Size(518, 134);
        this.additionalAppsTableLayoutPanel.TabIndex = 1;
        // 
        // optionsPanel
        // 
        this.optionsPanel.Controls.Add(this.explorerPanel);
        this.optionsPanel.Controls.Add(this.registryPanel);
        this.optionsPanel.Controls.Add(this.commandLinePanel);
        this.optionsPanel.Dock = System.Windows.Forms.DockStyle.Fill;
        this.optionsPanel.Location = new System.Drawing.Point(3, 3);
        this.optionsPanel.Name = "dbe";
        this.optionsPanel.Size = new System.Drawing.Size(512, 128);
        this.optionsPanel.TabIndex = 7;
        // 
        // explorerPanel
        // 
        this.explorerPanel.AutoSize = true;
        this.explorerPanel.Controls.Add(this.explorerCheckBox);
        this.explorerPanel.Controls.Add(this.explorerPictureBox);
        this.explorerPanel.Location = new System.Drawing.Point(8, 47);
        this.explorerPanel.Margin = new System.Windows.Forms.Padding(5, 3, 5, 3);
        this.explorerPanel.Name = "dbk";
        this.explorerPanel.Size = new System.Drawing.Size(327, 38);
        this.explorerPanel.TabIndex = 0;
        // 
        // explorerCheckBox
        // 
        this.explorerCheckBox.AutoSize = true;
        this.explorerCheckBox.Location = new System.Drawing.Point(42, 11);
        this.explorerCheckBox.Name = "dbj";
        this.explorerCheckBox.Size = new System.Drawing.Size(282, 17);
        this.explorerCheckBox.TabIndex = 3;
        this.explorerCheckBox.Text = "Use <VelreVex.exe> as virtual drive of Portable Apps";
        this.explorerCheckBox.UseVisualStyleBackColor = true;
        this.explorerCheckBox.Click += new System.EventHandler(this.ExplorerCheckBox_Click);
        // 
        // explorerPictureBox
        // 
        this.explorerPictureBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("dbq.BackgroundImage")));
        this.explorerPictureBox.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
        this.explorerPictureBox.Location = new System.Drawing.Point(3, 3);
        this.explorerPictureBox.Name = "dbh";
        this.explorerPictureBox.Size = new System.Drawing.Size(32, 32);
        this.explorerPictureBox.TabIndex = 0;
        this.explorerPictureBox.TabStop = false;
        // 
        // registryPanel
        // 
        this.registryPanel.AutoSize = true;
        this.registryPanel.Controls.Add(this.registryCheckBox);
        this.registryPanel.Controls.Add(this.registryPictureBox);
        this.registryPanel.Location = new System.Drawing.Point(158, 3);
        this.registryPanel.Margin = new System.Windows.Forms.Padding(5, 3, 5, 3);
        this.registryPanel.Name = "dbg";
        this.registryPanel.Size = new System.Drawing.Size(109, 38);
        this.registryPanel.TabIndex = 0;
        // 
        // registryCheckBox
        // 
        this.registryCheckBox.AutoSize = true;
        this.registryCheckBox.Location = new System.Drawing.Point(42, 11);
        this.registryCheckBox.Name = "dbe";
        this.registryCheckBox.Size = new System.Drawing.Size(64, 17);
        this.registryCheckBox.TabIndex = 3;
        this.registryCheckBox.Text = "Registry";
        this.registryCheckBox.UseVisualStyleBackColor = true;
        this.registryCheckBox.Click += new System.EventHandler(this.RegistryCheckBox_Click);
        // 
        // registryPictureBox
        // 
        this.registryPictureBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("dbj.BackgroundImage")));
        this.registryPictureBox.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
        this.registryPictureBox.Location = new System.Drawing.Point(3, 3);
        this.registryPictureBox.Name = "dbf";
        this.registryPictureBox.Size = new System.Drawing.Size(32, 32);
        this.registryPictureBox.TabIndex = 0;
        this.registryPictureBox.TabStop = false;
        // 
        // commandLinePanel
        // 
        this.commandLinePanel.Controls.Add(this.commandLineCheckBox);
        this.commandLinePanel.Controls.Add(this.commandLinePictureBox);
        this.commandLinePanel.Location = new System.Drawing.Point(8, 3);
        this.commandLinePanel.Margin = new System.Windows.Forms.Padding(5, 3, 5, 3);
        this.commandLinePanel.Name = "dbc";
        this.commandLinePanel.Size = new System.Drawing.Size(145, 38);
        this.commandLinePanel.TabIndex = 0;
        // 
        // commandLineCheckBox
        // 
        this.commandLineCheckBox.AutoSize = true;
        this.commandLineCheckBox.Location = new System.Drawing.Point(42, 11);
        this.commandLineCheckBox.Name = "dbi";
        this.commandLineCheckBox.Size = new System.Drawing.Size(100, 17);
        this.commandLineCheckBox.TabIndex = 2;
        this.commandLineCheckBox.Text = "Command Line";
        this.commandLineCheckBox.UseVisualStyleBackColor = true;
        this.commandLineCheckBox.Click += new System.EventHandler(this.CommandLineCheckBox_Click);
        // 
        // commandLinePictureBox
        // 
        this.commandLinePictureBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("dbg.BackgroundImage")));
        this.commandLinePictureBox.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
        this.commandLinePictureBox.Location = new System.Drawing.Point(3, 3);
        this.commandLinePictureBox.Name = "dbb";
        this.commandLinePictureBox.Size = new System.Drawing.Size(32, 32);
        this.commandLinePictureBox.TabIndex = 0;
        this.commandLinePictureBox.TabStop = false;
        // 
        // fileAssociationGroupBox
        // 
        this.fileAssociationGroupBox.AllowDrop = true;
        this.fileAssociationGroupBox.AutoSize = true;
        // 
        // fileAssociationGroupBox.ContentGroupBox
        // 
        this.fileAssociationGroupBox.ContentGroupBox.AutoSize = true;
        this.fileAssociationGroupBox.ContentGroupBox.Dock = System.Windows.Forms.DockStyle.Fill;
        this.fileAssociationGroupBox.ContentGroupBox.Location = new System.Drawing.Point(3, 3);
        this.fileAssociationGroupBox.ContentGroupBox.Name = "dbs";
        this.fileAssociationGroupBox.ContentGroupBox.Size = new System.Drawing.Size(530, 265);
        this.fileAssociationGroupBox.ContentGroupBox.TabIndex = 0;
        this.fileAssociationGroupBox.ContentGroupBox.TabStop = false;
        this.fileAssociationGroupBox.ContentGroupBox.Text = "File Associations";
        // 
        // fileAssociationGroupBox.ControlsContainer
        // 
        this.fileAssociationGroupBox.ControlsContainer.AutoSize = true;
        this.fileAssociationGroupBox.ControlsContainer.Controls.Add(this.fileAssociationPanel);
        this.fileAssociationGroupBox.ControlsContainer.Dock = System.Windows.Forms.DockStyle.Fill;
        this.fileAssociationGroupBox.ControlsContainer.Location = new System.Drawing.Point(3, 43);
        this.fileAssociationGroupBox.ControlsContainer.Name = "dbt";
        this.fileAssociationGroupBox.ControlsContainer.Size = new System.Drawing.Size(518, 200);
        this.fileAssociationGroupBox.ControlsContainer.TabIndex = 1;
        // 
        // fileAssociationGroupBox.DescriptionLabel
        // 
        this.fileAssociationGroupBox.DescriptionLabel.AutoSize = true;
        this.fileAssociationGroupBox.DescriptionLabel.Cursor = System.Windows.Forms.Cursors.Default;
        this.fileAssociationGroupBox.DescriptionLabel.Dock = System.Windows.Forms.DockStyle.Fill;
        this.fileAssociationGroupBox.DescriptionLabel.Location = new System.Drawing.Point(3, 0);
        this.fileAssociationGroupBox.DescriptionLabel.MinimumSize = new System.Drawing.Size(2, 40);
        this.fileAssociationGroupBox.DescriptionLabel.Name = "dbu";
        this.fileAssociationGroupBox.DescriptionLabel.Size = new System.Drawing.Size(518, 40);
        this.fileAssociationGroupBox.DescriptionLabel.TabIndex = 0;
        this.fileAssociationGroupBox.DescriptionLabel.Text = "Select the file types you want to be linked to the explorer";
        this.fileAssociationGroupBox.Dock = System.Windows.Forms.DockStyle.Top;
        this.fileAssociationGroupBox.Location = new System.Drawing.Point(3, 639);
        this.fileAssociationGroupBox.Name = "dal";
        this.fileAssociationGroupBox.Size = new System.Drawing.Size(560, 271);
        this.fileAssociationGroupBox.TabIndex = 16;
        // 
        // fileAssociationPanel
        // 
        this.fileAssociationPanel.AutoSize = true;
        this.fileAssociationPanel.Dock = System.Windows.Forms.DockStyle.Fill;
        this.fileAssociationPanel.Location = new System.Drawing.Point(0, 0);
        this.fileAssociationPanel.Name = "dqo";
        this.fileAssociationPanel.Size = new System.Drawing.Size(518, 200);
        this.fileAssociationPanel.TabIndex = 0;
        this.fileAssociationPanel.CompactMode = false;
        // 
        // statusPanel
        // 
        this.statusPanel.AutoSize = true;
        this.statusPanel.Dock = System.Windows.Forms.DockStyle.Fill;
        this.statusPanel.Location = new System.Drawing.Point(3, 516);
        this.statusPanel.Name = "dqp";
        this.statusPanel.Size = new System.Drawing.Size(560, 117);
        this.statusPanel.TabIndex = 17;
        this.statusPanel.DetailedView = false;
        // 
        // scrollPanel
        // 
        this.scrollPanel.AutoScroll = true;
        this.scrollPanel.Controls.Add(this.mainTableLayoutPanel);
        this.scrollPanel.Dock = System.Windows.Forms.DockStyle.Fill;
        this.scrollPanel.Location = new System.Drawing.Point(0, 0);
        this.scrollPanel.Name = "ggo";
        this.scrollPanel.Size = new System.Drawing.Size(566, 915);
        this.scrollPanel.TabIndex = 6;
        // 
        // AppSettingsPanel
        // 
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
        this.Controls.Add(this.scrollPanel);
        this.Name = "UC_LinkerForm";
        this.Size = new System.Drawing.Size(566, 915);
        ((System.ComponentModel.ISupportInitialize)(this.applicationsBindingSource)).EndInit();
        this.gridContextMenu.ResumeLayout(false);
        this.titleTableLayoutPanel.ResumeLayout(false);
        this.titleTableLayoutPanel.PerformLayout();
        this.mainTableLayoutPanel.ResumeLayout(false);
        this.mainTableLayoutPanel.PerformLayout();
        this.appsGroupBox.ControlsContainer.ResumeLayout(false);
        this.appsGroupBox.ControlsContainer.PerformLayout();
        this.appsTableLayoutPanel.ResumeLayout(false);
        this.appsTableLayoutPanel.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)(this.appsGrid)).EndInit();
        this.buttonsFlowPanel.ResumeLayout(false);
        this.buttonsFlowPanel.PerformLayout();
        this.additionalAppsGroupBox.ControlsContainer.ResumeLayout(false);
        this.additionalAppsGroupBox.ControlsContainer.PerformLayout();
        this.additionalAppsTableLayoutPanel.ResumeLayout(false);
        this.optionsPanel.ResumeLayout(false);
        this.optionsPanel.PerformLayout();
        this.explorerPanel.ResumeLayout(false);
        this.explorerPanel.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)(this.explorerPictureBox)).EndInit();
        this.registryPanel.ResumeLayout(false);
        this.registryPanel.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)(this.registryPictureBox)).EndInit();
        this.commandLinePanel.ResumeLayout(false);
        this.commandLinePanel.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)(this.commandLinePictureBox)).EndInit();
        this.fileAssociationGroupBox.ControlsContainer.ResumeLayout(false);
        this.fileAssociationGroupBox.ControlsContainer.PerformLayout();
        this.scrollPanel.ResumeLayout(false);
        this.scrollPanel.PerformLayout();
        this.ResumeLayout(false);
    }
    #endregion
}
