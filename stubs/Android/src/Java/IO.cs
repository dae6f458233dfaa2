// Stand-in for Java.IO.File (Mono.Android): a path on the machine's own file system.


namespace Java.IO
{
    public class File : Java.Lang.Object
    {
        private readonly string _path;

        public File(string path) { _path = path ?? ""; }
        public File(string parent, string child) { _path = System.IO.Path.Combine(parent ?? "", child ?? ""); }
        public File(File parent, string child) : this(parent?.AbsolutePath, child) { }

        public string Path => _path;
        public string AbsolutePath => System.IO.Path.GetFullPath(_path);
        public string CanonicalPath => AbsolutePath;
        public string Name => System.IO.Path.GetFileName(_path.TrimEnd('/', '\\'));
        public string Parent => System.IO.Path.GetDirectoryName(AbsolutePath);
        public File ParentFile => Parent == null ? null : new File(Parent);
        public bool IsDirectory => System.IO.Directory.Exists(_path);
        public bool IsFile => System.IO.File.Exists(_path);
        public long Length() => IsFile ? new System.IO.FileInfo(_path).Length : 0;

        public bool Exists() => System.IO.File.Exists(_path) || System.IO.Directory.Exists(_path);

        public bool Mkdirs()
        {
            if (System.IO.Directory.Exists(_path)) return false;
            System.IO.Directory.CreateDirectory(_path);
            return true;
        }

        public bool Mkdir() => Mkdirs();

        public bool Delete()
        {
            if (System.IO.File.Exists(_path)) { System.IO.File.Delete(_path); return true; }
            if (System.IO.Directory.Exists(_path)) { System.IO.Directory.Delete(_path); return true; }
            return false;
        }

        public bool CreateNewFile()
        {
            if (Exists()) return false;
            System.IO.File.WriteAllBytes(_path, new byte[0]);
            return true;
        }

        public File[] ListFiles() => IsDirectory ? System.IO.Directory.GetFileSystemEntries(_path).Select(p => new File(p)).ToArray() : null;

        public override string ToString() => _path;
    }
}
