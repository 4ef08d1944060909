namespace TelnoVel
{
    /// <summary>
    /// Defines which firmware files are updated.
    /// </summary>
    public enum InstallLevel
    {
        /// <summary>
        /// Updates all files from the firmware directory
        /// </summary>
        FULL_UPDATE = 0,

        /// <summary>
        /// Updates only the system firmware files
        /// </summary>
        SYSTEM_UPDATE = 1,

        /// <summary>
        /// Updates the files from the firmware directory that are newer than the ones on the device
        /// </summary>
        UPDATE_OLDER_VERSION = 2
    }
}
