// Plain stand-in for FFImageLoading: images are art, nothing is fetched; a work item only records
// what it was asked to load.
namespace FFImageLoading
{
    public class TaskParameter
    {
        public TaskParameter(string source)
        {
            Source = source;
        }

        public string Source { get; }

        public void Preload()
        {
        }
    }

    public class ImageService
    {
        public static ImageService Instance { get; } = new ImageService();

        public TaskParameter LoadUrl(string url)
        {
            return new TaskParameter(url);
        }

        public TaskParameter LoadCompiledResource(string resourceName)
        {
            return new TaskParameter(resourceName);
        }
    }
}
