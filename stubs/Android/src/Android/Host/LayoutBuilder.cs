// Stand-in for Android's LayoutInflater engine: builds views from the layout XML files in
// ResourceRegistry.ResourceDirectory. A tag names the view's class: Android short names (TextView),
// Java names of AndroidX/Material classes (androidx.recyclerview.widget.RecyclerView) or the app's
// own .NET type names (CaldaTia.Droid....MyView, any case), found by reflection over the loaded
// assemblies and built through their (Context, IAttributeSet) constructor.
using System;
using System.Reflection;
using System.Xml.Linq;
using Android.Content;
using Android.Util;
using Android.Views;
using Android.Widget;

namespace Android.Host
{
    public static class LayoutBuilder
    {
        private static readonly object Gate = new object();
        private static Dictionary<string, Type> _types;
        private static int _assemblyCount;

        public static View Inflate(Context context, int layoutId, ViewGroup root, bool attachToRoot)
        {
            var doc = ResourceRegistry.LoadXml(layoutId);
            var file = ResourceRegistry.GetName(layoutId);
            return InflateElement(context, doc.Root, root, attachToRoot, file);
        }

        private static View InflateElement(Context context, XElement el, ViewGroup root, bool attachToRoot, string file)
        {
            if (el.Name.LocalName == "merge")
            {
                if (root == null || !attachToRoot)
                    throw new InflateException($"layout/{file}: <merge /> can be used only with a valid ViewGroup root and attachToRoot=true");
                InflateChildren(context, el, root, file);
                return root;
            }

            var attrs = new XmlAttributeSet(el);
            var view = CreateView(context, el, attrs, file);
            // With no root this stub still gives the view MarginLayoutParams built from its
            // attributes, unlike Android's LayoutInflater, which leaves a view inflated without a
            // root with no layout params.
            view.LayoutParameters = root != null ? root.GenerateLayoutParams(attrs) : new ViewGroup.MarginLayoutParams(context, attrs);
            if (view is ViewGroup group) InflateChildren(context, el, group, file);
            view.DispatchFinishInflate();
            if (root != null && attachToRoot)
            {
                root.AddView(view);
                return root;
            }
            return view;
        }

        private static void InflateChildren(Context context, XElement parentElement, ViewGroup parent, string file)
        {
            foreach (var el in parentElement.Elements())
            {
                switch (el.Name.LocalName)
                {
                    // <requestFocus> and <tag> are skipped here, unlike Android, which gives the
                    // parent focus or sets a tag on it.
                    case "requestFocus":
                    case "tag":
                        continue;
                    case "include":
                        Include(context, el, parent, file);
                        continue;
                }
                var attrs = new XmlAttributeSet(el);
                var child = CreateView(context, el, attrs, file);
                child.LayoutParameters = parent.GenerateLayoutParams(attrs);
                if (child is ViewGroup g) InflateChildren(context, el, g, file);
                child.DispatchFinishInflate();
                parent.AddView(child);
            }
        }

        private static void Include(Context context, XElement el, ViewGroup parent, string file)
        {
            var layout = (string)el.Attribute("layout");
            var id = layout == null ? 0 : ResourceRegistry.ResolveReference(layout);
            if (id == 0) throw new InflateException($"layout/{file}: <include layout=\"{layout}\"> names no known layout");
            var doc = ResourceRegistry.LoadXml(id);
            if (doc.Root.Name.LocalName == "merge")
            {
                InflateChildren(context, doc.Root, parent, ResourceRegistry.GetName(id));
                return;
            }
            var view = InflateElement(context, doc.Root, parent, false, ResourceRegistry.GetName(id));
            var includeAttrs = new XmlAttributeSet(el);
            if (includeAttrs.Android("id") is { } includeId) view.Id = ResourceRegistry.ResolveReference(includeId);
            if (includeAttrs.Android("visibility") is { } vis)
                view.Visibility = vis == "gone" ? ViewStates.Gone : vis == "invisible" ? ViewStates.Invisible : ViewStates.Visible;
            if (includeAttrs.Android("layout_width") != null && includeAttrs.Android("layout_height") != null)
                view.LayoutParameters = parent.GenerateLayoutParams(includeAttrs);
            parent.AddView(view);
        }

        private static View CreateView(Context context, XElement el, XmlAttributeSet attrs, string file)
        {
            var tag = el.Name.LocalName;
            if (tag == "view") tag = (string)el.Attribute("class") ?? "View";
            var type = ResolveViewType(tag);
            // A <fragment> or FragmentContainerView becomes a plain FrameLayout in this stub, so
            // no fragment named in the layout is created, as Android would do.
            if (tag is "fragment" or "androidx.fragment.app.FragmentContainerView") type = typeof(FrameLayout);
            // A tag that names no known class falls back to FrameLayout (when it has child
            // elements) or View, where Android throws InflateException.
            type ??= el.HasElements ? typeof(FrameLayout) : typeof(View);

            View view;
            try
            {
                var withAttrs = type.GetConstructor(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null, new[] { typeof(Context), typeof(IAttributeSet) }, null);
                if (withAttrs != null)
                    view = (View)withAttrs.Invoke(new object[] { context, attrs });
                else
                {
                    var plain = type.GetConstructor(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null, new[] { typeof(Context) }, null)
                        ?? throw new MissingMethodException($"{type.FullName} has no (Context, IAttributeSet) or (Context) constructor");
                    view = (View)plain.Invoke(new object[] { context });
                }
            }
            catch (TargetInvocationException e)
            {
                throw new InflateException($"layout/{file} {attrs.PositionDescription}: Error inflating class {tag}: {e.InnerException?.Message}", e.InnerException);
            }
            catch (MissingMethodException e)
            {
                throw new InflateException($"layout/{file} {attrs.PositionDescription}: Error inflating class {tag}: {e.Message}", e);
            }

            view.XmlTag = tag;
            if (view.Context == null) view.Context = context;
            if (attrs.Android("id") is { } id) view.Id = ResourceRegistry.ResolveReference(id);
            return view;
        }

        /// <summary>The view class a layout tag names, or null.</summary>
        public static Type ResolveViewType(string tag)
        {
            var types = Index();
            var candidates = new List<string>();
            if (tag.Contains('.'))
            {
                candidates.Add(tag);
                if (tag.StartsWith("com.", StringComparison.Ordinal)) candidates.Add(tag.Substring(4));
                if (tag.StartsWith("android.support.", StringComparison.Ordinal)) candidates.Add("androidx." + tag.Substring(tag.IndexOf('.', 16) + 1));
            }
            else
            {
                candidates.Add("android.widget." + tag);
                candidates.Add("android.views." + tag);
                candidates.Add("android.webkit." + tag);
            }
            foreach (var c in candidates)
                if (types.TryGetValue(c.ToLowerInvariant(), out var t)) return t;
            if (!tag.Contains('.'))
                return null;
            // Java view names inside AndroidX/Material differ from .NET ones only in case.
            var simple = tag.Substring(tag.LastIndexOf('.') + 1).ToLowerInvariant();
            return types.Values.FirstOrDefault(t => t.Name.ToLowerInvariant() == simple && (t.Namespace ?? "").StartsWith("AndroidX", StringComparison.Ordinal) && tag.StartsWith("androidx", StringComparison.Ordinal));
        }

        private static Dictionary<string, Type> Index()
        {
            lock (Gate)
            {
                var assemblies = AppDomain.CurrentDomain.GetAssemblies();
                if (_types != null && assemblies.Length == _assemblyCount) return _types;
                var map = new Dictionary<string, Type>();
                foreach (var asm in assemblies)
                {
                    if (asm.IsDynamic) continue;
                    Type[] ts;
                    try { ts = asm.GetTypes(); } catch (ReflectionTypeLoadException e) { ts = e.Types.Where(t => t != null).ToArray(); }
                    foreach (var t in ts)
                    {
                        if (t.IsAbstract || t.IsGenericTypeDefinition || !typeof(View).IsAssignableFrom(t)) continue;
                        map[(t.FullName ?? t.Name).Replace('+', '.').ToLowerInvariant()] = t;
                    }
                }
                _assemblyCount = assemblies.Length;
                return _types = map;
            }
        }
    }
}
