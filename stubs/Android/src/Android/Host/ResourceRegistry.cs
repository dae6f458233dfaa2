// Stand-in for the Android resource table (R.java / the generated Resource class plus the packaged
// res/ folder). The app's generated Resource class is read by reflection (Register, or found among the
// loaded assemblies on first use): Resource.Layout.<name>, Resource.Id.<name> ... give ids, and the
// layout/menu/values XML files are read from ResourceDirectory, which the host sets.
using System;
using System.IO;
using System.Reflection;
using System.Xml.Linq;

namespace Android.Host
{
    public static class ResourceRegistry
    {
        private static readonly object Gate = new object();
        private static readonly Dictionary<string, Dictionary<string, int>> ByKind = new(StringComparer.OrdinalIgnoreCase);
        private static readonly Dictionary<int, (string Kind, string Name)> ById = new();
        private static readonly Dictionary<string, int[]> Styleables = new(StringComparer.OrdinalIgnoreCase);
        private static readonly Dictionary<string, string> Values = new(StringComparer.Ordinal);
        private static readonly HashSet<Type> Registered = new();
        private static bool _valuesLoaded;
        private static string _resourceDirectory;
        private static int _nextSyntheticId = 0x7f7f0000;

        /// <summary>The app's res folder (holding layout/, menu/, values/, drawable/ ...). Default: "Resources" next to the app, if present.</summary>
        public static string ResourceDirectory
        {
            get => _resourceDirectory ??= FindDefault("Resources");
            set { _resourceDirectory = value; lock (Gate) { _valuesLoaded = false; Values.Clear(); } }
        }

        private static string FindDefault(string name)
        {
            var p = Path.Combine(AppContext.BaseDirectory, name);
            return Directory.Exists(p) ? p : null;
        }

        /// <summary>Reads a generated Resource class (nested Id, Layout, Drawable, String, Color, Menu, Font, Attribute, Styleable ...).</summary>
        public static void Register(Type resourceClass)
        {
            lock (Gate)
            {
                if (!Registered.Add(resourceClass)) return;
                foreach (var nested in resourceClass.GetNestedTypes(BindingFlags.Public | BindingFlags.NonPublic))
                {
                    var kind = nested.Name;
                    foreach (var f in nested.GetFields(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static))
                    {
                        if (f.FieldType == typeof(int))
                        {
                            var value = (int)f.GetValue(null);
                            Add(kind, f.Name, value);
                        }
                        else if (f.FieldType == typeof(int[]))
                        {
                            Styleables[f.Name] = (int[])f.GetValue(null);
                        }
                    }
                }
            }
        }

        private static void Add(string kind, string name, int value)
        {
            if (!ByKind.TryGetValue(kind, out var map)) ByKind[kind] = map = new Dictionary<string, int>(StringComparer.Ordinal);
            map[name] = value;
            if (kind.Equals("Styleable", StringComparison.OrdinalIgnoreCase)) return;
            if (!ById.ContainsKey(value)) ById[value] = (Normalise(kind), name);
        }

        private static string Normalise(string kind) => kind.ToLowerInvariant() switch
        {
            "attribute" => "attr",
            var k => k
        };

        /// <summary>Registers the app's Resource class found in the loaded assemblies, when none was registered.</summary>
        public static void EnsureRegistered()
        {
            lock (Gate)
            {
                if (Registered.Count > 0) return;
                foreach (var asm in AppDomain.CurrentDomain.GetAssemblies())
                {
                    if (asm.IsDynamic) continue;
                    Type[] types;
                    try { types = asm.GetTypes(); } catch (ReflectionTypeLoadException e) { types = e.Types.Where(t => t != null).ToArray(); }
                    foreach (var t in types)
                    {
                        if (t.Name != "Resource" || t.IsNested || (t.Namespace ?? "").StartsWith("Android", StringComparison.Ordinal)) continue;
                        var layout = t.GetNestedType("Layout");
                        if (layout != null && layout.GetFields(BindingFlags.Public | BindingFlags.Static).Length > 0)
                            Register(t);
                    }
                }
            }
        }

        /// <summary>The id of a resource (kind: "id", "layout", "drawable", "string", "color", "menu", "font", "attr" ...); 0 if unknown.</summary>
        public static int GetId(string kind, string name)
        {
            EnsureRegistered();
            kind = kind == "attr" ? "Attribute" : kind;
            lock (Gate)
                return ByKind.TryGetValue(kind, out var map) && map.TryGetValue(name, out var id) ? id : 0;
        }

        /// <summary>All names of one kind (e.g. every Resource.Id name).</summary>
        public static IReadOnlyDictionary<string, int> GetAll(string kind)
        {
            EnsureRegistered();
            lock (Gate)
                return ByKind.TryGetValue(kind, out var map) ? new Dictionary<string, int>(map) : new Dictionary<string, int>();
        }

        /// <summary>An id for a view id name no Resource class declares (kept, so IdName finds it).</summary>
        public static int GetOrAddViewId(string name)
        {
            var id = GetId("id", name);
            if (id != 0) return id;
            lock (Gate)
            {
                id = ++_nextSyntheticId;
                Add("Id", name, id);
                return id;
            }
        }

        /// <summary>"kind/name" of an id, or null.</summary>
        public static (string Kind, string Name)? Describe(int id)
        {
            EnsureRegistered();
            lock (Gate) return ById.TryGetValue(id, out var d) ? d : null;
        }

        public static string GetName(int id) => Describe(id)?.Name;

        /// <summary>The name of a view id (Resource.Id), or null.</summary>
        public static string IdName(int id) => id == 0 || id == Android.Views.View.NoId ? null : Describe(id) is { } d && d.Kind == "id" ? d.Name : GetName(id);

        /// <summary>The XML file of a layout or menu resource id.</summary>
        public static string GetFile(int id)
        {
            var d = Describe(id) ?? throw new global::Android.Content.Res.Resources.NotFoundException($"Resource ID #0x{id:x} is not in any registered Resource class");
            return GetFile(d.Kind, d.Name);
        }

        public static string GetFile(string kind, string name)
        {
            var dir = ResourceDirectory ?? throw new InvalidOperationException("ResourceRegistry.ResourceDirectory is not set: the host must point it at the app's Resources folder");
            var path = Path.Combine(dir, kind, name + ".xml");
            if (File.Exists(path)) return path;
            // aapt lower-cases nothing, but resource folders may carry qualifiers (layout-v21 ...).
            foreach (var sub in Directory.Exists(dir) ? Directory.GetDirectories(dir, kind + "*") : Array.Empty<string>())
            {
                var p = Path.Combine(sub, name + ".xml");
                if (File.Exists(p)) return p;
            }
            throw new global::Android.Content.Res.Resources.NotFoundException($"No file for @{kind}/{name} under {dir}");
        }

        public static XDocument LoadXml(int id) => XDocument.Load(GetFile(id), LoadOptions.SetLineInfo);

        /// <summary>A value from values/*.xml (kind: string, color, dimen, bool, integer), or null.</summary>
        public static string GetValue(string kind, string name)
        {
            lock (Gate)
            {
                if (!_valuesLoaded) LoadValues();
                return Values.TryGetValue(kind + "/" + name, out var v) ? v : null;
            }
        }

        private static void LoadValues()
        {
            _valuesLoaded = true;
            var dir = ResourceDirectory == null ? null : Path.Combine(ResourceDirectory, "values");
            if (dir == null || !Directory.Exists(dir)) return;
            foreach (var file in Directory.GetFiles(dir, "*.xml"))
            {
                XDocument doc;
                try { doc = XDocument.Load(file); } catch { continue; }
                foreach (var e in doc.Root?.Elements() ?? Enumerable.Empty<XElement>())
                {
                    var name = (string)e.Attribute("name");
                    if (name == null) continue;
                    var kind = e.Name.LocalName == "item" ? (string)e.Attribute("type") ?? "item" : e.Name.LocalName;
                    Values[kind + "/" + name] = e.Value;
                }
            }
        }

        /// <summary>Resolves an XML attribute value: @string/x, @color/x, @dimen/x, @bool/x to their values; anything else as written.</summary>
        public static string ResolveValue(string value)
        {
            for (int depth = 0; depth < 8 && value != null && value.StartsWith("@", StringComparison.Ordinal) && !value.StartsWith("@+", StringComparison.Ordinal); depth++)
            {
                var (kind, name) = SplitReference(value);
                if (kind is "string" or "color" or "dimen" or "bool" or "integer")
                {
                    var v = GetValue(kind, name);
                    if (v == null) return kind == "string" ? name : value;
                    value = v;
                }
                else break;
            }
            return value;
        }

        /// <summary>"@+id/x", "@id/x", "@android:id/x", "@drawable/x" -> (kind, name).</summary>
        public static (string Kind, string Name) SplitReference(string value)
        {
            var v = value.TrimStart('@', '+', '?');
            var colon = v.IndexOf(':');
            if (colon >= 0 && colon < v.IndexOf('/')) v = v.Substring(colon + 1);
            var slash = v.IndexOf('/');
            return slash < 0 ? ("", v) : (v.Substring(0, slash), v.Substring(slash + 1));
        }

        /// <summary>The resource id an attribute value refers to (@drawable/x, @layout/x ...), or 0.</summary>
        public static int ResolveReference(string value)
        {
            if (string.IsNullOrEmpty(value) || value[0] != '@') return 0;
            var (kind, name) = SplitReference(value);
            if (value.StartsWith("@android:", StringComparison.Ordinal) && kind == "id")
                return global::Android.Resource.Id.Lookup(name);
            if (kind == "id") return GetOrAddViewId(name);
            return GetId(kind, name);
        }
    }
}
