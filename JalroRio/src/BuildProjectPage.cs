using System;
using System.Drawing;
using System.Windows.Forms;
using JalroRio.EvaLang;

/// <summary>
/// The step before the build: the output folder of the build and, when the project is to be
/// saved, the project file. Both go to the configuration that the wizard checks on Next.
/// </summary>
internal class BuildProjectPage : BaseControl
{
	private GroupBox buildPathGroup;

	private Label buildPathText;

	private TextBox buildPathBox;

	private Button buildPathBrowse;

	private GroupBox saveProjectGroup;

	private Label saveProjectText;

	private CheckBox saveProjectCheck;

	private TextBox projectPathBox;

	private Button projectPathBrowse;

	private Label nextText;

	public BuildProjectPage()
	{
		InitializeComponent();
	}

	public override void OnContentReloaded()
	{
		buildPathBox.Text = Program.Controller.Configuration.BuildSettings.OutputPath ?? string.Empty;
		projectPathBox.Text = Program.Controller.Configuration.BuildSettings.ProjectPath ?? string.Empty;
		saveProjectCheck.Checked = projectPathBox.Text.Length > 0;
		projectPathBox.Enabled = projectPathBrowse.Enabled = saveProjectCheck.Checked;
	}

	protected override void OnSettingsChanged()
	{
		buildPathGroup.Text = Program.Localizer.GetString(LangKeys.Wizard.grp_buildPath);
		buildPathText.Text = Program.Localizer.GetString(LangKeys.Wizard.lbl_buildPath_ext);
		saveProjectGroup.Text = Program.Localizer.GetString(LangKeys.Wizard.grp_saveProject);
		saveProjectText.Text = Program.Localizer.GetString(LangKeys.Wizard.lbl_saveProject_ext);
		saveProjectCheck.Text = Program.Localizer.GetString(LangKeys.Wizard.cb_saveProject);
		nextText.Text = Program.Localizer.GetString(LangKeys.Wizard.lbl_buildAppNext);
	}

	private void OnBuildPathChanged(object sender, EventArgs e)
	{
		Program.Controller.Configuration.BuildSettings.OutputPath = buildPathBox.Text;
	}

	private void OnProjectPathChanged(object sender, EventArgs e)
	{
		Program.Controller.Configuration.BuildSettings.ProjectPath = saveProjectCheck.Checked ? projectPathBox.Text : string.Empty;
	}

	private void OnSaveProjectChanged(object sender, EventArgs e)
	{
		projectPathBox.Enabled = projectPathBrowse.Enabled = saveProjectCheck.Checked;
		OnProjectPathChanged(sender, e);
	}

	private void OnBuildPathBrowse(object sender, EventArgs e)
	{
		FolderBrowserDialog dialog = new FolderBrowserDialog();
		dialog.Description = Program.Localizer.GetString(LangKeys.Wizard.msg_dialog_TitleText);
		dialog.SelectedPath = buildPathBox.Text;
		if (dialog.ShowDialog() == DialogResult.OK)
		{
			buildPathBox.Text = dialog.SelectedPath;
		}
	}

	private void OnProjectPathBrowse(object sender, EventArgs e)
	{
		SaveFileDialog dialog = new SaveFileDialog();
		dialog.Title = Program.Localizer.GetString(LangKeys.Wizard.msg_dialog_TitleText);
		dialog.FileName = projectPathBox.Text;
		if (dialog.ShowDialog() == DialogResult.OK)
		{
			projectPathBox.Text = dialog.FileName;
		}
	}

	private static TableLayoutPanel NewPathRow(TextBox box, Button browse)
	{
		TableLayoutPanel row = new TableLayoutPanel();
		row.ColumnCount = 2;
		row.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
		row.ColumnStyles.Add(new ColumnStyle());
		row.Dock = DockStyle.Top;
		row.AutoSize = true;
		box.Dock = DockStyle.Fill;
		browse.Text = "...";
		browse.AutoSize = true;
		row.Controls.Add(box, 0, 0);
		row.Controls.Add(browse, 1, 0);
		return row;
	}

	private void InitializeComponent()
	{
		buildPathGroup = new GroupBox();
		buildPathText = new Label();
		buildPathBox = new TextBox();
		buildPathBrowse = new Button();
		saveProjectGroup = new GroupBox();
		saveProjectText = new Label();
		saveProjectCheck = new CheckBox();
		projectPathBox = new TextBox();
		projectPathBrowse = new Button();
		nextText = new Label();
		base.SuspendLayout();
		buildPathText.AutoSize = true;
		buildPathText.Dock = DockStyle.Top;
		buildPathBox.TextChanged += new EventHandler(OnBuildPathChanged);
		buildPathBrowse.Click += new EventHandler(OnBuildPathBrowse);
		buildPathGroup.Controls.Add(NewPathRow(buildPathBox, buildPathBrowse));
		buildPathGroup.Controls.Add(buildPathText);
		buildPathGroup.Dock = DockStyle.Top;
		buildPathGroup.Height = 90;
		saveProjectText.AutoSize = true;
		saveProjectText.Dock = DockStyle.Top;
		saveProjectCheck.AutoSize = true;
		saveProjectCheck.Dock = DockStyle.Top;
		saveProjectCheck.CheckedChanged += new EventHandler(OnSaveProjectChanged);
		projectPathBox.TextChanged += new EventHandler(OnProjectPathChanged);
		projectPathBrowse.Click += new EventHandler(OnProjectPathBrowse);
		saveProjectGroup.Controls.Add(NewPathRow(projectPathBox, projectPathBrowse));
		saveProjectGroup.Controls.Add(saveProjectCheck);
		saveProjectGroup.Controls.Add(saveProjectText);
		saveProjectGroup.Dock = DockStyle.Top;
		saveProjectGroup.Height = 115;
		nextText.AutoSize = true;
		nextText.Dock = DockStyle.Top;
		nextText.Padding = new Padding(0, 15, 0, 0);
		base.AutoScaleMode = AutoScaleMode.Inherit;
		base.Controls.Add(nextText);
		base.Controls.Add(saveProjectGroup);
		base.Controls.Add(buildPathGroup);
		base.Padding = new Padding(15);
		base.Size = new Size(500, 300);
		base.ResumeLayout(false);
	}
}
