using System;
using System.Windows.Forms;

/// <summary>
/// Base of the program's dialogs. OnSessionChanged sets the texts of the current language: when the
/// form loads and whenever the language changes. OnViewUpdated refreshes the shown content: when the
/// form loads and on UpdateView.
/// </summary>
class DocumentForm : Form
{
    public DocumentForm()
    {
        if (Program.Localizer != null)
            Program.Localizer.LanguageChanged += OnLanguageChanged;
    }

    protected virtual void OnSessionChanged()
    {
    }

    public virtual void OnViewUpdated()
    {
    }

    public void UpdateView()
    {
        OnViewUpdated();
    }

    protected override void OnLoad(EventArgs e)
    {
        OnSessionChanged();
        OnViewUpdated();
        base.OnLoad(e);
    }

    private void OnLanguageChanged(object sender, EventArgs e)
    {
        OnSessionChanged();
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && Program.Localizer != null)
            Program.Localizer.LanguageChanged -= OnLanguageChanged;
        base.Dispose(disposing);
    }
}
