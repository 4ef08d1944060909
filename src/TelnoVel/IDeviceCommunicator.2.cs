using System;
using System.Threading.Tasks;

namespace TelnoVel
{
    /// <summary>
    /// Communicates with the Belsavo device.
    /// </summary>
    public interface IDeviceCommunicator : IDisposable
    {
        /// <summary>
        /// The device's hostname / name
        /// </summary>
        Task<string> GetHostnameAsync();
    }
}
