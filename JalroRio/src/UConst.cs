/// <summary>
/// Element names of a saved profile tree (ProfileElement): the wrapper that the project file holds
/// it in, and the element the tree itself is written as.
/// </summary>
internal static class UConst
{
    /// <summary>
    /// ProfileElement.AppendXmlTo writes this wrapper under the project file's root, and the
    /// project loader reads the profile back from the root's "virtConfig" child.
    /// </summary>
    public static readonly string Root_ItemName = "virtConfig";

    /// <summary>
    /// The element virtElement.CreateXml writes for a profile tree, which ReadXmlFrom reads back.
    /// </summary>
    public static readonly string Tree_DatabaseName = "operationvar";
}
