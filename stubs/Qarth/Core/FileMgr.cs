// Stand-in for Qarth's FileMgr (not the real framework): opens files from disk.
using System.IO;

namespace Qarth
{
    public class FileMgr : TSingleton<FileMgr>
    {
        // Null when the file does not exist.
        public Stream OpenReadStream(string path)
        {
            return File.Exists(path) ? File.OpenRead(path) : null;
        }
    }
}
