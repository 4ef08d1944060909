using Google.Protobuf;
using System;
using System.Threading.Tasks;

namespace TelnoVel
{
    /// <summary>
    /// The part of a device connection that only needs to look up the hostname.
    /// </summary>
    public interface IDeviceCommunicator : IDisposable
    {
        Task<string> GetHostnameAsync();
    }
}
