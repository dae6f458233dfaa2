// Stand-in for AndroidX.Fragment.App (Xamarin.AndroidX.Fragment): Fragment, FragmentActivity,
// FragmentManager/FragmentTransaction and the fragment pager adapters. A fragment's lifecycle follows
// its activity's (attach, create, create view into its container, start, resume, pause ...);
// transactions run on the next main-loop turn (CommitNow: at once).
using System;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Host;
using Android.OS;
using Android.Runtime;
using Android.Views;

namespace AndroidX.Fragment.App
{
    /// <summary>
    /// Drives each fragment through its lifecycle synchronously in MoveTo, where FragmentManager
    /// picks the target state from the activity or parent fragment and FragmentTransaction queues
    /// closures for the manager to run. No state is saved or restored, so every savedInstanceState
    /// passed to the callbacks here is null, unlike AndroidX, which passes the saved bundle when a
    /// fragment is recreated.
    /// </summary>
    public class Fragment : Java.Lang.Object
    {
        internal enum FragState { Initializing = 0, Created = 1, ViewCreated = 2, Started = 3, Resumed = 4 }

        internal FragState State;
        internal int ContainerId;
        internal FragmentManager Manager;
        /// <summary>
        /// No ChildFragmentManager is offered here, so _child stays null and the calls on it do
        /// nothing, unlike AndroidX, where child fragments follow their parent's lifecycle.
        /// </summary>
        private FragmentManager _child;

        public Fragment() { }

        public FragmentActivity Activity { get; internal set; }
        public Context Context => Activity;
        public View View { get; private set; }
        public string Tag { get; internal set; }
        public bool IsDetached { get; internal set; }
        public bool IsRemoving { get; internal set; }
        public bool IsHidden { get; internal set; }
        /// <summary>
        /// Nothing in this stub sets HasOptionsMenu, so it stays false and the activity never
        /// passes menu calls to fragments, unlike AndroidX, where SetHasOptionsMenu(true) turns
        /// them on.
        /// </summary>
        public bool HasOptionsMenu { get; private set; }
        public bool MenuVisibility { get; private set; } = true;
        public Fragment ParentFragment { get; internal set; }
        public LayoutInflater LayoutInflater => LayoutInflater.From(Activity);

        private bool _userVisibleHint = true;
        public virtual bool UserVisibleHint
        {
            get => _userVisibleHint;
            set => _userVisibleHint = value;
        }

        public virtual void SetMenuVisibility(bool menuVisible) => MenuVisibility = menuVisible;

        public virtual void OnAttach(Context context) { }
        public virtual void OnCreate(Bundle savedInstanceState) { }
        public virtual View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState) => null;
        public virtual void OnViewCreated(View view, Bundle savedInstanceState) { }
        public virtual void OnActivityCreated(Bundle savedInstanceState) { }
        public virtual void OnStart() { }
        public virtual void OnResume() { }
        public virtual void OnPause() { }
        public virtual void OnStop() { }
        public virtual void OnDestroyView() { }
        public virtual void OnDestroy() { }
        public virtual void OnDetach() { }
        public virtual void OnActivityResult(int requestCode, int resultCode, Intent data) { }
        public virtual void OnCreateOptionsMenu(IMenu menu, MenuInflater inflater) { }
        public virtual bool OnOptionsItemSelected(IMenuItem item) => false;

        internal void MoveTo(FragState target)
        {
            while (State < target)
            {
                switch (State)
                {
                    case FragState.Initializing:
                        OnAttach(Activity);
                        OnCreate(null);
                        State = FragState.Created;
                        break;
                    case FragState.Created:
                        var container = Manager.FindContainer(ContainerId);
                        View = OnCreateView(LayoutInflater.From(Activity), container, null);
                        if (View != null)
                        {
                            if (container != null && View.Parent == null) container.AddView(View);
                            OnViewCreated(View, null);
                        }
                        OnActivityCreated(null);
                        State = FragState.ViewCreated;
                        break;
                    case FragState.ViewCreated:
                        OnStart();
                        State = FragState.Started;
                        _child?.MoveAll(FragState.Started);
                        break;
                    case FragState.Started:
                        OnResume();
                        State = FragState.Resumed;
                        _child?.MoveAll(FragState.Resumed);
                        break;
                }
            }
            while (State > target)
            {
                switch (State)
                {
                    case FragState.Resumed:
                        _child?.MoveAll(FragState.Started);
                        OnPause();
                        State = FragState.Started;
                        break;
                    case FragState.Started:
                        _child?.MoveAll(FragState.ViewCreated);
                        OnStop();
                        State = FragState.ViewCreated;
                        break;
                    case FragState.ViewCreated:
                        _child?.MoveAll(FragState.Created);
                        OnDestroyView();
                        if (View?.Parent is ViewGroup p) p.RemoveView(View);
                        View = null;
                        State = FragState.Created;
                        break;
                    case FragState.Created:
                        _child?.MoveAll(FragState.Initializing);
                        OnDestroy();
                        OnDetach();
                        State = FragState.Initializing;
                        break;
                }
            }
        }

        public override string ToString() => GetType().Name + (Tag != null ? " (" + Tag + ")" : "");
    }

    public class FragmentActivity : Android.App.Activity
    {
        private FragmentManager _fragments;
        private readonly Dictionary<int, Fragment> _resultFragments = new();

        public FragmentActivity() { }

        public FragmentManager SupportFragmentManager => _fragments ??= new FragmentManager(this, null);

        private readonly Dictionary<int, int> fragmentRequestCodes = new();

        internal override void DispatchActivityResult(int requestCode, Result resultCode, Intent data)
        {
            if (_resultFragments.Remove(requestCode, out var f))
            {
                fragmentRequestCodes.Remove(requestCode, out var original);
                f.OnActivityResult(original, (int)resultCode, data);
                return;
            }
            base.DispatchActivityResult(requestCode, resultCode, data);
        }

        internal override void DispatchFragments(ActivityState state)
        {
            _fragments?.MoveAll(state switch
            {
                ActivityState.Started => Fragment.FragState.Started,
                ActivityState.Resumed => Fragment.FragState.Resumed,
                ActivityState.Paused => Fragment.FragState.Started,
                ActivityState.Stopped => Fragment.FragState.ViewCreated,
                ActivityState.Destroyed => Fragment.FragState.Initializing,
                _ => Fragment.FragState.ViewCreated
            });
        }

        internal Fragment.FragState MaxFragmentState => State switch
        {
            ActivityState.Initialized => Fragment.FragState.ViewCreated,
            ActivityState.Created => Fragment.FragState.ViewCreated,
            ActivityState.Started or ActivityState.Paused => Fragment.FragState.Started,
            ActivityState.Resumed => Fragment.FragState.Resumed,
            ActivityState.Stopped => Fragment.FragState.ViewCreated,
            _ => Fragment.FragState.Initializing
        };

        internal override bool DispatchCreateOptionsMenu(IMenu menu)
        {
            bool show = OnCreateOptionsMenu(menu);
            if (_fragments != null)
                foreach (var f in _fragments.Fragments.Where(f => f.HasOptionsMenu && f.MenuVisibility && !f.IsHidden))
                    f.OnCreateOptionsMenu(menu, MenuInflater);
            return show;
        }

        internal override bool DispatchOptionsItemSelected(IMenuItem item)
        {
            if (base.DispatchOptionsItemSelected(item)) return true;
            return _fragments != null && _fragments.Fragments.Any(f => f.HasOptionsMenu && f.MenuVisibility && f.OnOptionsItemSelected(item));
        }

        public override void OnRequestPermissionsResult(int requestCode, string[] permissions, [GeneratedEnum] Permission[] grantResults)
        {
            base.OnRequestPermissionsResult(requestCode, permissions, grantResults);
        }
    }

    public class FragmentManager : Java.Lang.Object
    {
        private readonly FragmentActivity _activity;
        private readonly Fragment _parent;
        private readonly List<Fragment> _fragments = new();
        private readonly List<Action> _pending = new();

        internal FragmentManager(FragmentActivity activity, Fragment parent) { _activity = activity; _parent = parent; }

        public IList<Fragment> Fragments => _fragments.ToList();

        public FragmentTransaction BeginTransaction() => new FragmentTransaction(this);

        public Fragment FindFragmentByTag(string tag) => _fragments.FirstOrDefault(f => f.Tag == tag);

        public bool ExecutePendingTransactions()
        {
            bool any = _pending.Count > 0;
            while (_pending.Count > 0)
            {
                var a = _pending[0];
                _pending.RemoveAt(0);
                a();
            }
            return any;
        }

        internal void Enqueue(Action ops, bool now)
        {
            if (now) { ops(); return; }
            _pending.Add(ops);
            MainLoop.Current.Post(() => ExecutePendingTransactions());
        }

        private Fragment.FragState Max => _parent != null ? _parent.State : _activity.MaxFragmentState;

        internal void Add(Fragment f, int containerId, string tag)
        {
            if (_fragments.Contains(f)) return;
            f.Activity = _activity;
            f.Manager = this;
            f.ParentFragment = _parent;
            f.ContainerId = containerId;
            f.Tag = tag;
            f.IsRemoving = false;
            f.IsDetached = false;
            _fragments.Add(f);
            f.MoveTo(Max);
        }

        internal void Remove(Fragment f)
        {
            if (!_fragments.Remove(f)) return;
            f.IsRemoving = true;
            f.MoveTo(Fragment.FragState.Initializing);
            f.Manager = null;
            f.Activity = null;
        }

        internal void Detach(Fragment f)
        {
            f.IsDetached = true;
            f.MoveTo(Fragment.FragState.Created);
        }

        internal void Attach(Fragment f)
        {
            f.IsDetached = false;
            if (_fragments.Contains(f)) f.MoveTo(Max); else Add(f, f.ContainerId, f.Tag);
        }

        internal void MoveAll(Fragment.FragState state)
        {
            foreach (var f in _fragments.ToArray())
                if (!f.IsDetached) f.MoveTo(state < Fragment.FragState.Created && state != Fragment.FragState.Initializing ? Fragment.FragState.Created : state);
        }

        internal ViewGroup FindContainer(int id)
        {
            if (id == 0) return null;
            var root = _parent != null ? _parent.View : _activity.ContentRoot;
            return root?.FindViewById(id) as ViewGroup;
        }
    }

    public class FragmentTransaction : Java.Lang.Object
    {
        private readonly FragmentManager _manager;
        private readonly List<Action> _ops = new();
        private bool _committed;

        internal FragmentTransaction(FragmentManager manager) { _manager = manager; }

        public FragmentTransaction Add(int containerViewId, Fragment fragment, string tag) { _ops.Add(() => _manager.Add(fragment, containerViewId, tag)); return this; }

        public FragmentTransaction Replace(int containerViewId, Fragment fragment) => Replace(containerViewId, fragment, null);
        public FragmentTransaction Replace(int containerViewId, Fragment fragment, string tag)
        {
            _ops.Add(() =>
            {
                foreach (var f in _manager.Fragments.Where(f => f.ContainerId == containerViewId && f != fragment)) _manager.Remove(f);
                _manager.Add(fragment, containerViewId, tag);
            });
            return this;
        }

        public FragmentTransaction Detach(Fragment fragment) { _ops.Add(() => _manager.Detach(fragment)); return this; }
        public FragmentTransaction Attach(Fragment fragment) { _ops.Add(() => _manager.Attach(fragment)); return this; }

        /// <summary>
        /// No commit here checks whether the activity has saved its state, so Commit and CommitNow
        /// act like their AllowingStateLoss form, unlike AndroidX, which throws
        /// IllegalStateException once state is saved.
        /// </summary>
        private void Run(bool now)
        {
            if (_committed) throw new Java.Lang.RuntimeException("IllegalStateException: commit already called");
            _committed = true;
            var ops = _ops.ToArray();
            _manager.Enqueue(() => { foreach (var op in ops) op(); }, now);
        }

        /// <summary>
        /// Returns 0 every time, unlike AndroidX, which gives a back stack entry id only after
        /// AddToBackStack and a negative number otherwise.
        /// </summary>
        public int Commit() { Run(false); return 0; }
        public void CommitNow() => Run(true);
        public void CommitNowAllowingStateLoss() => Run(true);
    }

    /// <summary>Pages are fragments (GetItem), added to the pager when first shown and detached when off screen.</summary>
    public abstract class FragmentPagerAdapter : AndroidX.ViewPager.Widget.PagerAdapter
    {
        public const int BehaviorSetUserVisibleHint = 0;

        private readonly FragmentManager _fm;
        private readonly int _behavior;
        private FragmentTransaction _cur;
        private Fragment _primary;

        protected FragmentPagerAdapter(FragmentManager fm) : this(fm, BehaviorSetUserVisibleHint) { }
        protected FragmentPagerAdapter(FragmentManager fm, int behavior) { _fm = fm; _behavior = behavior; }

        public abstract Fragment GetItem(int position);
        public virtual long GetItemId(int position) => position;

        public override Java.Lang.Object InstantiateItem(ViewGroup container, int position)
        {
            _cur ??= _fm.BeginTransaction();
            var name = "android:switcher:" + container.Id + ":" + GetItemId(position);
            var fragment = _fm.FindFragmentByTag(name);
            if (fragment != null) _cur.Attach(fragment);
            else
            {
                fragment = GetItem(position);
                _cur.Add(container.Id, fragment, name);
            }
            if (fragment != _primary)
            {
                fragment.SetMenuVisibility(false);
                // Any behavior other than 0 only skips the hint here, while AndroidX's
                // BEHAVIOR_RESUME_ONLY_CURRENT_FRAGMENT also caps pages that are not primary at
                // started and resumes only the primary one.
                if (_behavior == BehaviorSetUserVisibleHint) fragment.UserVisibleHint = false;
            }
            return fragment;
        }

        public override void DestroyItem(ViewGroup container, int position, Java.Lang.Object @object)
        {
            _cur ??= _fm.BeginTransaction();
            _cur.Detach((Fragment)@object);
            if (@object == _primary) _primary = null;
        }

        public override void SetPrimaryItem(ViewGroup container, int position, Java.Lang.Object @object)
        {
            var fragment = (Fragment)@object;
            if (fragment == _primary) return;
            if (_primary != null)
            {
                _primary.SetMenuVisibility(false);
                if (_behavior == BehaviorSetUserVisibleHint) _primary.UserVisibleHint = false;
            }
            fragment.SetMenuVisibility(true);
            if (_behavior == BehaviorSetUserVisibleHint) fragment.UserVisibleHint = true;
            _primary = fragment;
        }

        public override void FinishUpdate(ViewGroup container)
        {
            if (_cur == null) return;
            var t = _cur;
            _cur = null;
            t.CommitNowAllowingStateLoss();
        }

        public override bool IsViewFromObject(View view, Java.Lang.Object @object) => ((Fragment)@object).View == view;
    }
}
