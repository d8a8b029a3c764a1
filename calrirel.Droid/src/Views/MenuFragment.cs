/*
 * Drawer-menu fragment that inflates a bound menu layout and shows a round avatar picked by the
 * selected buyer's gender. It closes the drawer when the view model raises CloseMenu. The handler
 * is attached in OnStart and removed in OnStop, so it is attached only while the fragment is
 * started and is not added twice across restarts.
 */
using Android.OS;
using Android.Runtime;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Views.InputMethods;
using calrirel.Core;
using calrirel.Core.ViewModel;
using calrirel.Droid.Activities;
using calrirel.Droid.Extensions;
using FFImageLoading;
using FFImageLoading.Cross;
using FFImageLoading.Transformations;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Droid.Support.V4;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using System;

namespace calrirel.Droid.Views
{
    /// <summary>
    /// Placed in the separate content_frame_Menu container under the MainViewModel host.
    /// </summary>
    [MvxFragmentPresentation(typeof(MainViewModel),Resource.Id.content_frame_Menu,true)]
    [Register("calrirel.droid.views.MenuFragment")]
    public class MenuFragment : MvxFragment<MenuViewModel>
    {
        /// <summary>
        /// Android re-creates fragments through a public parameterless constructor, so this one
        /// must stay.
        /// </summary>
        public MenuFragment()
        {
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);
            return this.BindingInflate(Resource.Layout.CommonView_fragment_menu, null);
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            ShowBuyerAvatar(view);
        }

        internal void ShowBuyerAvatar(View view)
        {
            // If no buyer is selected, nothing is loaded and the image view keeps what the layout
            // gives it.
            var buyerImageVeiw = view.FindViewById<MvxCachedImageView>(Resource.Id.mainusermenuimageview_Menu);
            if(StaticHelper.SelectedBuyer!=null)
            {
                // Only an exact match with the fixed string loads "female". Any other value,
                // including null, loads "male".
                if(StaticHelper.SelectedBuyer.Gender== "زن")
                {
                    // CircleTransformation crops to a circle with a 5-unit white border.
                    ImageService.Instance.LoadCompiledResource("female")
                                .Transform(new CircleTransformation(5, "#ffffff")).Into(buyerImageVeiw);
                }
                else
                {
                    ImageService.Instance.LoadCompiledResource("male")
                                .Transform(new CircleTransformation(5, "#ffffff")).Into(buyerImageVeiw);
                }
            }
        }

        public override void OnStart()
        {
            base.OnStart();
            // Paired with the removal in OnStop.
            ViewModel.CloseMenu += OnCloseMenu;
            InputMethodManager inputMethodManager = (InputMethodManager)Activity.GetSystemService(Android.Content.Context.InputMethodService);
            inputMethodManager.HideSoftInputFromWindow(View.WindowToken, HideSoftInputFlags.None);
        }

        public override void OnStop()
        {
            base.OnStop();
            ViewModel.CloseMenu -= OnCloseMenu;
        }

        /// <summary>
        /// The null-conditional cast does nothing when the host is not a MainActivity or is already
        /// gone.
        /// </summary>
        private void OnCloseMenu(object sender, EventArgs e)
        {
            (Activity as MainActivity)?.CloseDrawerMenu();
        }
    }
}
