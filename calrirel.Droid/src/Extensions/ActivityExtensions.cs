using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Android.Content;
using Android.Widget;

namespace calrirel.Droid.Extensions
{
    public static class ActivityExtensions
    {
        /// <summary>
        /// Suggests the strings of the given collection that contain the typed text, ignoring case
        /// and surrounding spaces; with nothing typed it offers them all. The collection is read
        /// live, so options the view model adds later are offered too; a collection still loading
        /// (null) offers nothing.
        /// </summary>
        public class MyAutoCompleteAdapter : ArrayAdapter
        {
            private readonly ObservableCollection<string> _options;
            private List<string> _suggestions;
            private Filter _filter;

            public MyAutoCompleteAdapter(Context context, int layoutId, ObservableCollection<string> options)
                : base(context, layoutId)
            {
                _options = options ?? new ObservableCollection<string>();
            }

            private IList<string> Suggestions => _suggestions ?? (IList<string>)_options;

            public override int Count => Suggestions.Count;

            public override Java.Lang.Object GetItem(int position)
            {
                return Suggestions[position];
            }

            public override Filter Filter => _filter ?? (_filter = new OptionsFilter(this));

            private class OptionsFilter : Filter
            {
                private readonly MyAutoCompleteAdapter _adapter;
                private List<string> _matches;

                public OptionsFilter(MyAutoCompleteAdapter adapter)
                {
                    _adapter = adapter;
                }

                protected override FilterResults PerformFiltering(Java.Lang.ICharSequence constraint)
                {
                    var typed = constraint?.ToString().Trim() ?? "";
                    _matches = _adapter._options
                        .Where(option => option != null && option.Contains(typed, StringComparison.OrdinalIgnoreCase))
                        .ToList();
                    return new FilterResults { Count = _matches.Count };
                }

                protected override void PublishResults(Java.Lang.ICharSequence constraint, FilterResults results)
                {
                    _adapter._suggestions = _matches;
                    _adapter.NotifyDataSetChanged();
                }
            }
        }
    }
}
