// Stand-in for ReactiveUI's Android views (ReactiveUI's net8.0-android build: LayoutViewHost,
// ReactiveViewHost, ReactiveListAdapter, ControlFetcherMixin.WireUpControls; and the ReactiveUI.AndroidX
// package: ReactiveAppCompatActivity, ReactiveFragment, ReactiveRecyclerViewAdapter,
// ReactiveRecyclerViewViewHolder), written on ReactiveUI 20.1.1's core: they are IViewFor<T> with a
// ViewModel that raises change notification, and activities/fragments are ICanActivate (activated on
// resume, deactivated on pause) so WhenActivated works.
using System;
using System.Collections;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Reactive;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using System.Reflection;
using System.Runtime.CompilerServices;
using Android.Content;
using Android.Views;
using Android.Widget;

namespace ReactiveUI
{
    /// <summary>Something that owns an inflated view (a view host, a view holder).</summary>
    public interface ILayoutViewHost
    {
        View View { get; }
    }

    public abstract class LayoutViewHost : ReactiveObject, ILayoutViewHost
    {
        private static readonly ConditionalWeakTable<View, ILayoutViewHost> Hosts = new();
        private View _view;

        protected LayoutViewHost() { }

        protected LayoutViewHost(Context ctx, int layoutId, ViewGroup parent, bool attachToRoot = false, bool performAutoWireup = true)
        {
            View = LayoutInflater.From(ctx).Inflate(layoutId, parent, attachToRoot);
            if (performAutoWireup) this.WireUpControls();
        }

        public View View
        {
            get => _view;
            set
            {
                _view = value;
                if (value != null) { Hosts.Remove(value); Hosts.Add(value, this); }
            }
        }

        /// <summary>The host that owns a view, if any (ReactiveListAdapter reuses rows through it).</summary>
        internal static ILayoutViewHost Of(View view) => view != null && Hosts.TryGetValue(view, out var h) ? h : null;

        public static implicit operator View(LayoutViewHost viewHost) => viewHost?.View;
    }

    public class ReactiveViewHost<TViewModel> : LayoutViewHost, IViewFor<TViewModel> where TViewModel : class
    {
        private TViewModel _viewModel;

        protected ReactiveViewHost() { }

        protected ReactiveViewHost(Context ctx, int layoutId, ViewGroup parent, bool attachToRoot = false, bool performAutoWireup = true)
            : base(ctx, layoutId, parent, attachToRoot, performAutoWireup) { }

        public TViewModel ViewModel
        {
            get => _viewModel;
            set => this.RaiseAndSetIfChanged(ref _viewModel, value);
        }

        object IViewFor.ViewModel
        {
            get => _viewModel;
            set => ViewModel = (TViewModel)value;
        }
    }

    /// <summary>A list adapter over an observable collection: one row per view model, made by the view creator; changes re-lay the list out.</summary>
    public class ReactiveListAdapter<TViewModel> : BaseAdapter, IEnumerable<TViewModel> where TViewModel : class
    {
        private readonly IEnumerable<TViewModel> _list;
        private readonly Func<TViewModel, ViewGroup, View> _viewCreator;
        private readonly Action<TViewModel, View> _viewInitializer;

        public ReactiveListAdapter(IEnumerable<TViewModel> backingList, Func<TViewModel, ViewGroup, View> viewCreator, Action<TViewModel, View> viewInitializer = null)
        {
            _list = backingList ?? throw new ArgumentNullException(nameof(backingList));
            _viewCreator = viewCreator ?? throw new ArgumentNullException(nameof(viewCreator));
            _viewInitializer = viewInitializer;
            if (backingList is INotifyCollectionChanged ncc)
                ncc.CollectionChanged += (s, e) => NotifyDataSetChanged();
        }

        public override int Count => _list.Count();
        public override Java.Lang.Object GetItem(int position) => null;
        public override long GetItemId(int position) => _list.ElementAt(position)?.GetHashCode() ?? 0;

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            var data = _list.ElementAt(position);
            View theView = convertView ?? _viewCreator(data, parent);
            if (LayoutViewHost.Of(theView) is IViewFor<TViewModel> ivf) ivf.ViewModel = data;
            _viewInitializer?.Invoke(data, theView);
            return theView;
        }

        public IEnumerator<TViewModel> GetEnumerator() => _list.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public enum ResolveStrategy { Implicit, ExplicitOptIn }

    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
    public sealed class WireUpResourceAttribute : Attribute
    {
        public WireUpResourceAttribute() { }
        /// <summary>
        /// Only a parameterless constructor exists in this stub, so ResourceNameOverride is always
        /// null and WireUp looks the view up by the property's own name. ReactiveUI also has a
        /// constructor that takes a resource name, and this property then returns that name.
        /// </summary>
        public string ResourceNameOverride { get; }
    }

    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
    public sealed class IgnoreResourceAttribute : Attribute { }

    /// <summary>
    /// WireUpControls: sets each View-typed property of the app's class to the view whose Resource.Id
    /// name equals the property name (ignoring case), found in the given view tree.
    /// </summary>
    public static class ControlFetcherMixin
    {
        private static readonly Assembly StubAssembly = typeof(View).Assembly;

        public static void WireUpControls(this ILayoutViewHost layoutHost, ResolveStrategy resolveMembers = ResolveStrategy.Implicit) =>
            WireUp(layoutHost, layoutHost.View, resolveMembers);

        public static void WireUpControls(this Android.App.Activity activity, ResolveStrategy resolveMembers = ResolveStrategy.Implicit) =>
            WireUp(activity, activity.ContentRoot, resolveMembers);

        public static void WireUpControls(this global::AndroidX.Fragment.App.Fragment fragment, View inflatedView, ResolveStrategy resolveMembers = ResolveStrategy.Implicit) =>
            WireUp(fragment, inflatedView, resolveMembers);

        private static View Find(View root, string name)
        {
            var id = IdOf(name) ?? throw new MissingFieldException($"Couldn't find a resource id named '{name}' in any registered Resource.Id class");
            return root?.FindViewById(id);
        }

        private static int? IdOf(string name)
        {
            var ids = Android.Host.ResourceRegistry.GetAll("Id");
            foreach (var kv in ids)
                if (string.Equals(kv.Key, name, StringComparison.OrdinalIgnoreCase)) return kv.Value;
            return null;
        }

        private static void WireUp(object host, View root, ResolveStrategy strategy)
        {
            foreach (var p in Members(host.GetType(), strategy))
            {
                var name = p.GetCustomAttribute<WireUpResourceAttribute>()?.ResourceNameOverride ?? p.Name;
                try
                {
                    var view = Find(root, name);
                    p.SetValue(host, view);
                }
                catch (Exception ex)
                {
                    throw new MissingFieldException($"Failed to wire up the Property {p.Name} to a View in your layout with a corresponding identifier", ex);
                }
            }
        }

        private static IEnumerable<PropertyInfo> Members(Type type, ResolveStrategy strategy)
        {
            var seen = new HashSet<string>();
            for (var t = type; t != null && t.Assembly != StubAssembly && t != typeof(object); t = t.BaseType)
            {
                foreach (var p in t.GetProperties(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (!typeof(View).IsAssignableFrom(p.PropertyType) || !p.CanWrite || p.GetIndexParameters().Length > 0 || !seen.Add(p.Name)) continue;
                    var optIn = p.GetCustomAttribute<WireUpResourceAttribute>() != null;
                    var optOut = p.GetCustomAttribute<IgnoreResourceAttribute>() != null;
                    bool take = strategy switch
                    {
                        ResolveStrategy.ExplicitOptIn => optIn,
                        _ => !optOut
                    };
                    if (take) yield return p;
                }
            }
        }
    }
}

namespace ReactiveUI.AndroidX
{
    using global::AndroidX.AppCompat.App;
    using global::AndroidX.RecyclerView.Widget;
    using Fragment = global::AndroidX.Fragment.App.Fragment;

    /// <summary>Change notification shared by the Android-bound reactive classes (they cannot derive from ReactiveObject).</summary>
    internal sealed class Notifier<T> where T : class
    {
        public readonly Subject<IReactivePropertyChangedEventArgs<T>> Changing = new();
        public readonly Subject<IReactivePropertyChangedEventArgs<T>> Changed = new();
        public readonly Subject<Unit> Activated = new();
        public readonly Subject<Unit> Deactivated = new();
    }

    public class ReactiveAppCompatActivity : AppCompatActivity, IReactiveObject, ICanActivate
    {
        private readonly Notifier<ReactiveAppCompatActivity> _n = new();

        protected ReactiveAppCompatActivity() { }

        public event PropertyChangingEventHandler PropertyChanging;
        public event PropertyChangedEventHandler PropertyChanged;

        void IReactiveObject.RaisePropertyChanging(PropertyChangingEventArgs args)
        {
            PropertyChanging?.Invoke(this, args);
            _n.Changing.OnNext(new ReactivePropertyChangedEventArgs<ReactiveAppCompatActivity>(this, args.PropertyName));
        }

        void IReactiveObject.RaisePropertyChanged(PropertyChangedEventArgs args)
        {
            PropertyChanged?.Invoke(this, args);
            _n.Changed.OnNext(new ReactivePropertyChangedEventArgs<ReactiveAppCompatActivity>(this, args.PropertyName));
        }

        public IObservable<Unit> Activated => _n.Activated;
        public IObservable<Unit> Deactivated => _n.Deactivated;

        protected override void OnResume()
        {
            base.OnResume();
            _n.Activated.OnNext(Unit.Default);
        }

        protected override void OnPause()
        {
            base.OnPause();
            _n.Deactivated.OnNext(Unit.Default);
        }
    }

    public class ReactiveAppCompatActivity<TViewModel> : ReactiveAppCompatActivity, IViewFor<TViewModel> where TViewModel : class
    {
        private TViewModel _viewModel;

        protected ReactiveAppCompatActivity() { }

        public TViewModel ViewModel
        {
            get => _viewModel;
            set => this.RaiseAndSetIfChanged(ref _viewModel, value);
        }

        object IViewFor.ViewModel
        {
            get => _viewModel;
            set => ViewModel = (TViewModel)value;
        }
    }

    public class ReactiveFragment : Fragment, IReactiveObject, ICanActivate
    {
        private readonly Notifier<ReactiveFragment> _n = new();

        protected ReactiveFragment() { }

        public event PropertyChangingEventHandler PropertyChanging;
        public event PropertyChangedEventHandler PropertyChanged;

        void IReactiveObject.RaisePropertyChanging(PropertyChangingEventArgs args)
        {
            PropertyChanging?.Invoke(this, args);
            _n.Changing.OnNext(new ReactivePropertyChangedEventArgs<ReactiveFragment>(this, args.PropertyName));
        }

        void IReactiveObject.RaisePropertyChanged(PropertyChangedEventArgs args)
        {
            PropertyChanged?.Invoke(this, args);
            _n.Changed.OnNext(new ReactivePropertyChangedEventArgs<ReactiveFragment>(this, args.PropertyName));
        }

        public IObservable<Unit> Activated => _n.Activated;
        public IObservable<Unit> Deactivated => _n.Deactivated;

        public override void OnResume()
        {
            base.OnResume();
            _n.Activated.OnNext(Unit.Default);
        }

        public override void OnPause()
        {
            base.OnPause();
            _n.Deactivated.OnNext(Unit.Default);
        }
    }

    public class ReactiveFragment<TViewModel> : ReactiveFragment, IViewFor<TViewModel> where TViewModel : class
    {
        private TViewModel _viewModel;

        protected ReactiveFragment() { }

        public TViewModel ViewModel
        {
            get => _viewModel;
            set => this.RaiseAndSetIfChanged(ref _viewModel, value);
        }

        object IViewFor.ViewModel
        {
            get => _viewModel;
            set => ViewModel = (TViewModel)value;
        }
    }

    public class ReactiveRecyclerViewViewHolder<TViewModel> : RecyclerView.ViewHolder, ILayoutViewHost, IViewFor<TViewModel>, IReactiveObject
        where TViewModel : class, IReactiveObject
    {
        private readonly Notifier<ReactiveRecyclerViewViewHolder<TViewModel>> _n = new();
        private TViewModel _viewModel;

        protected ReactiveRecyclerViewViewHolder(View view) : base(view)
        {
            Selected = Observable.FromEventPattern(h => view.Click += h, h => view.Click -= h).Select(_ => LayoutPosition);
            SelectedWithViewModel = Observable.FromEventPattern(h => view.Click += h, h => view.Click -= h).Select(_ => ViewModel);
        }

        public event PropertyChangingEventHandler PropertyChanging;
        public event PropertyChangedEventHandler PropertyChanged;

        void IReactiveObject.RaisePropertyChanging(PropertyChangingEventArgs args)
        {
            PropertyChanging?.Invoke(this, args);
            _n.Changing.OnNext(new ReactivePropertyChangedEventArgs<ReactiveRecyclerViewViewHolder<TViewModel>>(this, args.PropertyName));
        }

        void IReactiveObject.RaisePropertyChanged(PropertyChangedEventArgs args)
        {
            PropertyChanged?.Invoke(this, args);
            _n.Changed.OnNext(new ReactivePropertyChangedEventArgs<ReactiveRecyclerViewViewHolder<TViewModel>>(this, args.PropertyName));
        }

        /// <summary>The row's position each time its view is clicked.</summary>
        public IObservable<int> Selected { get; }
        public IObservable<TViewModel> SelectedWithViewModel { get; }

        /// <summary>The row's view (ItemView).</summary>
        public View View => ItemView;

        public TViewModel ViewModel
        {
            get => _viewModel;
            set => this.RaiseAndSetIfChanged(ref _viewModel, value);
        }

        object IViewFor.ViewModel
        {
            get => _viewModel;
            set => ViewModel = (TViewModel)value;
        }
    }

    /// <summary>A recycler adapter over an observable collection: binds each holder's ViewModel; collection changes re-lay the list out.</summary>
    public abstract class ReactiveRecyclerViewAdapter<TViewModel, TCollection> : RecyclerView.Adapter
        where TViewModel : class, IReactiveObject
        where TCollection : ICollection<TViewModel>, INotifyCollectionChanged
    {
        private readonly TCollection _list;

        protected ReactiveRecyclerViewAdapter(TCollection backingList)
        {
            _list = backingList;
            _list.CollectionChanged += (s, e) =>
            {
                switch (e.Action)
                {
                    case NotifyCollectionChangedAction.Add when e.NewItems != null:
                        NotifyItemRangeInserted(e.NewStartingIndex, e.NewItems.Count);
                        break;
                    case NotifyCollectionChangedAction.Remove when e.OldItems != null:
                        NotifyItemRangeRemoved(e.OldStartingIndex, e.OldItems.Count);
                        break;
                    default:
                        NotifyDataSetChanged();
                        break;
                }
            };
        }

        public override int ItemCount => _list.Count;

        public virtual TViewModel GetViewModelByPosition(int position) => position < 0 || position >= _list.Count ? null : _list.ElementAt(position);

        public override int GetItemViewType(int position) => GetItemViewType(position, GetViewModelByPosition(position));

        public virtual int GetItemViewType(int position, TViewModel viewModel) => 0;

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position) =>
            ((IViewFor)holder).ViewModel = GetViewModelByPosition(position);
    }
}
