namespace JalroRio.XmlWriter
{
    /// <summary>
    /// Attribute names that tree elements write for themselves.
    /// </summary>
    internal static class XmlNames
    {
        /// <summary>
        /// The type attribute, which virtElement.ReadXml reads to pick the class of a child.
        /// </summary>
        public static readonly string type = StringTable.Get(48904);

        /// <summary>
        /// The base64 payload of a data element.
        /// </summary>
        public static readonly string EleData = "data";
    }
}
