/*
 * Checks the autocomplete adapter's filtering: typed text offers the options that contain it,
 * without regard to case, and an empty text offers every option.
 */
using System.Collections.ObjectModel;
using System.Linq;
using Android.Widget;
using calrirel.Droid;
using calrirel.Droid.Extensions;
using Xunit;

namespace calrirel.Tests
{
    public class DroidTests
    {
        [Fact]
        public void MyAutoCompleteAdapter_OffersTheOptionsContainingTheTypedText()
        {
            var options = new ObservableCollection<string> { "شیر پاستوریزه", "ماست", "شیر کاکائو" };
            var field = new AutoCompleteTextView(null)
            {
                Adapter = new ActivityExtensions.MyAutoCompleteAdapter(null, Resource.Layout.autocomplete_listitem, options)
            };
            string[] Offered() => Enumerable.Range(0, field.Adapter.Count).Select(i => field.Adapter.GetItem(i).ToString()).ToArray();

            field.Text = "شیر ";
            Assert.Equal(new[] { "شیر پاستوریزه", "شیر کاکائو" }, Offered());

            // Although it is added after the adapter was built, the option is still offered, so
            // the adapter reads the live collection.
            options.Add("Coca Cola");
            field.Text = "cola";
            Assert.Equal(new[] { "Coca Cola" }, Offered());

            field.Text = "";
            Assert.Equal(options.ToArray(), Offered());
        }
    }
}
