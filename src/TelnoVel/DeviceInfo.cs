namespace TelnoVel
{
    public class UpdateCompletedArgs
    {
        public bool Success { get; set; }
        public string ErrorMessage { get; set; }
    }

    public class DeviceInfo
    {
        public string StatusText { get; set; }

        /// <summary>
        /// Holds VersionInfo or QuariZaVersionInfo, depending on which strategy created it.
        /// </summary>
        internal object VersionData { get; set; }
    }
}
