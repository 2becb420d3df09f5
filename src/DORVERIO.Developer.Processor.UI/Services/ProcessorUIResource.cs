namespace DORVERIO.Developer.Processor.UI.Services
{
    /// <summary>
    /// Text resource keys for the processor UI, with each member's comment naming its resource id.
    /// Members use default ordinals, so inserting one shifts all later values.
    /// </summary>
    public enum ProcessorUIResource
    {
        /// <summary>
        /// STR_RESID_GENERIC_FILE_EXPLORER
        /// </summary>
        FileExplorer,
        /// <summary>
        /// STR_RESID_GENERIC_OUTPUT_EXPLORER
        /// </summary>
        OutputExplorer,
        /// <summary>
        /// STR_RESID_GENERIC_LOG_DISPLAY
        /// </summary>
        LogDisplay,
        /// <summary>
        /// STR_RESID_GENERIC_HELP_DISPLAY
        /// </summary>
        HelpDisplay,

        /// <summary>
        /// STR_BROWSE_GENERICWBTN
        /// </summary>
        Browse,
        /// <summary>
        /// STR_RESID_GENERIC_DEFAULT_FILE_LOCATION
        /// </summary>
        DefaultFileLocation,
        /// <summary>
        /// STR_RESID_GENERIC_SELECT_FILE_LOCATION
        /// </summary>
        SelectDefaultFileLocation,
        /// <summary>
        /// STR_RESID_GENERIC_SELECT_FILE_LOCATION
        /// </summary>
        FileLocation,
        /// <summary>
        /// STR_RESID_GENERIC_PROCESSOR_HEADER_LABEL
        /// </summary>
        ProcessorHeaderLabel
    }
}
