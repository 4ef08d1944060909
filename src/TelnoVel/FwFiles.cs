/*
 * Builds one already looked-up FwFile per firmware type from the given directory. The files are
 * exposed both as a read-only list and as an enumerable over the same list. Their order follows
 * the enumeration of fileList, and TransferFiles copies them in that order.
 */
using System.Collections;
using System.Collections.Generic;

namespace TelnoVel
{
    public class FwFiles : IEnumerable<FwFile> 
    {
        public IReadOnlyList<FwFile> Files => files.AsReadOnly();

        private readonly Dictionary<FwFile.FileTypeEnum, string> fileList = new Dictionary<FwFile.FileTypeEnum, string>()
        {
            // Do not change the order, "major" modifications are stored first
            { FwFile.FileTypeEnum.DISKIMAGE, "diskimg.gz" },
            { FwFile.FileTypeEnum.FWSYSTEM, "fwsystem" },
            { FwFile.FileTypeEnum.FWUPDATER, "fwupdater" }
        };
        private List<FwFile> files = new List<FwFile>();

        public FwFiles(string directory)
        {
            foreach (var file in fileList)
            {
                var f = new FwFile(file.Key, directory, file.Value);
                // Lookup runs here, so an invalid .md5 makes the constructor throw.
                f.Lookup(directory);
                files.Add(f);
            }
        }

        public IEnumerator<FwFile> GetEnumerator()
        {
            return files.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return files.GetEnumerator();
        }
    }
}
