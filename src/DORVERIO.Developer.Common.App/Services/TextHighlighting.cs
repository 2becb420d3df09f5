namespace DORVERIO.Developer.Common.App.Services
{
    /// <summary>
    /// The states of text highlighting; the highlight menu and toolbar items are named after them.
    /// </summary>
    public enum TextHighlighting
    {
        /// <summary>
        /// Enable is the zero value, so an unset field reads as Enable.
        /// </summary>
        Enable,
        Disable
    }
}
