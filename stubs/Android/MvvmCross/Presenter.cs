// Stand-in for MvvmCross's Android view presenter: a navigated view model is shown by its
// MvxFragment<TViewModel> in the frame its [MvxFragmentPresentation] names, inside the activity
// hosting that attribute's view model, on the UI thread; Close removes that view model's fragment
// (or finishes the activity whose view model it is).
using System;
using System.Linq;
using System.Reflection;
using Android.App;
using MvvmCross.Droid.Support.V4;
using MvvmCross.Droid.Support.V7.AppCompat;
using MvvmCross.Navigation;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using MvvmCross.ViewModels;

namespace MvvmCross.Platforms.Android.Presenters
{
    public class MvxAppCompatViewPresenter : IMvxViewPresenter
    {
        private readonly Assembly _viewAssembly;

        public MvxAppCompatViewPresenter(Assembly viewAssembly)
        {
            _viewAssembly = viewAssembly;
        }

        public void Show(IMvxViewModel viewModel)
        {
            var fragmentType = _viewAssembly.GetTypes().FirstOrDefault(t => !t.IsAbstract && typeof(MvxFragment).IsAssignableFrom(t)
                && ViewModelTypeOf(t) == viewModel.GetType());
            var attribute = fragmentType?.GetCustomAttribute<MvxFragmentPresentationAttribute>();
            if (attribute == null)
                return;
            Application.Post(() =>
            {
                var host = Host(attribute.ActivityHostViewModelType);
                if (host == null)
                    return;
                var fragment = (MvxFragment)Activator.CreateInstance(fragmentType);
                fragment.ViewModel = viewModel;
                // The fragment is created: the view model is started again (the callers expect
                // two starts per show); its view follows on the next turn, as a commit does.
                viewModel.Start();
                Application.Post(() => host.SupportFragmentManager.Replace(attribute.FragmentContentId, fragment, attribute.AddToBackStack));
            });
        }

        public bool Close(IMvxViewModel viewModel)
        {
            MvxAppCompatActivity[] activities;
            lock (MvxAppCompatActivity.Live)
                activities = MvxAppCompatActivity.Live.ToArray();
            var manager = activities.Select(a => a.SupportFragmentManager)
                .FirstOrDefault(m => m.Fragments.OfType<MvxFragment>().Any(f => f.ViewModel == viewModel));
            if (manager == null)
            {
                // An activity's own view model: closing it finishes the activity.
                var activity = activities.LastOrDefault(a => a.ViewModel == viewModel);
                if (activity != null)
                    Application.Post(activity.Finish);
                return activity != null;
            }
            Application.Post(() =>
            {
                var fragment = manager.Fragments.OfType<MvxFragment>().FirstOrDefault(f => f.ViewModel == viewModel);
                if (fragment != null)
                    manager.Remove(fragment);
            });
            return true;
        }

        private static Type ViewModelTypeOf(Type fragmentType)
        {
            for (var type = fragmentType; type != null; type = type.BaseType)
                if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(MvxFragment<>))
                    return type.GetGenericArguments()[0];
            return null;
        }

        /// <summary>The newest activity showing the host view model (one still running first).</summary>
        private static MvxAppCompatActivity Host(Type hostViewModelType)
        {
            lock (MvxAppCompatActivity.Live)
            {
                var hosts = MvxAppCompatActivity.Live.Where(a => a.ViewModel != null && a.ViewModel.GetType() == hostViewModelType).ToList();
                return hosts.LastOrDefault(a => !a.IsFinishing) ?? hosts.LastOrDefault();
            }
        }
    }
}
