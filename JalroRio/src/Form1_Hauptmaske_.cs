using System;

/// <summary>
/// Text constants of the main window's messages.
/// </summary>
internal static class Form1_Hauptmaske_
{
    internal static class SLanguage
    {
        /// <summary>
        /// Puts the next part of a message on a new line.
        /// </summary>
        public static readonly string nl = Environment.NewLine;
    }
}
