/*
 * Shows file associations as a grid that is rebuilt from Program.Controller.DataSet, and writes
 * the user's ticks back into that dataset. Column 0 holds each association's extension, and each
 * further checkbox column stands for one application that is selected and not additional, with its
 * ApplicationsRow kept in the column's Tag. RefreshGrid rebuilds the grid on load, on content
 * reload, after the add dialog returns OK, after a removal and after every tick change, so the
 * grid always mirrors the dataset. Associations are removed through the row context menu or the
 * Delete key, and are found by the text in column 0. The rollback checkbox mirrors
 * FlagStore.IsEnabled.
 */
using JalroRio;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
using System.Drawing;
using Microsoft.Win32;

[System.ComponentModel.Designer("System.Windows.Forms.Design.ParentControlDesigner, System.Design", typeof(System.ComponentModel.Design.IDesigner))]
internal class FileAssociationPanel : BaseControl {
	/// <summary>
	/// The context menu handler hands out contextMenuStrip, which is created only in
	/// InitializeContextMenu during Load; until then it is null.
	/// </summary>
	public FileAssociationPanel() {
		InitializeComponent();
		this.associationGrid.CellClick += OnGridCellClick;
		this.associationGrid.KeyDown += OnGridKeyDown;
		this.associationGrid.RowContextMenuStripNeeded += OnRowContextMenuStripNeeded;
	}
	private ContextMenuStrip contextMenuStrip;
	private ToolStripMenuItem removeAssociationMenuItem;
	private DataTable associationTable;
	/// <summary>
	/// Only UpdateLayout reads this, to choose a grid width of 200 or 500, and OnPanelLoad resets
	/// it to false.
	/// </summary>
	bool compactMode = false; public bool CompactMode { get { return compactMode; } set { compactMode = value; } }
	private System.ComponentModel.IContainer components;
	private TableLayoutPanel tableLayoutPanel;
	private DataGridView associationGrid;
	private Panel bottomPanel;
	private Label infoLabel;
	private TextBox valueTextBox;
	private CheckBox rollbackCheckBox;
	private Button addAssociationButton;
	private ToolTip toolTip;

	/// <summary>
	/// Runs from OnPanelLoad only. If setting Checked here changes its value,
	/// OnRollbackCheckStateChanged fires and writes the same value back to FlagStore.
	/// </summary>
	private void InitializeContextMenu() {
		this.components = new System.ComponentModel.Container();
		this.contextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
		this.removeAssociationMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		this.contextMenuStrip.SuspendLayout();
		// 
		// contextMenuStrip1
		// 
		this.contextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
        this.removeAssociationMenuItem});
		this.contextMenuStrip.Name = "contextMenuStrip1";
		this.contextMenuStrip.Size = new System.Drawing.Size(137, 70);
		// 
		// ToolStripMenuItem_RemoveAssiciation
		// 
		this.removeAssociationMenuItem.Name = "ToolStripMenuItem_RemoveAssiciation";
		this.removeAssociationMenuItem.Size = new System.Drawing.Size(136, 22);
		this.removeAssociationMenuItem.Text = "Remove Association";
		this.removeAssociationMenuItem.Click += OnRemoveAssociationClick;
		this.contextMenuStrip.ResumeLayout(false);
		if(this.rollbackCheckBox.Checked) this.valueTextBox.Enabled = true;
		else this.valueTextBox.Enabled = false;
		if(Program.Controller != null)
		this.rollbackCheckBox.Checked = FlagStore.IsEnabled;
	}

	public override void OnContentReloaded() {
		UpdateLayout(true);
	}
	/// <summary>
	/// Does nothing when isnew is false.
	/// </summary>
	public void UpdateLayout(bool isnew) {
		if(isnew) {
			RefreshGrid();
			this.associationGrid.Width = compactMode ? 200 : 500;
		}
	}
	/// <summary>
	/// Takes the extension from column 0 of the current cell's row and removes the first dataset
	/// row with that extension. Single quotes are doubled for the Select filter, so a'b becomes
	/// 'a''b'. If nothing matches, the method returns and the grid is left unchanged.
	/// </summary>
	private void RemoveSelectedAssociation() {
		int ix = associationGrid.CurrentCell.RowIndex;
		string iconid = Convert.ToString(associationGrid.Rows[ix].Cells[0].Value);
		System.Data.DataRow[] ass = Program.Controller.DataSet.FileAssociations.Select(Program.Controller.DataSet.FileAssociations.ExtensionColumn.ColumnName + "='" + iconid.Replace("'", "''") + "'");
		if(ass == null || ass.Length == 0) return;
		EvaDataSet.AssociationRow association = (EvaDataSet.AssociationRow)ass[0];
		Program.Controller.DataSet.FileAssociations.RemoveAssociationRow(association);
		UpdateLayout(true);
	}

	protected override void OnSettingsChanged() {
		this.addAssociationButton.Text = Program.Localizer.Translate(JalroRio.EvaLang.LangKeys.UC_FileAssociation_Form.btn_add_assoziation);
		this.rollbackCheckBox.Text = Program.Localizer.Translate(JalroRio.EvaLang.LangKeys.UC_FileAssociation_Form.cb_createRegistryRollbackFile);
		// Clears every tooltip before setting the translated one on the checkbox.
		this.toolTip.RemoveAll();
		this.toolTip.SetToolTip(this.rollbackCheckBox, Program.Localizer.Translate(JalroRio.EvaLang.LangKeys.UC_FileAssociation_Form.cb_createRegistryRollbackFile_ToolTip));
	}

	private void OnAddAssociationClick(object o, EventArgs e) {
		FileAssociationForm ics = new FileAssociationForm();
		// Any result other than OK leaves the grid unchanged.
		if(ics.ShowDialog() == DialogResult.OK) {
			UpdateLayout(true);
		}
	}

	private void OnGridCellClick(object sender, DataGridViewCellEventArgs e) {
	}

	private void OnRowContextMenuStripNeeded(object sender, DataGridViewRowContextMenuStripNeededEventArgs e) {
		try {
			// Every row gets the same single-item menu. Exceptions are passed to
			// BackgroundWorkerBase.ReportError.
			e.ContextMenuStrip = contextMenuStrip;
		} catch(Exception x) { BackgroundWorkerBase.ReportError(x.Message, x, true, false); }
	}
	private void OnRemoveAssociationClick(object sender, EventArgs e) {
		RemoveSelectedAssociation();
	}

	private void OnGridKeyDown(object sender, KeyEventArgs e) {
		// Delete raises no KeyPress, so it is acted on here.
		if(e.KeyCode == Keys.Delete) {
			RemoveSelectedAssociation();
		}
	}
	private void OnRollbackCheckStateChanged(object sender, EventArgs e) {
		FlagStore.IsEnabled = rollbackCheckBox.Checked;
	}
	private void OnValueTextChanged(object sender, EventArgs e) {
	}
	/// <summary>
	/// With no controller, the grid is left untouched. The first call creates the table and binds
	/// it to the grid. Later calls clear its rows and columns and the grid's columns before
	/// rebuilding.
	/// </summary>
	private void RefreshGrid() {
		if(Program.Controller == null) {
			return;
		}
		if(associationTable != null) {
			this.associationTable.Rows.Clear();
			this.associationTable.Columns.Clear();
			this.associationGrid.Columns.Clear();
		} else {
			this.associationTable = new DataTable("TalneTixFileAssociations");
			this.associationGrid.DataSource = associationTable;
		}
		var idColumn = new DataColumn("IconID") {  };
		// Adding a column to the bound table makes the grid generate a matching column, which is
		// why Columns[0] and Columns[Count - 1] can be read right after each Add.
		this.associationTable.Columns.Add(idColumn);
		this.associationGrid.Columns[0].HeaderText = "IconID";
		this.associationGrid.Columns[0].SortMode = DataGridViewColumnSortMode.NotSortable;
		foreach(EvaDataSet.ApplicationsRow app in Program.Controller.DataSet.Applications.Rows) { // Paint Icon Columns
			if(!app.IsAdditionalApp && app.IsSelected) {
				string headerText = app.Name;
				// The column name uses the application's index among all Applications rows, hidden
				// ones included.
				DataColumn column = new DataColumn("Icon_" + Program.Controller.DataSet.Applications.Rows.IndexOf(app), typeof(bool)) {  };
				this.associationTable.Columns.Add(column);
				var dgvc = this.associationGrid.Columns[this.associationGrid.Columns.Count - 1];
				// A 25-character name keeps its last 20 characters behind "...", giving 23
				// characters.
				if(headerText.Length > 20) { headerText = "..." + headerText.Substring(headerText.Length - 20, 20); }
				dgvc.HeaderText = headerText;
				dgvc.Tag = app;
				dgvc.SortMode = DataGridViewColumnSortMode.NotSortable;
			}
		}
		// Every association gets a row holding its extension. A cell is ticked only when the
		// association's ApplicationsRow is one of the shown columns; otherwise the row stays
		// unticked.
		for(int j = 0; j < Program.Controller.DataSet.FileAssociations.Rows.Count; j++) { // paint association rows
			EvaDataSet.AssociationRow association = (EvaDataSet.AssociationRow)Program.Controller.DataSet.FileAssociations.Rows[j];
			DataRow row = this.associationTable.NewRow();
			row[0] = association.Extension;
			this.associationTable.Rows.Add(row);
			if(!association.IsApplicationIdNull()) {
				int actualcolumn = 0;
				bool found = false;
				for(int actualfile = 0; actualfile < Program.Controller.DataSet.Applications.Rows.Count; actualfile++) {
					EvaDataSet.ApplicationsRow app = (EvaDataSet.ApplicationsRow)Program.Controller.DataSet.Applications.Rows[actualfile];
					if(app.IsSelected && !app.IsAdditionalApp) {
						actualcolumn++;
						if(app == association.ApplicationsRow) {
							found = true;
							break;
						}
					}
				}
				// Grid column 0 holds the IconID, so application columns start at 1. Counting only
				// applications that pass the same IsSelected/!IsAdditionalApp test as the header loop gives this
				// association's column. With shown A, hidden B and shown C, an ApplicationsRow of C gives
				// column 2.
				if(found) row[actualcolumn] = true;
			}
		}
	}

	private void OnPanelLoad(object sender, EventArgs e) {
		// Skips setup in the designer and when no controller exists, so the context menu and grid
		// stay empty.
		if(this.DesignMode || Program.Controller == null){
			return;
		}
		InitializeContextMenu();
		if(Program.Localizer != null) {
			ProjectTreeImporter.ImportTreeNodes(); RefreshGrid();
		}
		compactMode = false; 
	}
	private void OnGridCellValueChanged(object sender, DataGridViewCellEventArgs e) {
		// Column 0 is the IconID text, and only application columns map to an ApplicationsRow.
		if(e.ColumnIndex < 1) { return; }
		// Guards against an index one past the last column or row.
		if(e.ColumnIndex == this.associationGrid.ColumnCount) { return; }
		if(e.RowIndex < 0) { return; }
		if(e.RowIndex == this.associationGrid.RowCount) { return; } // row out of range
		// RefreshGrid clears and refills the rows, which resets scrolling. The first visible row
		// is saved here and restored afterwards if it is still in range.
		int fdsrIX = this.associationGrid.FirstDisplayedScrollingRowIndex;
		string associationId = Convert.ToString(this.associationGrid.Rows[e.RowIndex].Cells[0].Value);
		System.Data.DataRow[] matches = Program.Controller.DataSet.FileAssociations.Select(Program.Controller.DataSet.FileAssociations.ExtensionColumn.ColumnName + "='" + associationId.Replace("'", "''") + "'");
		if(matches == null || matches.Length == 0) return;
		EvaDataSet.AssociationRow association = (EvaDataSet.AssociationRow)matches[0];
		// A column without a Tag has no application to assign, so the change is ignored.
		if(this.associationGrid.Columns[e.ColumnIndex].Tag == null) return;
		EvaDataSet.ApplicationsRow application = (EvaDataSet.ApplicationsRow)this.associationGrid.Columns[e.ColumnIndex].Tag;
		DataGridViewCheckBoxCell cell = (DataGridViewCheckBoxCell)this.associationGrid.Rows[e.RowIndex].Cells[e.ColumnIndex];
		// Ticking sets this application as the association's ApplicationsRow, and unticking clears it. Each
		// row holds one ApplicationsRow, so the refresh below leaves at most one tick per row.
		if(cell.Value != null && cell.Value.GetType() == typeof(bool) && (bool)cell.Value == true) {
			association.ApplicationsRow = application;
		} else {
			association.ApplicationsRow = null;
		}
		RefreshGrid();
		if(fdsrIX >= 0) {if(fdsrIX < this.associationGrid.Rows.Count) {this.associationGrid.FirstDisplayedScrollingRowIndex = fdsrIX; } }

	}
	private void OnGridCurrentCellDirtyStateChanged(object sender, EventArgs e) {
		// A checkbox cell normally commits only when focus leaves it. Committing as soon as it
		// becomes dirty makes every click raise CellValueChanged at once, so the dataset is
		// updated right away.
		if(this.associationGrid.IsCurrentCellDirty) this.associationGrid.CommitEdit(DataGridViewDataErrorContexts.Commit);
	}

	protected override void Dispose(bool disposing) {
		// components may hold the tooltip and the context menu, and disposing it releases them.
		if(disposing && (components != null)) {
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	/// <summary>
	/// Places the grid in the stretching top row and the bottom panel in a fixed 33-pixel row below
	/// it. The bottom panel holds the add button and the rollback checkbox, while the value text
	/// box and the info label start hidden. This method also wires the grid's value and dirty-state
	/// events, the checkbox, text box and button handlers, and the Load handler that does the
	/// remaining setup.
	/// </summary>
	private void InitializeComponent() {
		this.components = new System.ComponentModel.Container();
		this.tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
		this.associationGrid = new System.Windows.Forms.DataGridView();
		this.bottomPanel = new System.Windows.Forms.Panel();
		this.infoLabel = new System.Windows.Forms.Label();
		this.valueTextBox = new System.Windows.Forms.TextBox();
		this.rollbackCheckBox = new System.Windows.Forms.CheckBox();
		this.addAssociationButton = new System.Windows.Forms.Button();
		this.toolTip = new System.Windows.Forms.ToolTip(this.components);
		this.tableLayoutPanel.SuspendLayout();
		((System.ComponentModel.ISupportInitialize)(this.associationGrid)).BeginInit();
		this.bottomPanel.SuspendLayout();
		this.SuspendLayout();
		// 
		// tableLayoutPanel
		// 
		this.tableLayoutPanel.AutoSize = true;
		this.tableLayoutPanel.ColumnCount = 1;
		this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
		this.tableLayoutPanel.Controls.Add(this.associationGrid, 0, 0);
		this.tableLayoutPanel.Controls.Add(this.bottomPanel, 0, 1);
		this.tableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
		this.tableLayoutPanel.Location = new System.Drawing.Point(0, 0);
		this.tableLayoutPanel.Name = StringTable.een(39115);
		this.tableLayoutPanel.RowCount = 2;
		this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
		this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 33F));
		this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
		this.tableLayoutPanel.Size = new System.Drawing.Size(566, 200);
		this.tableLayoutPanel.TabIndex = 2;
		// 
		// associationGrid
		// 
		this.associationGrid.AllowUserToAddRows = false;
		this.associationGrid.AllowUserToDeleteRows = false;
		this.associationGrid.AllowUserToResizeRows = false;
		this.associationGrid.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
        | System.Windows.Forms.AnchorStyles.Left) 
        | System.Windows.Forms.AnchorStyles.Right)));
		this.associationGrid.BackgroundColor = System.Drawing.Color.White;
		this.associationGrid.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
		this.associationGrid.Location = new System.Drawing.Point(3, 3);
		this.associationGrid.Name = StringTable.een(53469);
		this.associationGrid.RowHeadersVisible = false;
		this.associationGrid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
		this.associationGrid.Size = new System.Drawing.Size(560, 161);
		this.associationGrid.TabIndex = 2;
		this.associationGrid.CellValueChanged += OnGridCellValueChanged;
		this.associationGrid.CurrentCellDirtyStateChanged += OnGridCurrentCellDirtyStateChanged;
		// 
		// bottomPanel
		// 
		this.bottomPanel.Controls.Add(this.infoLabel);
		this.bottomPanel.Controls.Add(this.valueTextBox);
		this.bottomPanel.Controls.Add(this.rollbackCheckBox);
		this.bottomPanel.Controls.Add(this.addAssociationButton);
		this.bottomPanel.Dock = System.Windows.Forms.DockStyle.Fill;
		this.bottomPanel.Location = new System.Drawing.Point(3, 170);
		this.bottomPanel.Name = StringTable.een(53455);
		this.bottomPanel.Size = new System.Drawing.Size(560, 27);
		this.bottomPanel.TabIndex = 3;
		// 
		// infoLabel
		// 
		this.infoLabel.AutoSize = true;
		this.infoLabel.Location = new System.Drawing.Point(423, 4);
		this.infoLabel.Name = StringTable.een(53446);
		this.infoLabel.Size = new System.Drawing.Size(87, 13);
		this.infoLabel.TabIndex = 3;
		this.infoLabel.Text = StringTable.een(53497);
		this.infoLabel.Visible = false;
		// 
		// valueTextBox
		// 
		this.valueTextBox.Location = new System.Drawing.Point(326, 0);
		this.valueTextBox.Name = StringTable.een(53481);
		this.valueTextBox.Size = new System.Drawing.Size(91, 20);
		this.valueTextBox.TabIndex = 2;
		this.valueTextBox.Visible = false;
		this.valueTextBox.TextChanged += OnValueTextChanged;
		// 
		// rollbackCheckBox
		// 
		this.rollbackCheckBox.AutoSize = true;
		this.rollbackCheckBox.Location = new System.Drawing.Point(153, 4);
		this.rollbackCheckBox.Name = StringTable.een(53404);
		this.rollbackCheckBox.Size = new System.Drawing.Size(117, 17);
		this.rollbackCheckBox.TabIndex = 1;
		this.rollbackCheckBox.Text = StringTable.een(53389);
		this.rollbackCheckBox.UseVisualStyleBackColor = true;
		this.rollbackCheckBox.CheckStateChanged += OnRollbackCheckStateChanged;
		// 
		// addAssociationButton
		// 
		this.addAssociationButton.AutoSize = true;
		this.addAssociationButton.Location = new System.Drawing.Point(3, 0);
		this.addAssociationButton.Name = StringTable.een(53424);
		this.addAssociationButton.Size = new System.Drawing.Size(130, 23);
		this.addAssociationButton.TabIndex = 0;
		this.addAssociationButton.Text = StringTable.een(53412);
		this.addAssociationButton.UseVisualStyleBackColor = true;
		this.addAssociationButton.Click += OnAddAssociationClick;
		// 
		// FileAssociationPanel
		// 
		this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
		this.AutoSize = true;
		this.Controls.Add(this.tableLayoutPanel);
		this.Name = StringTable.een(53324);
		this.Size = new System.Drawing.Size(566, 200);
		this.Load += OnPanelLoad;
		this.tableLayoutPanel.ResumeLayout(false);
		((System.ComponentModel.ISupportInitialize)(this.associationGrid)).EndInit();
		this.bottomPanel.ResumeLayout(false);
		this.bottomPanel.PerformLayout();
		this.ResumeLayout(false);
		this.PerformLayout();
	}
}
