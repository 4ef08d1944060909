/*
 * Error type thrown for missing firmware, bad checksums and unreadable .md5 files.
 */
using System;

namespace TelnoVel
{
    public class UpdaterException : Exception
    {
        public UpdaterException(string msg, Exception innerEx = null) : base(msg, innerEx)
        {
        }
    }
}
