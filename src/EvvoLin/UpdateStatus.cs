// These types are additionally generated from the device .proto definition

// proto namespace is included in the .proto file

namespace EvvoLin
{
    /// <summary>
    /// Result of the device's firmware installation; zero means failure.
    /// </summary>
    public enum UpdateStatus
    {
        /// <summary>
        /// The update failed.
        /// </summary>
        [Google.Protobuf.Reflection.OriginalName("UPDATE_STATUS_ERROR")]
        Error = 0,

        /// <summary>
        /// Update successful.
        /// </summary>
        [Google.Protobuf.Reflection.OriginalName("UPDATE_STATUS_SUCCESSFUL")]
        Successful = 1
    }
}
