using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using MvvmValidation;

namespace calrirel.Core.Extensions
{
    /// <summary>
    /// A dictionary that tells bindings when it changes; a missing key reads as the default value,
    /// so a field without an error shows nothing.
    /// </summary>
    public class ObservableDictionary<TKey, TValue> : Dictionary<TKey, TValue>, INotifyCollectionChanged, INotifyPropertyChanged
    {
        public event NotifyCollectionChangedEventHandler CollectionChanged;
        public event PropertyChangedEventHandler PropertyChanged;

        public new TValue this[TKey key]
        {
            get { return TryGetValue(key, out var value) ? value : default(TValue); }
            set
            {
                base[key] = value;
                CollectionChanged?.Invoke(this, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("Item[]"));
            }
        }
    }

    public static class ValidationResultExtension
    {
        /// <summary>
        /// One entry per rule target, its failed rules' messages joined by new lines.
        /// </summary>
        public static ObservableDictionary<string, string> AsObservableDictionary(this ValidationResult result)
        {
            var dictionary = new ObservableDictionary<string, string>();
            foreach (var group in result.ErrorList.GroupBy(e => e.Target?.ToString()))
                dictionary[group.Key] = string.Join("\n", group.Select(e => e.ErrorText));
            return dictionary;
        }
    }
}
