// Stand-in for java.io.File of the IKVM Java class library, which no package registry serves: only the
// members that built code calls (SendCaseClientAgent.downloadZipMail).
namespace java.io
{
    public class File
    {
        private readonly string path;

        public File(string pathname) { path = pathname; }

        public bool exists() { return System.IO.File.Exists(path) || System.IO.Directory.Exists(path); }

        /// <summary>Creates the last folder of the path only, as Java does: false when it exists or its parent does not.</summary>
        public bool mkdir()
        {
            string parent = System.IO.Path.GetDirectoryName(System.IO.Path.GetFullPath(path));
            if (exists() || !System.IO.Directory.Exists(parent)) return false;
            System.IO.Directory.CreateDirectory(path);
            return true;
        }
    }
}
