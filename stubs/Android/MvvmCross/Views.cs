// Stand-in for MvvmCross's Android views: activities (the first runs the app's setup; each builds
// and starts its view model through IoC, and binds its content view) and fragments that hold their
// view model (and give it to their binding context), the presentation attribute naming a
// fragment's host and frame, the drawer toggle with its events, and the Mvx widgets.
using System;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platforms.Android.Views;
using MvvmCross.ViewModels;

namespace MvvmCross.Platforms.Android.Views
{
    /// <summary>An Android view (activity or fragment) of a view model.</summary>
    public interface IMvxAndroidView : IMvxBindingContextOwner
    {
        IMvxViewModel ViewModel { get; set; }
    }
}

namespace MvvmCross.Platforms.Android.Presenters.Attributes
{
    /// <summary>Shows the fragment in frame fragmentContentId of the activity of the host view
    /// model.</summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class MvxFragmentPresentationAttribute : Attribute
    {
        public MvxFragmentPresentationAttribute(Type activityHostViewModelType, int fragmentContentId, bool addToBackStack)
        {
            ActivityHostViewModelType = activityHostViewModelType;
            FragmentContentId = fragmentContentId;
            AddToBackStack = addToBackStack;
        }

        public Type ActivityHostViewModelType { get; }
        public int FragmentContentId { get; }
        public bool AddToBackStack { get; }
    }
}

namespace MvvmCross.Droid.Support.V4
{
    public class MvxFragment : global::Android.Support.V4.App.Fragment, IMvxAndroidView
    {
        private IMvxViewModel _viewModel;

        public IMvxBindingContext BindingContext { get; set; } = new MvxBindingContext();

        public IMvxViewModel ViewModel
        {
            get => _viewModel;
            set
            {
                _viewModel = value;
                BindingContext.DataContext = value;
            }
        }

        /// <summary>The view model type this fragment shows (its MvxFragment&lt;T&gt; argument).</summary>
        public Type FindAssociatedViewModelType(Type fragmentActivityParentType)
        {
            for (var type = GetType(); type != null; type = type.BaseType)
                if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(MvxFragment<>))
                    return type.GetGenericArguments()[0];
            return ViewModel?.GetType();
        }
    }

    public class MvxFragment<TViewModel> : MvxFragment where TViewModel : class, IMvxViewModel
    {
        public new TViewModel ViewModel
        {
            get => (TViewModel)base.ViewModel;
            set => base.ViewModel = value;
        }
    }

    public class MvxSwipeRefreshLayout : global::Android.Support.V4.Widget.SwipeRefreshLayout
    {
        public MvxSwipeRefreshLayout(global::Android.Content.Context context) : base(context)
        {
        }
    }
}

namespace MvvmCross.Droid.Support.V7.AppCompat
{
    public class MvxAppCompatActivity : global::Android.Support.V7.App.AppCompatActivity, IMvxAndroidView
    {
        private IMvxViewModel _viewModel;

        /// <summary>Activities created so far, oldest first (the presenter looks for hosts here).</summary>
        internal static readonly System.Collections.Generic.List<MvxAppCompatActivity> Live = new System.Collections.Generic.List<MvxAppCompatActivity>();

        /// <summary>Runs the app's setup on the first activity, then builds this activity's view
        /// model through IoC and starts it.</summary>
        protected override void OnCreate(global::Android.OS.Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            MvxAndroidSetupSingleton.EnsureInitialized(GetType().Assembly);
            lock (Live)
            {
                Live.RemoveAll(a => a.IsFinishing);
                Live.Add(this);
            }
            if (ViewModel != null)
                return;
            Type viewModelType = null;
            for (var type = GetType(); type != null && viewModelType == null; type = type.BaseType)
                if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(MvxAppCompatActivity<>))
                    viewModelType = type.GetGenericArguments()[0];
            if (viewModelType == null)
                return;
            ViewModel = (IMvxViewModel)MvvmCross.Mvx.IocConstruct(viewModelType);
            ViewModel.Start();
        }

        /// <summary>Inflates the layout and binds it to the view model.</summary>
        public new void SetContentView(int layoutResID)
        {
            Window.SetContentView(MvvmCross.Platforms.Android.Binding.BindingContext.MvxBindingContextOwnerExtensions.BindingInflate(this, layoutResID, null));
        }

        public IMvxBindingContext BindingContext { get; set; } = new MvxBindingContext();

        public IMvxViewModel ViewModel
        {
            get => _viewModel;
            set
            {
                _viewModel = value;
                BindingContext.DataContext = value;
            }
        }
    }

    public class MvxAppCompatActivity<TViewModel> : MvxAppCompatActivity where TViewModel : class, IMvxViewModel
    {
        public new TViewModel ViewModel
        {
            get => (TViewModel)base.ViewModel;
            set => base.ViewModel = value;
        }
    }

    public class ActionBarDrawerEventArgs : EventArgs
    {
        public ActionBarDrawerEventArgs(global::Android.Views.View drawerView)
        {
            DrawerView = drawerView;
        }

        public global::Android.Views.View DrawerView { get; }
    }

    /// <summary>The drawer toggle raising DrawerOpened/DrawerClosed.</summary>
    public class MvxActionBarDrawerToggle : global::Android.Support.V7.App.ActionBarDrawerToggle
    {
        public MvxActionBarDrawerToggle(global::Android.App.Activity activity, global::Android.Support.V4.Widget.DrawerLayout drawerLayout, int openDrawerContentDescRes, int closeDrawerContentDescRes)
            : base(activity, drawerLayout, openDrawerContentDescRes, closeDrawerContentDescRes)
        {
        }

        public event EventHandler<ActionBarDrawerEventArgs> DrawerOpened;
        public event EventHandler<ActionBarDrawerEventArgs> DrawerClosed;

        public override void OnDrawerOpened(global::Android.Views.View drawerView)
        {
            base.OnDrawerOpened(drawerView);
            DrawerOpened?.Invoke(this, new ActionBarDrawerEventArgs(drawerView));
        }

        public override void OnDrawerClosed(global::Android.Views.View drawerView)
        {
            base.OnDrawerClosed(drawerView);
            DrawerClosed?.Invoke(this, new ActionBarDrawerEventArgs(drawerView));
        }
    }
}

namespace MvvmCross.Droid.Support.V7.AppCompat.Widget
{
    public class MvxAppCompatSpinner : global::Android.Support.V7.Widget.AppCompatSpinner
    {
        public MvxAppCompatSpinner(global::Android.Content.Context context) : base(context)
        {
        }
    }
}

namespace MvvmCross.Droid.Support.V7.RecyclerView
{
    public class MvxRecyclerView : global::Android.Support.V7.Widget.RecyclerView
    {
        public MvxRecyclerView(global::Android.Content.Context context) : base(context)
        {
        }

        /// <summary>The layout each item is shown with (the list is redrawn when it changes).</summary>
        public int ItemTemplateId
        {
            get => MvvmCross.Platforms.Android.Binding.MvxItems.For(this).TemplateId;
            set => MvvmCross.Platforms.Android.Binding.MvxItems.For(this).TemplateId = value;
        }
    }
}
