// Stand-in for Java.IO.File (Mono.Android): a path on the machine's own file system.


namespace Java.IO
{
    public class File : Java.Lang.Object
    {
        private readonly string _path;

        public File(string path) { _path = path ?? ""; }
        public File(string parent, string child) { _path = System.IO.Path.Combine(parent ?? "", child ?? ""); }
        public File(File parent, string child) : this(parent?.AbsolutePath, child) { }

        public string AbsolutePath => System.IO.Path.GetFullPath(_path);
        public string Name => System.IO.Path.GetFileName(_path.TrimEnd('/', '\\'));

        public bool Exists() => System.IO.File.Exists(_path) || System.IO.Directory.Exists(_path);

        public bool Mkdirs()
        {
            if (System.IO.Directory.Exists(_path)) return false;
            // Where the directory can't be made this throws; Java's mkdirs returns false instead.
            System.IO.Directory.CreateDirectory(_path);
            return true;
        }

        public override string ToString() => _path;
    }
}
