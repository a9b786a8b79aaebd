/*
 * Edits a single registry key, registry value, file or folder entry, or picks a folder of the
 * virtual root together with an isolation mode, all in one resizable dialog whose visible controls
 * and height depend on the mode. A constructor or one of the Load methods sets the mode, fills the
 * combo boxes and prefills the fields. While the dialog is open, the type combo's change handler
 * and the key press filter shape what can be typed into the value box. On OK the name, isolation
 * mode and, when an existing value is edited, the parsed value go into fields that the caller
 * reads through the Name, IsolationMode, Value and ValueKind properties once DialogResult is OK.
 * The title and labels come from the localizer, keyed by the current mode.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Microsoft.Win32;  // For RegistryKind

using JalroRio;
using static JalroRio.EvaLang.LangKeys;

/// <summary>
/// The result fields can be partly written even when OK is rejected, because ConvertToValue stores
/// name and isolation before it parses the value.
/// </summary>
internal class ValueEditDialog : DocumentForm
{
    /// <summary>
    /// Set only by SetOnlyValueOrMacro. Together with isNew it decides in cbv_OK_Click whether the
    /// value text is parsed, and in TB_Name_TextChanged whether the invalid-character tip is shown.
    /// </summary>
    bool isValue;
    bool isNew;

    /// <summary>
    /// Der dialogtyp
    /// </summary>
    private EditDialog editmode;

    /// <summary>
    /// True only when the dialog is built by the constructor taking merged = true. In that mode OK
    /// returns the folder chosen in CS_HookFile instead of the TB_Name text.
    /// </summary>
    bool mergd = false;
    IsolatedElement._IsolationMode kIsolationMode;
    string m_key;
    object m_value;
    /// <summary>
    /// Kept in step with CB_Type by the type change handler and overwritten by ConvertToValue.
    /// Unknown signals a failed parse and keeps the dialog open on OK.
    /// </summary>
    RegistryValueKind kindOfValue;

    IContainer components;
    ComboBox CB_Type;
    Label Lbl_old_value;
    TextBox TB_Value;
    Label Lbl_value;
    Label Lbl_isomode;
    ComboBox CB_Isolation;
    TextBox TB_Name;
    Label Lbl_name;
    Button Btn_AddK;
    Button Btn_Cancel;
    FolderBrowserDialog folderBrowserDialog;
    OpenFileDialog openFileDialog;
    ComboBox CS_HookFile;

    /// <summary>
    /// Window heights for three layouts. close shows only name and isolation, middle adds a
    /// single-line value box, and open leaves room for a multiline value box. dws is the minimum
    /// width used with all three.
    /// </summary>
    int close = 135;
    int middle = 176;
    int open = 378;
    int dws = 380;

    /// <summary>
    /// Constructor
    /// </summary>
    public ValueEditDialog()
    {
        // This constructor fills neither combo box and sets no mode.
        this.InitializeComponent();
        TB_Name.Focus();
    }

    /// <summary>
    /// Erstellt einen neuen Dialog
    /// </summary>
    /// <param name="isValue">true wenn es ein Value bzw. eine Datei werden soll</param>
    /// <param name="isNew">true wenn es neu ist</param>
    public ValueEditDialog(bool isValue, bool isNew)
    {
        InitializeComponent();


        // Standardwerte setzen
        SetOnlyValueOrMacro(isValue, isNew);
    }

    /// <summary>
    /// Erstellt den Dialog mit eigenem Titel
    /// </summary>
    /// <param name="isValue">true wenn es ein Value bzw. eine Datei werden soll</param>
    /// <param name="isNew">Neu (true)</param>
    /// <param name="title">Titel des Fenster</param>
    public ValueEditDialog(bool isValue, bool isNew, string title)
    {
        InitializeComponent();

        // Standardwerte setzen
        SetOnlyValueOrMacro(isValue, isNew);

        // An empty title keeps the text set in InitializeComponent.
        if (title != "") Text = title;
    }

    /// <summary>
    /// Für den IsoModus
    /// </summary>
    public ValueEditDialog(bool merged)
    {
        InitializeComponent();
        mergd = merged;
        // With merged false only the controls are built; no mode, list or layout is set.
        if (merged)
        {
            // The title is looked up from editmode, so editmode is assigned before
            // OnSessionChanged reads it.
            this.editmode = EditDialog.EditDialog_Macro;
            OnSessionChanged();
            Height = close;
            MinimumSize = new Size(dws, close);

            // The isolation list is filled here because this constructor does not call
            // SetOnlyValueOrMacro, which normally fills it.
            this.CB_Isolation.Items.Clear();
            this.CB_Isolation.Items.Add(IsolatedElement._IsolationMode.MERGED);
            this.CB_Isolation.Items.Add(IsolatedElement._IsolationMode.WRITECOPY);
            this.CB_Isolation.Items.Add(IsolatedElement._IsolationMode.FULL);

            Lbl_old_value.Visible = false;
            Lbl_value.Visible = false;
            CB_Type.Visible = false;
            TB_Value.Visible = false;
            Btn_AddK.Enabled = true;
            CS_HookFile.Visible = true;

            // Adds one entry per folder of the virtual root, shown by its output folder path.
            foreach (FolderPaths file in Program.Controller.ReportBuilder.VirtualRoot.FolderEntries)
            {
                CS_HookFile.Items.Add(file.GetOutputFolder(false));
            }

            // Needs at least one folder entry; with none, selecting index 0 throws
            // ArgumentOutOfRangeException.
            CS_HookFile.SelectedIndex = 0;

            // Preselects the isolation mode the virtual root reports for the chosen folder, with a
            // string table suffix appended to the folder text. CS_HookFile_DropDownClosed repeats
            // the same lookup whenever the list closes.
            CB_Isolation.SelectedItem = Program.Controller.ReportBuilder.VirtualRoot.GetIsolationMode(CS_HookFile.Text + StringTable.een(37462));  
        }
    }

    /// <summary>
    /// Hides Form.Name, so setting Name through this type changes m_key and not the control's name.
    /// For that reason InitializeComponent writes base.Name.
    /// </summary>
    public new string Name
    {
        get { return m_key; }
        set { m_key = value; }
    }

    public IsolatedElement._IsolationMode IsolationMode
    {
        get { return kIsolationMode; }
        set { kIsolationMode = value; }
    }

    public object Value
    {
        get { return m_value; }
        set { m_value = value; }
    }

    public RegistryValueKind ValueKind
    {
        get { return kindOfValue; }
        set { kindOfValue = value; }
    }

    /// <summary>
    /// Aktuallisiert die Sprache
    /// </summary>
    protected override void OnSessionChanged()
    {
        // Every label is read again from the localizer. The title key is editmode, so callers
        // assign editmode first.
        this.Text = Program.Localizer.Translate(editmode);
        this.Lbl_value.Text = Program.Localizer.Translate(EditDialog.lbl_value);
        this.Lbl_isomode.Text = Program.Localizer.Translate(EditDialog.lbl_isomode);
        this.Btn_AddK.Text = Program.Localizer.Translate(EditDialog.btn_ok);
        this.Btn_Cancel.Text = Program.Localizer.Translate(EditDialog.btn_cancel);
        this.Lbl_name.Text = Program.Localizer.Translate(EditDialog.lbl_name);
        this.Lbl_old_value.Text = Program.Localizer.Translate(EditDialog.lbl_type);
    }

    /// <summary>
    /// Setzt die Art des Dialogs
    /// </summary>
    /// <param name="isValue">true: Value bzw. Datei</param>
    /// <param name="isNew">Neu ja/nein</param>
    void SetOnlyValueOrMacro(bool isValue, bool isNew)
    {
        // The folder picker is used only in the merged mode.
        this.CS_HookFile.Visible = false;
        this.isValue = isValue;
        this.isNew = isNew;

        // Setting SelectedIndex below fires cbt_TypeSelectedIndexChanged, which applies the Binary
        // layout. The Height assignments further down run afterwards and replace that height.
        CB_Type.Items.AddRange(new object[] {
            Microsoft.Win32.RegistryValueKind.Binary,
            Microsoft.Win32.RegistryValueKind.DWord,
            Microsoft.Win32.RegistryValueKind.QWord,
            Microsoft.Win32.RegistryValueKind.String,
            Microsoft.Win32.RegistryValueKind.MultiString,
            Microsoft.Win32.RegistryValueKind.ExpandString
        });
        CB_Type.SelectedIndex = 0;

        CB_Isolation.Items.AddRange(new object[] {
            IsolatedElement._IsolationMode.MERGED,
            IsolatedElement._IsolationMode.WRITECOPY,
            IsolatedElement._IsolationMode.FULL
        });
        CB_Isolation.SelectedIndex = 0;

        // Es ist neu
        if (isNew)
        {
            // New items get only name and isolation, even when isValue is true, so their value
            // text is never parsed. This branch also returns before the shared steps at the end of
            // the method.
            if (isValue)
            {
                this.editmode = EditDialog.EditDialog_File;
            }
            else
            {
                this.editmode = EditDialog.EditDialog_Folder;
            }

            // A new file or folder starts with the isolation mode of the virtual root rather than the first
            // list entry.
            CB_Isolation.SelectedItem = Program.Controller.ReportBuilder.VirtualRoot.Isolation;

            // Keine Wertfelder
            Lbl_old_value.Visible = false;
            Lbl_value.Visible = false;
            CB_Type.Visible = false;
            TB_Value.Visible = false;

            this.Btn_AddK.Enabled = true;

            Height = close;
            MinimumSize = new Size(dws, close);
            return;
        }
        else
        {
            // Es ist ein Wert
            if (isValue)
            {
                // Only editing an existing value shows the value row. Height middle overrides the
                // open height left by the Binary preselection.
                this.editmode = EditDialog.EditDialog_Value;
                
                Lbl_old_value.Visible = true;
                Lbl_value.Visible = true;
                CB_Type.Visible = true;
                TB_Value.Visible = true;
                Height = middle;
                MinimumSize = new Size(dws, middle);
            }
            else
            {
                this.editmode = EditDialog.EditDialog_Key;
                Lbl_old_value.Visible = false;
                Lbl_value.Visible = false;
                CB_Type.Visible = false;
                TB_Value.Visible = false;
                
                Height = close;
                MinimumSize = new Size(dws, close);
            }
        }
        Btn_AddK.Enabled = true;
        // Key and value edits start with the first isolation mode. The Load methods later replace
        // it with the element's own mode.
        CB_Isolation.SelectedItem = CB_Isolation.Items[0];
    }

    /// <summary>
    /// Baut einen Wert aus dem TB zusammen
    /// </summary>
    void ConvertToValue()
    {
        // Name and isolation are stored before parsing, so they are kept even if the value
        // conversion fails.
        string firstvalue = TB_Name.Text;
        IsolatedElement._IsolationMode first_isolationmode = (IsolatedElement._IsolationMode)CB_Isolation.SelectedItem;

        m_key = firstvalue;
        kIsolationMode = first_isolationmode;
        this.kindOfValue = (RegistryValueKind)CB_Type.SelectedItem; // Set kind of value

        try
        {
            // Hex bytes are separated by spaces, and repeated spaces are dropped. For example, "0A
            // ff 3" gives {0x0A, 0xFF, 0x03} and an empty box gives an empty array. A part such as
            // "1FF" does not fit in a byte, so Convert.ToByte throws and the catch marks the kind
            // Unknown.
            if (((RegistryValueKind)CB_Type.SelectedItem) == RegistryValueKind.Binary)
            {
                string[] parts = TB_Value.Text.Split(new Char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                byte[] bytes = new byte[parts.Length];
                for (int i = 0;
                i < parts.Length;
                i++)
                {
                    bytes[i] = Convert.ToByte(parts[i], 16);
                }
                this.m_value = bytes;
            }
            else if (((RegistryValueKind)CB_Type.SelectedItem) == RegistryValueKind.DWord)
            {
                // Parsed as unsigned, so 0 through 4294967295 are accepted, and the cast to int
                // keeps the 32 bits; in an unchecked context 4294967295 becomes -1. Ten digits fit
                // the box, but 9999999999 overflows UInt32 and ends in the catch.
                this.m_value = (int)Convert.ToUInt32(TB_Value.Text);
            }
            else if (((RegistryValueKind)CB_Type.SelectedItem) == RegistryValueKind.QWord)
            {
                // Same pattern for 64 bits, up to 18446744073709551615. That number has twenty
                // digits, which matches the MaxLength of 20 used for QWord.
                this.m_value = (long)Convert.ToUInt64(TB_Value.Text);
            }
            else if (((RegistryValueKind)CB_Type.SelectedItem) == RegistryValueKind.String)
            {
                m_value = TB_Value.Text;
            }
            else if (((RegistryValueKind)CB_Type.SelectedItem) == RegistryValueKind.MultiString)
            {
                // The text is split on a separator from the string table. StringSplitOptions.None
                // keeps empty entries, so a trailing separator yields an empty last string.
                m_value = TB_Value.Text.Split(new string[]{StringTable.een(46039)}, StringSplitOptions.None);
            }
            else if (((RegistryValueKind)CB_Type.SelectedItem) == RegistryValueKind.ExpandString)
            {
                m_value = TB_Value.Text;
            }
            else
            {
                // Any kind outside the six listed ones is reported and marked Unknown, which keeps
                // the dialog open in cbv_OK_Click.
                MessageDialog.ShowInfo(Program.Localizer.Translate(ExtMessageBox.title_error), 
                    Program.Localizer.Translate(EditDialog.mb_unknown_typ));
                kindOfValue = RegistryValueKind.Unknown;
            }
        }
        catch (Exception ex)
        {
            // We couldnt convert the value
            MessageDialog.ShowError(Program.Localizer.Translate(ExtMessageBox.title_error), 
                Program.Localizer.Translate(ExtMessageBox.StandardErrorNews), ex);
            // Unknown is the failure signal that cbv_OK_Click checks after calling this method.
            kindOfValue = RegistryValueKind.Unknown;
        }
    }

    /// <summary>
    /// Öffnet den Dialog zum Bearbeiten eines Registrywerts
    /// </summary>
    /// <param name="element">Der Wert</param>
    public void LoadValue(RegistryValueElement element)
    {
        // editmode is set before OnSessionChanged so that the title shows the edit mode.
        this.editmode = EditDialog.EditDialog_EditValue;
        OnSessionChanged();
        Btn_AddK.Enabled = true;
        // The type is selected before the text is filled because a type change clears TB_Value in
        // cbt_TypeSelectedIndexChanged; in the reverse order the loaded value could be wiped.
        CB_Type.SelectedItem = element.ValueKind;
        TB_Name.Text = element.Name;
        TB_Value.Text = element.FormatValue(true);
        CB_Isolation.SelectedItem = element.Isolation;

        // Binary is already the preselected type, so selecting it raises no change event, and the
        // Binary branch below applies its multiline layout directly. String and ExpandString keep
        // the layout the change handler set.
        if (element.ValueKind == RegistryValueKind.DWord)
        {
            TB_Value.MaxLength = 10;
            TB_Value.Multiline = false;
        }
        else if (element.ValueKind == RegistryValueKind.QWord)
        {
            TB_Value.MaxLength = 20;
            TB_Value.Multiline = false;
        }
        else if (element.ValueKind == RegistryValueKind.Binary || element.ValueKind == RegistryValueKind.MultiString)
        {
            TB_Value.MaxLength = 32765;
            TB_Value.Multiline = true;
            Height = open;
            MinimumSize = new Size(dws, open);
        }
    }

    /// <summary>
    /// Öffnet den Dialog zum Bearbeiten eines Registryschlüssels
    /// </summary>
    /// <param name="key">Der Schlüssel</param>
    public void LoadKey(RegistryKeyItem key)
    {
        // Same sequence as LoadValue without the value row: mode, labels, name, then the key's
        // isolation mode.
        this.editmode = EditDialog.EditDialog_EditKey;
        OnSessionChanged();
        Btn_AddK.Enabled = true;
        TB_Name.Text = key.Name;
        CB_Isolation.SelectedItem = key.Isolation;
    }

    /// <summary>
    /// Öffnet den Dialog zum Bearbeiten eines Ordners
    /// </summary>
    /// <param name="folder">Der Ordner</param>
    public void LoadFolder(SizedNode folder)
    {
        // Folder and file editing differ from LoadKey only in the element type read and the title
        // key set through editmode.
        this.editmode = EditDialog.EditDialog_EditFolder;
        OnSessionChanged();
        Btn_AddK.Enabled = true;
        TB_Name.Text = folder.Name;
        CB_Isolation.SelectedItem = folder.Isolation;
    }

    /// <summary>
    /// Öffnet den Dialog zum Bearbeiten einer Datei
    /// </summary>
    /// <param name="file">Die Datei</param>
    public void LoadFile(FileSystemEntry file)
    {
        this.editmode = EditDialog.EditDialog_EditFile;
        OnSessionChanged();
        Btn_AddK.Enabled = true;
        TB_Name.Text = file.Name;
        CB_Isolation.SelectedItem = file.Isolation;
    }

    /// <summary>
    /// Wird aufgerufen wenn der Okbutton gedrückt wird
    /// </summary>
    /// <param name="sender">Die Source</param>
    /// <param name="e">Argumente</param>
    void cbv_OK_Click(object sender, EventArgs e)
    {
        // In merged mode the selected folder path becomes the result key. The combo is a drop-down
        // list holding the preselected or chosen entry, so no empty-name check is made.
        if (mergd)
        {
            m_key = CS_HookFile.Text;
            kIsolationMode = (IsolatedElement._IsolationMode)CB_Isolation.SelectedItem;
            this.DialogResult = DialogResult.OK;
            return;
        }
        
        // Editing an existing value skips the empty-name check below and returns OK after
        // conversion, unless the conversion reported an error.
        if (isValue && (!isNew))
        {
            ConvertToValue();
            // Unknown means ConvertToValue has already shown an error, so the dialog stays open
            // for correction.
            if (kindOfValue == RegistryValueKind.Unknown) return;
            this.DialogResult = DialogResult.OK;
            return;
        }

        // Reached for new items and for key, folder and file edits. An empty name shows a message
        // and keeps the dialog open.
        if (TB_Name.Text == "")
        {
            MessageDialog.ShowInfo(Program.Localizer.Translate(ExtMessageBox.title_error), 
                Program.Localizer.Translate(EditDialog.Error_NameInsert));
            return;
        }

        m_key = TB_Name.Text;
        kIsolationMode = (IsolatedElement._IsolationMode)CB_Isolation.SelectedItem;
        this.DialogResult = DialogResult.OK;
    }

    /// <summary>
    /// Die Cancel Methode
    /// </summary>
    /// <param name="sender">Die Source</param>
    /// <param name="e">Argumente</param>
    void CB_Cancel_Click(object sender, EventArgs e)
    {
        // DialogResult is set before Close so that a modal caller receives Cancel.
        this.DialogResult = DialogResult.Cancel;
        this.Close();
    }

    /// <summary>
    /// Wenn der Kind geändert wird, muss man den Value möglicherweise überarbeiten
    /// </summary>
    /// <param name="sender">Source</param>
    /// <param name="e">Args</param>
    void cbt_TypeSelectedIndexChanged(object sender, EventArgs e)
    {
        // Every type switch empties the value box, so text entered for one kind is not carried
        // over to another. The box limits and the window height follow the new kind.
        this.Btn_AddK.Enabled = true;
        RegistryValueKind k = (RegistryValueKind)CB_Type.SelectedItem;
        kindOfValue = k;

        // Binary and MultiString use the tall open layout with a multiline box. The other kinds
        // use middle with a single line, and DWord and QWord are capped at 10 and 20 digits.
        if (k == RegistryValueKind.Binary)
        {
            TB_Value.Clear();
            TB_Value.MaxLength = 32765;
            TB_Value.Multiline = true;
            this.Height = open;
            this.MinimumSize = new Size(dws, open);
            kindOfValue = RegistryValueKind.Binary;
        }
        else if (((RegistryValueKind)CB_Type.SelectedItem) == RegistryValueKind.DWord)
        {
            TB_Value.Clear();
            TB_Value.MaxLength = 10;
            TB_Value.Multiline = false;
            this.Height = middle;
            this.MinimumSize = new Size(dws, middle);
            kindOfValue = RegistryValueKind.DWord;
        }
        else if (((RegistryValueKind)CB_Type.SelectedItem) == RegistryValueKind.QWord)
        {
            TB_Value.Clear();
            TB_Value.MaxLength = 20;
            TB_Value.Multiline = false;
            this.Height = middle;
            this.MinimumSize = new Size(dws, middle);
            kindOfValue = RegistryValueKind.QWord;
        }
        else if (((RegistryValueKind)CB_Type.SelectedItem) == RegistryValueKind.String)
        {
            TB_Value.Clear();
            TB_Value.MaxLength = 32765;
            TB_Value.Multiline = false;
            this.Height = middle;
            this.MinimumSize = new Size(dws, middle);
            kindOfValue = RegistryValueKind.String;
        }
        else if (((RegistryValueKind)CB_Type.SelectedItem) == RegistryValueKind.MultiString)
        {
            TB_Value.Clear();
            TB_Value.MaxLength = 32765;
            TB_Value.Multiline = true;
            this.Height = open;
            this.MinimumSize = new Size(dws, open);
            kindOfValue = RegistryValueKind.MultiString;
        }
        else if (((RegistryValueKind)CB_Type.SelectedItem) == RegistryValueKind.ExpandString)
        {
            TB_Value.Clear();
            TB_Value.MaxLength = 32765;
            TB_Value.Multiline = false;
            this.Height = middle;
            this.MinimumSize = new Size(dws, middle);
            kindOfValue = RegistryValueKind.ExpandString;
        }
        else
        {
            MessageDialog.ShowInfo(Program.Localizer.Translate(ExtMessageBox.title_error), 
                Program.Localizer.Translate(EditDialog.mb_unknown_typ));
        }
    }

    /// <summary>
    /// Die Keyvalidierung
    /// </summary>
    /// <param name="sender">Source</param>
    /// <param name="e">Argumente</param>
    void cbt_KeyValidatingOnlyHex(object sender, KeyPressEventArgs e)
    {
        // Setting Handled drops the key press. Only Binary, DWord and QWord are filtered; the
        // string kinds accept any character. Pasted text raises no KeyPress, so ConvertToValue's
        // catch still deals with invalid input.
        RegistryValueKind current = (RegistryValueKind)CB_Type.SelectedItem;
        bool isDigit = e.KeyChar >= '0' && e.KeyChar <= '9';

        // Space is allowed because ConvertToValue uses it to separate bytes.
        if (current == RegistryValueKind.Binary)
        {
            // Valid: 0-9, A-F, a-f, Backspace, Leerzeichen als Trenner
            if (!(isDigit ||
                (e.KeyChar >= 'A' && e.KeyChar <= 'F') ||
                (e.KeyChar >= 'a' && e.KeyChar <= 'f') ||
                e.KeyChar == '\b' || e.KeyChar == ' '))
            {
                e.Handled = true;
            }
        }
        else if ((current == RegistryValueKind.DWord) || (current == RegistryValueKind.QWord))
        {
            // Valid: 0-9, Backspace
            if (!isDigit && e.KeyChar != '\b')
            {
                e.Handled = true;
            }
        }
    }

    /// <summary>
    /// Prüft den Namen und schaltet den Okbutton
    /// </summary>
    /// <param name="sender">Source</param>
    /// <param name="e">Args</param>
    void TB_Name_TextChanged(object sender, EventArgs e)
    {
        // Only new names get the invalid-character hint.
        if (isNew)
        {
            ApplicationController.ShowInvalidCharTip(TB_Name, true);
        }

        // When the value row is visible, this handler leaves OK as it is. When the row is hidden,
        // an empty name disables OK.
        if (!TB_Value.Visible)
        {
            Btn_AddK.Enabled = !string.IsNullOrEmpty(TB_Name.Text);
        }
    }

    /// <summary>
    /// Die Keyvalidierung
    /// </summary>
    /// <param name="sender">Source</param>
    /// <param name="e">Argumente</param>
    void cbt_KeyValidating(object sender, KeyPressEventArgs e)
    {
    }

    /// <summary>
    /// Übernimmt den Isolationsmodus der gewählten Datei
    /// </summary>
    /// <param name="sender">Source</param>
    /// <param name="e">Args</param>
    void CS_HookFile_DropDownClosed(object sender, EventArgs e)
    {
        // Runs when the list closes, so the isolation combo follows the folder just picked.
        CB_Isolation.SelectedItem = Program.Controller.ReportBuilder.VirtualRoot.GetIsolationMode(CS_HookFile.Text + StringTable.een(37462));
    }

    /// <summary>
    /// Releases the components container here; the child controls are disposed by the base form.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// Creates and places every control and wires the event handlers. Visibility, list items and
    /// heights for each mode are applied afterwards by the constructors and Load methods, which
    /// also replace the 380 by 38 minimum size set at the end.
    /// </summary>
    void InitializeComponent()
    {
        this.CB_Type = new ComboBox();
        this.Lbl_old_value = new Label();
        this.TB_Value = new TextBox();
        this.Lbl_value = new Label();
        this.Lbl_isomode = new Label();
        this.CB_Isolation = new ComboBox();
        this.TB_Name = new TextBox();
        this.Lbl_name = new Label();
        this.Btn_AddK = new Button();
        this.Btn_Cancel = new Button();
        this.folderBrowserDialog = new FolderBrowserDialog();
        this.openFileDialog = new OpenFileDialog();
        this.CS_HookFile = new ComboBox();
        this.SuspendLayout();
        // 
        // CB_Type
        // 
        this.CB_Type.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        this.CB_Type.DropDownStyle = ComboBoxStyle.DropDownList;
        this.CB_Type.FormattingEnabled = true;
        this.CB_Type.Location = new Point(245, 70);
        this.CB_Type.Name = StringTable.een(46026);
        this.CB_Type.Size = new Size(107, 23);
        this.CB_Type.TabIndex = 3;
        this.CB_Type.SelectedIndexChanged += new EventHandler(this.cbt_TypeSelectedIndexChanged);
        // 
        // Lbl_old_value
        // 
        this.Lbl_old_value.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        this.Lbl_old_value.AutoSize = true;
        this.Lbl_old_value.ImeMode = ImeMode.NoControl;
        this.Lbl_old_value.Location = new Point(242, 54);
        this.Lbl_old_value.Name = StringTable.een(46018);
        this.Lbl_old_value.Size = new Size(27, 15);
        this.Lbl_old_value.TabIndex = 19;
        this.Lbl_old_value.Text = StringTable.een(46021);
        // 
        // TB_Value
        // 
        this.TB_Value.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
        this.TB_Value.Location = new Point(12, 70);
        this.TB_Value.Name = StringTable.een(46073);
        this.TB_Value.Size = new Size(227, 23);
        this.TB_Value.TabIndex = 2;
        this.TB_Value.KeyPress += new KeyPressEventHandler(this.cbt_KeyValidatingOnlyHex);
        // 
        // Lbl_value
        // 
        this.Lbl_value.AutoSize = true;
        this.Lbl_value.ImeMode = ImeMode.NoControl;
        this.Lbl_value.Location = new Point(12, 54);
        this.Lbl_value.Name = StringTable.een(46069);
        this.Lbl_value.Size = new Size(32, 15);
        this.Lbl_value.TabIndex = 17;
        this.Lbl_value.Text = StringTable.een(46052);
        // 
        // Lbl_isomode
        // 
        this.Lbl_isomode.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        this.Lbl_isomode.AutoSize = true;
        this.Lbl_isomode.ImeMode = ImeMode.NoControl;
        this.Lbl_isomode.Location = new Point(242, 9);
        this.Lbl_isomode.Name = StringTable.een(45977);
        this.Lbl_isomode.Size = new Size(94, 15);
        this.Lbl_isomode.TabIndex = 16;
        this.Lbl_isomode.Text = StringTable.een(45968);
        // 
        // CB_Isolation
        // 
        this.CB_Isolation.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        this.CB_Isolation.DropDownStyle = ComboBoxStyle.DropDownList;
        this.CB_Isolation.FormattingEnabled = true;
        this.CB_Isolation.Location = new Point(245, 26);
        this.CB_Isolation.Name = StringTable.een(45952);
        this.CB_Isolation.Size = new Size(107, 23);
        this.CB_Isolation.TabIndex = 1;
        // 
        // TB_Name
        // 
        this.TB_Name.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        this.TB_Name.Location = new Point(12, 26);
        this.TB_Name.Name = StringTable.een(46015);
        this.TB_Name.Size = new Size(227, 23);
        this.TB_Name.TabIndex = 0;
        this.TB_Name.WordWrap = false;
        this.TB_Name.TextChanged += new EventHandler(this.TB_Name_TextChanged);
        this.TB_Name.KeyPress += new KeyPressEventHandler(this.cbt_KeyValidating);
        // 
        // Lbl_name
        // 
        this.Lbl_name.AutoSize = true;
        this.Lbl_name.ImeMode = ImeMode.NoControl;
        this.Lbl_name.Location = new Point(12, 9);
        this.Lbl_name.Name = StringTable.een(45994);
        this.Lbl_name.Size = new Size(39, 15);
        this.Lbl_name.TabIndex = 13;
        this.Lbl_name.Text = StringTable.een(38305);
        // 
        // Btn_AddK
        // 
        this.Btn_AddK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
        this.Btn_AddK.ImeMode = ImeMode.NoControl;
        this.Btn_AddK.Location = new Point(196, 110);
        this.Btn_AddK.Name = StringTable.een(45988);
        this.Btn_AddK.Size = new Size(75, 23);
        this.Btn_AddK.TabIndex = 4;
        this.Btn_AddK.Text = StringTable.een(39645);
        this.Btn_AddK.UseVisualStyleBackColor = true;
        this.Btn_AddK.Click += new EventHandler(this.cbv_OK_Click);
        // 
        // Btn_Cancel
        // 
        this.Btn_Cancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
        this.Btn_Cancel.ImeMode = ImeMode.NoControl;
        this.Btn_Cancel.Location = new Point(277, 110);
        this.Btn_Cancel.Name = StringTable.een(45917);
        this.Btn_Cancel.Size = new Size(75, 23);
        this.Btn_Cancel.TabIndex = 5;
        this.Btn_Cancel.Text = StringTable.een(40236);
        this.Btn_Cancel.UseVisualStyleBackColor = true;
        this.Btn_Cancel.Click += new EventHandler(this.CB_Cancel_Click);
        // 
        // folderBrowserDialog
        // 
        this.folderBrowserDialog.RootFolder = Environment.SpecialFolder.MyComputer;
        this.folderBrowserDialog.ShowNewFolderButton = false;
        // 
        // openFileDialog
        // 
        this.openFileDialog.AddExtension = false;
        this.openFileDialog.FileName = StringTable.een(45890);
        // 
        // CS_HookFile
        // 
        this.CS_HookFile.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        this.CS_HookFile.DropDownStyle = ComboBoxStyle.DropDownList;
        this.CS_HookFile.FormattingEnabled = true;
        this.CS_HookFile.Location = new Point(12, 25);
        this.CS_HookFile.Name = StringTable.een(45938);
        this.CS_HookFile.Size = new Size(227, 23);
        this.CS_HookFile.TabIndex = 22;
        this.CS_HookFile.DropDownClosed += new EventHandler(this.CS_HookFile_DropDownClosed);
        // 
        // ValueEditDialog
        // 
        this.AutoScaleMode = AutoScaleMode.None;
        this.ClientSize = new Size(364, 142);
        this.Controls.Add(this.CS_HookFile);
        this.Controls.Add(this.CB_Type);
        this.Controls.Add(this.Lbl_old_value);
        this.Controls.Add(this.TB_Value);
        this.Controls.Add(this.Lbl_value);
        this.Controls.Add(this.Lbl_isomode);
        this.Controls.Add(this.CB_Isolation);
        this.Controls.Add(this.TB_Name);
        this.Controls.Add(this.Lbl_name);
        this.Controls.Add(this.Btn_AddK);
        this.Controls.Add(this.Btn_Cancel);
        this.FormBorderStyle = FormBorderStyle.SizableToolWindow;
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.MinimumSize = new Size(380, 38);
        base.Name = StringTable.een(45928);
        this.Text = StringTable.een(45928);
        this.ResumeLayout(false);
        this.PerformLayout();
    }
}
