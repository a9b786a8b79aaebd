using System;
using System.Windows.Forms;

/// <summary>
/// Shows the state of the current project under the application settings; the detailed view adds
/// the number of applications in the project.
/// </summary>
internal class StatusPanel : BaseControl
{
    private Label statusLabel;
    private bool detailedView;

    public StatusPanel()
    {
        statusLabel = new Label();
        statusLabel.AutoSize = true;
        statusLabel.Dock = DockStyle.Top;
        statusLabel.Padding = new Padding(3);
        Controls.Add(statusLabel);
    }

    public bool DetailedView
    {
        get
        {
            return detailedView;
        }
        set
        {
            detailedView = value;
            if (Program.Controller != null)
                OnContentReloaded();
        }
    }

    public override void OnContentReloaded()
    {
        string text = Program.Controller.CurrentProjectState.ToString();
        if (detailedView)
            text += Environment.NewLine + Program.Controller.DataSet.Applications.Count;
        statusLabel.Text = text;
    }
}
