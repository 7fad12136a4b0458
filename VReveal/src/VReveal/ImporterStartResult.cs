namespace VReveal
{
    public enum ImporterStartResult
    {
        /// <summary>
        /// Default value, meaning the importer has not reported a start result yet.
        /// </summary>
        None,
        /// <summary>Everything OK</summary>
        OK,
        /// <summary>Source folder don't selected</summary>
        NoSourceFolder,
        /// <summary>Can't create destination folders</summary>
        ErrorCreatingFolder,
        /// <summary>Error acces device</summary>
        ErrorConnectingDevice
    }           
}
