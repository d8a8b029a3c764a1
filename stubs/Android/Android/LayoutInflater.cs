// Stand-in for Android.Views.LayoutInflater: reads the app's Resources/layout/<name>.axml (the
// name found from the id through the app's Resource class) and builds the views by element name,
// keeping every attribute on the view (View.Attributes) for the binding layer.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Android.Content;
using Android.Content.Res;
using Android.Widget;

namespace Android.Views
{
    public class LayoutInflater : Java.Lang.Object
    {
        private static readonly XNamespace AndroidNs = "http://schemas.android.com/apk/res/android";

        private LayoutInflater(Context context)
        {
            Context = context;
        }

        public Context Context { get; }

        /// <summary>View class by element name (the part after the last dot of a qualified name);
        /// unknown elements become a ViewGroup when they have children, else a View.</summary>
        public static IDictionary<string, Type> ViewTypes { get; } = new Dictionary<string, Type>
        {
            ["View"] = typeof(View),
            ["LinearLayout"] = typeof(LinearLayout),
            ["RelativeLayout"] = typeof(RelativeLayout),
            ["FrameLayout"] = typeof(FrameLayout),
            ["ScrollView"] = typeof(FrameLayout),
            ["TextView"] = typeof(TextView),
            ["EditText"] = typeof(EditText),
            ["Button"] = typeof(Button),
            ["ImageView"] = typeof(ImageView),
            ["ImageButton"] = typeof(ImageView),
            ["CheckBox"] = typeof(CheckBox),
            ["Spinner"] = typeof(Spinner),
            ["AutoCompleteTextView"] = typeof(AutoCompleteTextView),
            ["CardView"] = typeof(Android.Support.V7.Widget.CardView),
            ["Toolbar"] = typeof(Android.Support.V7.Widget.Toolbar),
            ["RecyclerView"] = typeof(Android.Support.V7.Widget.RecyclerView),
            ["AppCompatSpinner"] = typeof(Android.Support.V7.Widget.AppCompatSpinner),
            ["DrawerLayout"] = typeof(Android.Support.V4.Widget.DrawerLayout),
            ["SwipeRefreshLayout"] = typeof(Android.Support.V4.Widget.SwipeRefreshLayout),
            ["MvxRecyclerView"] = typeof(MvvmCross.Droid.Support.V7.RecyclerView.MvxRecyclerView),
            ["MvxSwipeRefreshLayout"] = typeof(MvvmCross.Droid.Support.V4.MvxSwipeRefreshLayout),
            ["MvxAppCompatSpinner"] = typeof(MvvmCross.Droid.Support.V7.AppCompat.Widget.MvxAppCompatSpinner),
            ["MvxCachedImageView"] = typeof(FFImageLoading.Cross.MvxCachedImageView),
            ["TagView"] = typeof(com.cunoraz.tagview.TagView),
            ["AVLoadingIndicatorView"] = typeof(Com.Wang.Avi.AVLoadingIndicatorView),
        };

        public static LayoutInflater From(Context context)
        {
            return new LayoutInflater(context);
        }

        public View Inflate(int resource, ViewGroup root)
        {
            return Inflate(resource, root, root != null);
        }

        /// <summary>
        /// root only receives the view when attachToRoot is set. Android also uses root to make the
        /// view's layout parameters, which this stub does not do.
        /// </summary>
        public View Inflate(int resource, ViewGroup root, bool attachToRoot)
        {
            var view = Build(Load(resource).Root);
            if (root != null && attachToRoot)
            {
                root.AddView(view);
                return root;
            }
            return view;
        }

        private static XDocument Load(int resource)
        {
            var entry = ResourceTable.Find(resource);
            if (entry.Kind != "layout")
                throw new Resources.NotFoundException("Resource ID #0x" + resource.ToString("x"));
            var folder = Path.Combine(AppFiles.ResourcesFolder, "layout");
            var file = Directory.Exists(folder)
                ? Directory.GetFiles(folder).FirstOrDefault(f => string.Equals(Path.GetFileNameWithoutExtension(f), entry.Name, StringComparison.OrdinalIgnoreCase))
                : null;
            if (file == null)
                throw new Resources.NotFoundException("layout/" + entry.Name);
            return XDocument.Load(file);
        }

        private View Build(XElement element)
        {
            View view;
            var name = element.Name.LocalName;
            if (name == "include")
            {
                var layout = (string)element.Attribute("layout");
                view = Build(Load(ResourceTable.IdOfReference(layout, false)).Root);
            }
            else
            {
                var shortName = name.Substring(name.LastIndexOf('.') + 1);
                // Android throws InflateException for an unknown class name and adds a merge
                // element's children straight to the root. Here both cases become a ViewGroup or a
                // View instead.
                if (!ViewTypes.TryGetValue(shortName, out var type))
                    type = element.HasElements ? typeof(ViewGroup) : typeof(View);
                view = (View)Activator.CreateInstance(type, Context);
            }

            foreach (var attribute in element.Attributes().Where(a => !a.IsNamespaceDeclaration))
            {
                var prefix = attribute.Name.Namespace == XNamespace.None ? null : element.GetPrefixOfNamespace(attribute.Name.Namespace);
                view.Attributes[prefix == null ? attribute.Name.LocalName : prefix + ":" + attribute.Name.LocalName] = attribute.Value;
            }

            var id = (string)element.Attribute(AndroidNs + "id");
            if (id != null)
                view.Id = ResourceTable.IdOfReference(id, true);
            switch ((string)element.Attribute(AndroidNs + "visibility"))
            {
                case "gone": view.Visibility = ViewStates.Gone; break;
                case "invisible": view.Visibility = ViewStates.Invisible; break;
            }
            if (view is TextView textView)
            {
                var text = (string)element.Attribute(AndroidNs + "text");
                if (text != null)
                    textView.Text = ResourceTable.Text(text);
                textView.Hint = ResourceTable.Text((string)element.Attribute(AndroidNs + "hint"));
            }

            if (view is ViewGroup group && name != "include")
                foreach (var child in element.Elements())
                    group.AddView(Build(child));
            return view;
        }
    }
}
