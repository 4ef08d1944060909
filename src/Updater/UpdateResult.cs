/*
 * Lists the result codes an update can end with, each tied by OriginalName to its protobuf enum
 * value name.
 */
namespace Updater
{
    public enum UpdateResult
    {
        /// <summary>
        /// Success is zero, the protobuf default, so an unset result reads as success.
        /// </summary>
        [Google.Protobuf.Reflection.OriginalName("UPDRES_SUCCESS")]
        UpdresSuccess = 0,
        [Google.Protobuf.Reflection.OriginalName("UPDRES_NOFILE")]
        UpdresNofile = 1,
        [Google.Protobuf.Reflection.OriginalName("UPDRES_CHKSUM")]
        UpdresChksum = 2,
        [Google.Protobuf.Reflection.OriginalName("UPDRES_INVALIDFILE")]
        UpdresInvalidfile = 3,
        [Google.Protobuf.Reflection.OriginalName("UPDRES_INTERNAL")]
        UpdresInternal = 4,
    }
}
