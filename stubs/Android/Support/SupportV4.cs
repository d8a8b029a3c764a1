// Stand-in for Android.Support.V4: fragments and the fragment manager (a transaction's Replace
// puts a fragment's view into its container and runs its lifecycle; the back stack undoes it),
// FragmentActivity, GravityCompat/ViewCompat, DrawerLayout and SwipeRefreshLayout (raise their
// events when opened/pulled).
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Content.Res;
using Android.OS;
using Android.Views;

namespace Android.Support.V4.App
{
    public class Fragment : Java.Lang.Object
    {
        private FragmentManager _childFragmentManager;

        public FragmentActivity Activity { get; internal set; }
        public Context Context => Activity;
        public Android.Views.View View { get; internal set; }
        /// <summary>
        /// With no activity this stub falls back to the application's resources, while Android's
        /// Fragment throws IllegalStateException when it is not attached.
        /// </summary>
        public Resources Resources => (Activity ?? Android.App.Application.Context).Resources;
        public FragmentManager FragmentManager { get; internal set; }
        public FragmentManager ChildFragmentManager => _childFragmentManager ?? (_childFragmentManager = new FragmentManager(null, this));
        public bool IsAdded => Activity != null;

        public virtual Android.Views.View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            return null;
        }

        public virtual void OnViewCreated(Android.Views.View view, Bundle savedInstanceState)
        {
        }

        public virtual void OnStart()
        {
        }

        public virtual void OnResume()
        {
        }

        public virtual void OnPause()
        {
        }

        public virtual void OnStop()
        {
        }

        public virtual void OnDestroyView()
        {
        }
    }

    public class FragmentActivity : Android.App.Activity
    {
        private FragmentManager _supportFragmentManager;

        public FragmentManager SupportFragmentManager => _supportFragmentManager ?? (_supportFragmentManager = new FragmentManager(this, null));

        /// <summary>Back first undoes the last fragment transaction put on the back stack.</summary>
        public override void OnBackPressed()
        {
            if (!SupportFragmentManager.PopBackStackImmediate())
                base.OnBackPressed();
        }
    }

    public class FragmentManager : Java.Lang.Object
    {
        private readonly FragmentActivity _activity;
        private readonly Fragment _parent;
        private readonly Dictionary<int, Fragment> _fragments = new Dictionary<int, Fragment>();
        private readonly List<(int ContainerId, Fragment Previous)> _backStack = new List<(int, Fragment)>();

        internal FragmentManager(FragmentActivity activity, Fragment parent)
        {
            _activity = activity;
            _parent = parent;
        }

        public IList<Fragment> Fragments => _fragments.Values.ToList();

        public int BackStackEntryCount => _backStack.Count;

        public Fragment FindFragmentById(int id)
        {
            return _fragments.TryGetValue(id, out var fragment) ? fragment : null;
        }

        public FragmentTransaction BeginTransaction()
        {
            return new FragmentTransaction(this);
        }

        public bool PopBackStackImmediate()
        {
            if (_backStack.Count == 0)
                return false;
            var entry = _backStack[_backStack.Count - 1];
            _backStack.RemoveAt(_backStack.Count - 1);
            Put(entry.ContainerId, entry.Previous);
            return true;
        }

        /// <summary>Takes the fragment away: the back stack entry that put it there is undone,
        /// or, with none, its container is emptied.</summary>
        internal void Remove(Fragment fragment)
        {
            var containerId = _fragments.FirstOrDefault(f => f.Value == fragment).Key;
            if (FindFragmentById(containerId) != fragment)
                return;
            if (_backStack.Count > 0 && _backStack[_backStack.Count - 1].ContainerId == containerId)
                PopBackStackImmediate();
            else
                Put(containerId, null);
        }

        internal void Replace(int containerId, Fragment fragment, bool addToBackStack)
        {
            if (addToBackStack)
                _backStack.Add((containerId, FindFragmentById(containerId)));
            Put(containerId, fragment);
        }

        private void Put(int containerId, Fragment fragment)
        {
            var old = FindFragmentById(containerId);
            if (old == fragment)
                return;
            if (old != null)
            {
                old.OnPause();
                old.OnStop();
                (old.View?.Parent as ViewGroup)?.RemoveView(old.View);
                old.OnDestroyView();
                old.View = null;
                // The replaced fragment keeps its Activity, so IsAdded stays true after removal in
                // this stub, unlike Android, where a removed fragment reports false.
                _fragments.Remove(containerId);
            }
            if (fragment == null)
                return;
            var host = _activity ?? _parent.Activity;
            // If no view has containerId, container is null and the fragment's view is simply not
            // added, whereas Android's FragmentManager throws "No view found for id".
            var container = (_parent != null ? _parent.View?.FindViewById(containerId) : host.FindViewById(containerId)) as ViewGroup;
            fragment.Activity = host;
            fragment.FragmentManager = this;
            _fragments[containerId] = fragment;
            var view = fragment.OnCreateView(LayoutInflater.From(host), container, null);
            fragment.View = view;
            if (view != null)
            {
                container?.AddView(view);
                fragment.OnViewCreated(view, null);
            }
            fragment.OnStart();
            fragment.OnResume();
        }
    }

    public class FragmentTransaction : Java.Lang.Object
    {
        private readonly FragmentManager _manager;
        private readonly List<(int ContainerId, Fragment Fragment)> _replacements = new List<(int, Fragment)>();
        private bool _addToBackStack;

        internal FragmentTransaction(FragmentManager manager)
        {
            _manager = manager;
        }

        public FragmentTransaction Replace(int containerViewId, Fragment fragment)
        {
            _replacements.Add((containerViewId, fragment));
            return this;
        }

        public FragmentTransaction AddToBackStack(string name)
        {
            _addToBackStack = true;
            return this;
        }

        /// <summary>Runs on the UI thread's next turn, as on a device.</summary>
        public int Commit()
        {
            Android.App.Application.Post(() =>
            {
                // Each replacement pushes its own back stack entry, so one Back undoes only one of
                // them, while Android records the whole transaction as a single entry.
                foreach (var replacement in _replacements)
                    _manager.Replace(replacement.ContainerId, replacement.Fragment, _addToBackStack);
            });
            // This stub always returns 0, unlike Android, which returns the back stack entry id,
            // or a negative number when AddToBackStack was not called.
            return 0;
        }
    }
}

namespace Android.Support.V4.View
{
    public static class GravityCompat
    {
        public const int Start = 8388611;
    }

    public static class ViewCompat
    {
        public const int LayoutDirectionRtl = 1;

        public static void SetLayoutDirection(Android.Views.View view, int layoutDirection)
        {
            view.LayoutDirection = (LayoutDirection)layoutDirection;
        }
    }
}

namespace Android.Support.V4.Widget
{
    public class DrawerLayout : ViewGroup
    {
        private readonly HashSet<int> _openDrawers = new HashSet<int>();
        private IDrawerListener _listener;

        public DrawerLayout(Context context) : base(context)
        {
        }

        public int DrawerShadow { get; private set; }

        public void SetDrawerShadow(int resId, int gravity)
        {
            DrawerShadow = resId;
        }

        public void SetDrawerListener(IDrawerListener listener)
        {
            _listener = listener;
        }

        public bool IsDrawerOpen(int drawerGravity)
        {
            return _openDrawers.Contains(drawerGravity);
        }

        public void OpenDrawer(int gravity)
        {
            // The listener is told at once, with no animation, and always with the second child,
            // not with the drawer matching the gravity as in Android.
            if (_openDrawers.Add(gravity))
                _listener?.OnDrawerOpened(DrawerView);
        }

        public void CloseDrawers()
        {
            if (_openDrawers.Count == 0)
                return;
            _openDrawers.Clear();
            _listener?.OnDrawerClosed(DrawerView);
        }

        /// <summary>The drawer: the child after the main content.</summary>
        private Android.Views.View DrawerView => GetChildAt(1);

        public interface IDrawerListener
        {
            void OnDrawerOpened(Android.Views.View drawerView);
            void OnDrawerClosed(Android.Views.View drawerView);
        }
    }

    public class SwipeRefreshLayout : ViewGroup
    {
        public SwipeRefreshLayout(Context context) : base(context)
        {
        }

        public bool Refreshing { get; set; }

        public event EventHandler Refresh;

        /// <summary>The device pulls to refresh.</summary>
        public void PerformRefresh()
        {
            Refreshing = true;
            Refresh?.Invoke(this, EventArgs.Empty);
        }
    }
}
