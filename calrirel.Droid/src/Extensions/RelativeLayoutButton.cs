/*
 * Turns an existing RelativeLayout from the current activity into a clickable button. The
 * constructor moves that layout's children into a new layout, which takes over the old layout's
 * parameters and a default button's background, and gives text children the button's text colors.
 * The new layout then takes the old one's slot in the parent and its id. The Text and image
 * members find children by fixed resource ids, so the wrapped layout must contain those children
 * for these calls to do anything.
 */
using Android.Content;
using Android.Views;
using Android.Widget;

namespace calrirel.Droid.Extensions
{
    public class RelativeLayoutButton : RelativeLayout
    {
        public RelativeLayoutButton(Context context, int id)
            : base(context)
        {
            // If the context is not an activity, or the id does not name a RelativeLayout,
            // construction stops here. The new view is then left empty and attached to nothing.
            if (!(context is Android.App.Activity))
                return;

            var view = (context as Android.App.Activity).FindViewById(id);
            if (!(view is RelativeLayout))
                return;

            var base_rl = (RelativeLayout)view;

            this.LayoutParameters = base_rl.LayoutParameters;
            Button button = new Button(context);
            this.SetBackgroundDrawable(button.Background);

            // Index 0 is always taken because each removal shifts the rest down. A view can have
            // only one parent, so each child must leave base_rl before AddView.
            while (base_rl.ChildCount > 0)
            {
                View child = base_rl.GetChildAt(0);
                base_rl.RemoveViewAt(0);
                this.AddView(child);
                if (child is TextView)
                {
                    (child as TextView).SetTextColor(button.TextColors);
                }
                // The children stop taking clicks and focus, so touches reach this layout, which
                // becomes the single clickable and focusable target.
                child.Clickable = false;
                child.Focusable = false;
                child.FocusableInTouchMode = false;
            }

            base_rl.RemoveAllViews();
            this.Clickable = true;
            this.Focusable = true;
            this.FocusableInTouchMode = false;

            // The swap keeps this view at the same sibling index. Setting the id last means later
            // lookups by that id return this view.
            ViewGroup parent = (ViewGroup)base_rl.Parent;
            int index = parent.IndexOfChild(base_rl);
            parent.RemoveView(base_rl);
            parent.AddView(this, index);
            this.Id = id;
        }

        public string Text
        {
            get
            {
                var view = FindViewById(Resource.Id.RelativeLayoutButton_text);
                // Like the setter, this accepts any text view, subclasses included.
                if (view != null && view is TextView)
                    return (view as TextView).Text;
                // Returns null when no child carries the text id or that child is not a text view.
                return null;
            }
            set
            {
                var view = FindViewById(Resource.Id.RelativeLayoutButton_text);
                if (view != null && view is TextView)
                    (view as TextView).Text = value;
            }
        }


        /// <summary>
        /// Does nothing when no ImageView carries the image id; SetImageResource below behaves the
        /// same way.
        /// </summary>
        public void SetImageDrawable(Android.Graphics.Drawables.Drawable drawable)
        {
            var view = FindViewById(Resource.Id.RelativeLayoutButton_image);
            if (view != null && view is Android.Widget.ImageView)
                (view as ImageView).SetImageDrawable(drawable);
        }

        public void SetImageResource(int image_resource_id)
        {
            var view = FindViewById(Resource.Id.RelativeLayoutButton_image);
            if (view != null && view is Android.Widget.ImageView)
                (view as ImageView).SetImageResource(image_resource_id);
        }
    }
}
