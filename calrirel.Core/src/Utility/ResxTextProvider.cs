/*
 * Looks up localized text in a resource manager for MvvmCross. It builds a dotted key from the
 * namespace, type and name parts and reads that key in CurrentLanguage, which starts as fa-IR. The
 * formatting and Try variants all go through the basic GetText lookup.
 */
using MvvmCross.Localization;
using System;
using System.Globalization;
using System.Resources;


namespace calrirel.Core.Utility
{
    public class ResxTextProvider : IMvxTextProvider
    {
        private readonly ResourceManager _resourceManager;

        public ResxTextProvider(ResourceManager resourceManager)
        {
            _resourceManager = resourceManager;
            CurrentLanguage = new CultureInfo("fa-IR");
        }

        public CultureInfo CurrentLanguage { get; set; }

        public string GetText(string namespaceKey, string typeKey, string name)
        {
            // Empty parts are skipped. For example, namespace "A", an empty type and name "Title"
            // give the key "A.Title", while namespace "A", type "B" and name "Title" give
            // "A.B.Title".
            var key = name;
            if (!string.IsNullOrEmpty(typeKey))
                key = $"{typeKey}.{key}";

            if (!string.IsNullOrEmpty(namespaceKey))
                key = $"{namespaceKey}.{key}";

            return _resourceManager.GetString(key, CurrentLanguage);
        }

        public string GetText(string namespaceKey, string typeKey, string name, params object[] formatArgs)
        {
            var text = GetText(namespaceKey, typeKey, name);
            // Null or empty text is returned as it is, so a missing key never reaches
            // String.Format.
            if (string.IsNullOrEmpty(text))
                return text;
            return String.Format(text, formatArgs);
        }

        public bool TryGetText(out string textValue, string namespaceKey, string typeKey, string name)
        {
            textValue = GetText(namespaceKey, typeKey, name);
            return textValue != null;
        }

        public bool TryGetText(out string textValue, string namespaceKey, string typeKey, string name,
            params object[] formatArgs)
        {
            textValue = GetText(namespaceKey, typeKey, name, formatArgs);
            return textValue != null;
        }
    }
}
