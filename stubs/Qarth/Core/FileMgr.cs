// Stand-in for Qarth's FileMgr (not the real framework): opens files from disk.
using System.IO;

namespace Qarth
{
    public class FileMgr : TSingleton<FileMgr>
    {
        public Stream OpenReadStream(string path)
        {
            return File.OpenRead(path);
        }
    }
}
