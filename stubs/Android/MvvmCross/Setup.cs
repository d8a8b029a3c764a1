// Stand-in for MvvmCross's Android setup: the app's setup class (found in the first activity's
// assembly) runs once per process, makes the presenter the navigation's, and fills the value
// converters the bindings look up by name.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using MvvmCross.Converters;
using MvvmCross.Core;
using MvvmCross.Navigation;
using MvvmCross.ViewModels;

namespace MvvmCross.Droid.Support.V7.AppCompat
{
    public abstract class MvxAppCompatSetup<TApplication> : MvxSetup where TApplication : MvxApplication, new()
    {
        protected override MvxApplication CreateApp()
        {
            return new TApplication();
        }

        public override void Initialize()
        {
            MvxNavigationService.Presenter = new MvvmCross.Platforms.Android.Presenters.MvxAppCompatViewPresenter(GetType().Assembly);
            var registry = new MvxValueConverterRegistry();
            MvxValueConverterRegistry.Current = registry;
            base.Initialize();
            Mvx.RegisterSingleton<IMvxValueConverterRegistry>(registry);
            FillValueConverters(registry);
        }

        protected virtual void FillValueConverters(IMvxValueConverterRegistry registry)
        {
            registry.AddOrOverwrite("Visibility", new MvxVisibilityValueConverter(false));
            registry.AddOrOverwrite("InvertedVisibility", new MvxVisibilityValueConverter(true));
        }
    }

    /// <summary>Runs the app's setup once per process (the first activity asks for it).</summary>
    public static class MvxAndroidSetupSingleton
    {
        private static readonly object _lock = new object();
        private static bool _initialized;

        public static void EnsureInitialized(Assembly appAssembly)
        {
            lock (_lock)
            {
                if (_initialized)
                    return;
                var setupType = appAssembly.GetTypes().FirstOrDefault(t => typeof(MvxSetup).IsAssignableFrom(t) && !t.IsAbstract)
                    ?? throw new InvalidOperationException("No setup class in " + appAssembly.GetName().Name);
                _initialized = true;
                ((MvxSetup)Activator.CreateInstance(setupType)).Initialize();
            }
        }

        /// <summary>Forgets the setup and the activities (a new process, for the device and tests).</summary>
        public static void Reset()
        {
            lock (_lock)
            {
                _initialized = false;
                MvxAppCompatActivity.Live.Clear();
            }
        }
    }

    /// <summary>bool (or null/non-null) to Visible/Gone; inverted when asked.</summary>
    public class MvxVisibilityValueConverter : IMvxValueConverter
    {
        private readonly bool _inverted;

        public MvxVisibilityValueConverter(bool inverted)
        {
            _inverted = inverted;
        }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var visible = value is bool b ? b : value != null;
            return visible != _inverted ? global::Android.Views.ViewStates.Visible : global::Android.Views.ViewStates.Gone;
        }
    }
}

namespace MvvmCross.Converters
{
    /// <summary>The converters by name that bindings write as Name(Path).</summary>
    public class MvxValueConverterRegistry : IMvxValueConverterRegistry
    {
        private readonly Dictionary<string, IMvxValueConverter> _converters = new Dictionary<string, IMvxValueConverter>();

        public static MvxValueConverterRegistry Current { get; set; }

        public void AddOrOverwrite(string name, IMvxValueConverter converter)
        {
            lock (_converters)
                _converters[name] = converter;
        }

        public IMvxValueConverter Find(string name)
        {
            lock (_converters)
                return _converters.TryGetValue(name, out var converter) ? converter : null;
        }
    }
}
