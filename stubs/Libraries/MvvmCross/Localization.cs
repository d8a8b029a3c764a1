// Stand-in for MvvmCross localization and value converters: text lookup through the registered
// text provider, and the typed converter base.
using System;
using System.Globalization;

namespace MvvmCross.Localization
{
    public interface IMvxTextProvider
    {
        string GetText(string namespaceKey, string typeKey, string name);
        string GetText(string namespaceKey, string typeKey, string name, params object[] formatArgs);
        bool TryGetText(out string textValue, string namespaceKey, string typeKey, string name);
        bool TryGetText(out string textValue, string namespaceKey, string typeKey, string name, params object[] formatArgs);
    }

    public interface IMvxLanguageBinder
    {
        string GetText(string entryKey);
    }

    public class MvxLanguageBinder : IMvxLanguageBinder
    {
        private readonly string _namespaceName;
        private readonly string _typeName;

        public MvxLanguageBinder(string namespaceName, string typeName)
        {
            _namespaceName = namespaceName;
            _typeName = typeName;
        }

        public string GetText(string entryKey)
        {
            var provider = Mvx.CanResolve<IMvxTextProvider>() ? Mvx.Resolve<IMvxTextProvider>() : null;
            string text = null;
            return provider != null && provider.TryGetText(out text, _namespaceName, _typeName, entryKey) ? text : entryKey;
        }
    }
}

namespace MvvmCross.Converters
{
    /// <summary>
    /// MvvmCross's IMvxValueConverter also declares ConvertBack, but this one declares only
    /// Convert.
    /// </summary>
    public interface IMvxValueConverter
    {
        object Convert(object value, Type targetType, object parameter, CultureInfo culture);
    }

    /// <summary>Value converters by name, as bindings write them (class name less "Converter").</summary>
    public interface IMvxValueConverterRegistry
    {
        void AddOrOverwrite(string name, IMvxValueConverter converter);
    }

    public abstract class MvxValueConverter<TFrom, TTo> : IMvxValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return Convert((TFrom)value, targetType, parameter, culture);
        }

        protected virtual TTo Convert(TFrom value, Type targetType, object parameter, CultureInfo culture)
        {
            return default(TTo);
        }
    }
}
