using Google.Protobuf;
using System;
using System.Threading.Tasks;

namespace TelnoVel
{
    /// <summary>
    /// Communicates with the Belsavo device.
    /// The part of a device connection that only needs to look up the hostname.
    /// </summary>
    public interface IDeviceCommunicator : IDisposable
    {
        /// <summary>
        /// The device's hostname / name
        /// </summary>
        Task<string> GetHostnameAsync();
    }
}
