// Plain stand-in for FFImageLoading's Android side: image views that record which image they were
// given, the circle transformation (a look only) and Transform/Into on a load (nothing is
// decoded or drawn).
using Android.Content;
using Android.Widget;
using FFImageLoading.Transformations;
using FFImageLoading.Views;

namespace FFImageLoading
{
    public static class TaskParameterExtensions
    {
        public static TaskParameter Transform(this TaskParameter parameters, ITransformation transformation)
        {
            return parameters;
        }

        public static void Into(this TaskParameter parameters, ImageViewAsync imageView)
        {
            imageView.ImageSource = parameters.Source;
        }
    }
}

namespace FFImageLoading.Views
{
    public class ImageViewAsync : ImageView
    {
        public ImageViewAsync(Context context) : base(context)
        {
        }

        /// <summary>The url or resource name of the image loaded into the view.</summary>
        public string ImageSource { get; set; }
    }
}

namespace FFImageLoading.Cross
{
    public class MvxCachedImageView : ImageViewAsync
    {
        public MvxCachedImageView(Context context) : base(context)
        {
        }
    }
}

namespace FFImageLoading.Transformations
{
    public interface ITransformation
    {
    }

    public class CircleTransformation : ITransformation
    {
        public CircleTransformation(double borderSize, string borderHexColor)
        {
            BorderSize = borderSize;
            BorderHexColor = borderHexColor;
        }

        public double BorderSize { get; }
        public string BorderHexColor { get; }
    }
}
