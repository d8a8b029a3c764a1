// Stand-in for Android.Support.V7 (AppCompatActivity with its support action bar, the drawer
// toggle, ContextThemeWrapper, Toolbar, CardView, RecyclerView with view holders, the item touch
// helper the device swipes rows through) and Android.Support.Design's Snackbar (recorded in
// Snackbar.Shown).
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Support.V4.Widget;
using Android.Views;
using Android.Widget;

namespace Android.Support.V7.App
{
    public class AppCompatActivity : Android.Support.V4.App.FragmentActivity
    {
        public ActionBar SupportActionBar { get; private set; }

        public void SetSupportActionBar(Android.Support.V7.Widget.Toolbar toolbar)
        {
            SupportActionBar = new ActionBar(toolbar);
        }
    }

    public class ActionBar : Java.Lang.Object
    {
        private readonly Android.Support.V7.Widget.Toolbar _toolbar;

        internal ActionBar(Android.Support.V7.Widget.Toolbar toolbar)
        {
            _toolbar = toolbar;
        }

        public string Title
        {
            get => _toolbar?.Title;
            set
            {
                if (_toolbar != null)
                    _toolbar.Title = value;
            }
        }

        public bool DisplayShowTitleEnabled { get; private set; } = true;
        public bool DisplayHomeAsUpEnabled { get; private set; }

        public void SetDisplayShowTitleEnabled(bool showTitle)
        {
            DisplayShowTitleEnabled = showTitle;
        }

        public void SetDisplayHomeAsUpEnabled(bool showHomeAsUp)
        {
            DisplayHomeAsUpEnabled = showHomeAsUp;
        }
    }

    /// <summary>Ties the drawer to the action bar's home button.</summary>
    public class ActionBarDrawerToggle : Java.Lang.Object, DrawerLayout.IDrawerListener
    {
        private readonly DrawerLayout _drawerLayout;

        public ActionBarDrawerToggle(Android.App.Activity activity, DrawerLayout drawerLayout, int openDrawerContentDescRes, int closeDrawerContentDescRes)
        {
            _drawerLayout = drawerLayout;
        }

        public bool DrawerIndicatorEnabled { get; set; } = true;

        /// <summary>
        /// Empty in this stub, whereas the support library's toggle updates the indicator to match
        /// the drawer's open or closed state.
        /// </summary>
        public void SyncState()
        {
        }

        /// <summary>The home button toggles the drawer while the drawer indicator shows.</summary>
        public bool OnOptionsItemSelected(IMenuItem item)
        {
            if (item == null || item.ItemId != global::Android.Resource.Id.Home || !DrawerIndicatorEnabled)
                return false;
            if (_drawerLayout.IsDrawerOpen(Android.Support.V4.View.GravityCompat.Start))
                _drawerLayout.CloseDrawers();
            else
                _drawerLayout.OpenDrawer(Android.Support.V4.View.GravityCompat.Start);
            return true;
        }

        public virtual void OnDrawerOpened(Android.Views.View drawerView)
        {
        }

        public virtual void OnDrawerClosed(Android.Views.View drawerView)
        {
        }
    }
}

namespace Android.Support.V7.View
{
    public class ContextThemeWrapper : ContextWrapper
    {
        public ContextThemeWrapper(Context baseContext, int themeResId) : base(baseContext)
        {
            ThemeResId = themeResId;
        }

        public int ThemeResId { get; }
    }
}

namespace Android.Support.V7.Widget
{
    public class Toolbar : ViewGroup
    {
        public Toolbar(Context context) : base(context)
        {
        }

        public string Title { get; set; }
    }

    public class CardView : FrameLayout
    {
        public CardView(Context context) : base(context)
        {
        }
    }

    public class AppCompatSpinner : Spinner
    {
        public AppCompatSpinner(Context context) : base(context)
        {
        }
    }

    /// <summary>A list whose children are its item views, in adapter order.</summary>
    public class RecyclerView : ViewGroup
    {
        public RecyclerView(Context context) : base(context)
        {
        }

        public LayoutManager Layout { get; private set; }
        public int ScrolledToPosition { get; private set; }
        public Helper.ItemTouchHelper ItemTouchHelper { get; internal set; }

        public void SetLayoutManager(LayoutManager layout)
        {
            Layout = layout;
        }

        public void ScrollToPosition(int position)
        {
            ScrolledToPosition = position;
        }

        public ViewHolder FindViewHolderForPosition(int position)
        {
            var itemView = GetChildAt(position);
            // A new holder is made on every call, while RecyclerView returns the holder already
            // bound to that row.
            return itemView == null ? null : new ViewHolder(itemView) { AdapterPosition = position };
        }

        public abstract class LayoutManager : Java.Lang.Object
        {
        }

        public class ViewHolder : Java.Lang.Object
        {
            public ViewHolder(Android.Views.View itemView)
            {
                ItemView = itemView;
            }

            public Android.Views.View ItemView { get; }
            public int AdapterPosition { get; internal set; }
        }
    }

    public class GridLayoutManager : RecyclerView.LayoutManager
    {
        public GridLayoutManager(Context context, int spanCount)
        {
            SpanCount = spanCount;
        }

        public int SpanCount { get; }
    }
}

namespace Android.Support.V7.Widget.Helper
{
    public class ItemTouchHelper : Java.Lang.Object
    {
        public const int Up = 1;
        public const int Down = 2;
        public const int Left = 4;
        public const int Right = 8;

        private readonly Callback _callback;
        private RecyclerView _recyclerView;

        public ItemTouchHelper(Callback callback)
        {
            _callback = callback;
        }

        public void AttachToRecyclerView(RecyclerView recyclerView)
        {
            _recyclerView = recyclerView;
            recyclerView.ItemTouchHelper = this;
        }

        /// <summary>The device swipes the row at position (Left or Right), if the callback allows it.</summary>
        public void PerformSwipe(int position, int direction)
        {
            var holder = _recyclerView.FindViewHolderForPosition(position);
            if (holder == null)
                return;
            var swipeFlags = (_callback.GetMovementFlags(_recyclerView, holder) >> 8) & 0xff;
            if ((swipeFlags & direction) != 0)
                _callback.OnSwiped(holder, direction);
        }

        public abstract class Callback : Java.Lang.Object
        {
            public static int MakeMovementFlags(int dragFlags, int swipeFlags)
            {
                // Only the swipe byte (bits 8-15) matches the support library, which also puts
                // swipe|drag in the low byte and drag in bits 16-23; drag flags here go only to
                // the low byte.
                return (swipeFlags << 8) | dragFlags;
            }

            public abstract int GetMovementFlags(RecyclerView recyclerView, RecyclerView.ViewHolder viewHolder);

            public abstract bool OnMove(RecyclerView recyclerView, RecyclerView.ViewHolder viewHolder, RecyclerView.ViewHolder target);

            public abstract void OnSwiped(RecyclerView.ViewHolder viewHolder, int direction);
        }
    }
}

namespace Android.Support.Design.Widget
{
    public class Snackbar : Java.Lang.Object
    {
        public const int LengthIndefinite = -2;
        public const int LengthShort = -1;
        public const int LengthLong = 0;

        private Action<Android.Views.View> _action;

        private Snackbar(Android.Views.View parent, string text, int duration)
        {
            Text = text;
            Duration = duration;
            View = new TextView(parent?.Context) { Text = text };
        }

        /// <summary>Snackbars shown, oldest first (the device prints them and presses their action).</summary>
        public static List<Snackbar> Shown { get; } = new List<Snackbar>();

        public string Text { get; }
        public int Duration { get; }
        public string ActionText { get; private set; }
        public Android.Views.View View { get; }

        public static Snackbar Make(Android.Views.View view, string text, int duration)
        {
            // A null or parentless view is accepted here, while Snackbar.make throws
            // IllegalArgumentException when it finds no suitable parent.
            return new Snackbar(view, text, duration);
        }

        public Snackbar SetAction(string text, Action<Android.Views.View> clickHandler)
        {
            ActionText = text;
            _action = clickHandler;
            return this;
        }

        public void Show()
        {
            // Nothing is displayed: the snackbar is only recorded in Shown until PerformAction
            // removes it.
            lock (Shown)
                Shown.Add(this);
        }

        public void PerformAction()
        {
            _action?.Invoke(View);
            lock (Shown)
                Shown.Remove(this);
        }
    }
}
