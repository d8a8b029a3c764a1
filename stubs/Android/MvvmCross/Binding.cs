// Stand-in for MvvmCross's Android binding layer: binding contexts carry the view model
// (DataContext) and BindingInflate inflates a layout for its owner. (The bindings themselves, the
// layout's local:MvxBind attributes, come with the working layer.)
using MvvmCross.Binding.BindingContext;

namespace MvvmCross.Binding.BindingContext
{
    public interface IMvxBindingContext
    {
        object DataContext { get; set; }
    }

    public class MvxBindingContext : IMvxBindingContext
    {
        public object DataContext { get; set; }
    }

    public interface IMvxBindingContextOwner
    {
        IMvxBindingContext BindingContext { get; set; }
    }
}

namespace MvvmCross.Platforms.Android.Binding.BindingContext
{
    public static class MvxBindingContextOwnerExtensions
    {
        /// <summary>Inflates the layout with the owner's activity (a fragment's host, or the
        /// activity itself).</summary>
        public static global::Android.Views.View BindingInflate(this IMvxBindingContextOwner owner, int resourceId, global::Android.Views.ViewGroup viewGroup)
        {
            var context = (owner as global::Android.Support.V4.App.Fragment)?.Activity
                ?? owner as global::Android.Content.Context
                ?? global::Android.App.Application.Context;
            return global::Android.Views.LayoutInflater.From(context).Inflate(resourceId, viewGroup);
        }
    }
}

namespace MvvmCross.Presenters.Hints
{
    /// <summary>A hint to the presenter to change what is shown.</summary>
    public abstract class MvxPresentationHint
    {
    }
}
