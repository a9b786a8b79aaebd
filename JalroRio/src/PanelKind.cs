/// <summary>
/// The views MainRibbonForm.SwitchView can show in the content panel.
/// </summary>
internal enum PanelKind
{
    Main,
    Project,
    FileSystem,
    Registry,
    Expert,
    SpecialTasks,
    General,
    Startup,
    Security,
    Expiration,
    Output,
    Build,
    Advanced,
    Summary,
    Log,
    Environment
}
