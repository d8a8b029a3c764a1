// Stand-in for Android.Content (contexts, intents, shared preferences), Android.Content.PM (the
// package manager reading the app's manifest) and Android.Content.Res (resources read from the
// app's Resources folder; ids mapped to names through the app's Resource class).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.Json;
using System.Xml.Linq;
using Android.App;
using Android.Content.PM;
using Android.Content.Res;

namespace Android.Content
{
    public class Context : Java.Lang.Object
    {
        public const string InputMethodService = "input_method";
        public const string LocationService = "location";
        public const string WifiService = "wifi";

        private static readonly Dictionary<string, Java.Lang.Object> _services = new Dictionary<string, Java.Lang.Object>();

        public virtual Context ApplicationContext => Application.Context;

        public virtual PackageManager PackageManager => PackageManager.Instance;

        public virtual string PackageName => AppFiles.Manifest.Root.Attribute("package")?.Value;

        public virtual Resources Resources => Resources.Instance;

        public virtual AssetManager Assets => AssetManager.Instance;

        /// <summary>One service object per name for the whole device.</summary>
        public virtual Java.Lang.Object GetSystemService(string name)
        {
            lock (_services)
            {
                if (!_services.TryGetValue(name, out var service))
                {
                    service = name switch
                    {
                        InputMethodService => new Android.Views.InputMethods.InputMethodManager(),
                        LocationService => new Android.Locations.LocationManager(),
                        WifiService => new Android.Net.Wifi.WifiManager(),
                        _ => null,
                    };
                    _services[name] = service;
                }
                return service;
            }
        }

        /// <summary>Recorded in Application.StartedIntents; the device starts the activity.</summary>
        public virtual void StartActivity(Intent intent)
        {
            lock (Application.StartedIntents)
                Application.StartedIntents.Add(intent);
        }
    }

    /// <summary>
    /// Unlike Android's ContextWrapper, which forwards every call to its base context, this class
    /// forwards nothing. Its members are Context's own, which read state shared across the whole
    /// application.
    /// </summary>
    public class ContextWrapper : Context
    {
        private readonly Context _base;

        public ContextWrapper(Context baseContext)
        {
            _base = baseContext;
        }

        /// <summary>
        /// A null base gives Application.Context here, whereas Android would return null.
        /// </summary>
        public Context BaseContext => _base ?? Application.Context;
    }

    public class ComponentName : Java.Lang.Object
    {
        public ComponentName(string packageName, string className)
        {
            PackageName = packageName;
            ClassName = className;
        }

        public string PackageName { get; }
        public string ClassName { get; }
    }

    public class Intent : Java.Lang.Object
    {
        public const string ActionView = "android.intent.action.VIEW";

        public Intent()
        {
        }

        public Intent(string action)
        {
            Action = action;
        }

        /// <summary>
        /// Component stays null here, whereas Android's Intent(Context, Class) also sets the
        /// component from the context's package and the class.
        /// </summary>
        public Intent(Context packageContext, Type type)
        {
            Context = packageContext;
            ActivityType = type;
        }

        public string Action { get; }
        public Context Context { get; }
        /// <summary>The activity class to start, when the intent names one.</summary>
        public Type ActivityType { get; }
        public ComponentName Component { get; private set; }
        /// <summary>The data the intent acts on (a page's address), as text.</summary>
        public string DataString { get; internal set; }

        public Intent SetComponent(ComponentName component)
        {
            Component = component;
            return this;
        }
    }

    public class DialogClickEventArgs : EventArgs
    {
        public DialogClickEventArgs(int which)
        {
            Which = which;
        }

        public int Which { get; }
    }

    public interface ISharedPreferences
    {
        bool GetBoolean(string key, bool defValue);
        string GetString(string key, string defValue);
        ISharedPreferencesEditor Edit();
    }

    public interface ISharedPreferencesEditor
    {
        ISharedPreferencesEditor PutBoolean(string key, bool value);
        ISharedPreferencesEditor PutString(string key, string value);
        void Apply();
        bool Commit();
    }

    /// <summary>Preferences kept as one JSON object in a file of the device's data folder.</summary>
    internal class JsonSharedPreferences : ISharedPreferences
    {
        private readonly string _path;
        private readonly Dictionary<string, object> _values = new Dictionary<string, object>();

        public JsonSharedPreferences(string path)
        {
            _path = path;
            if (!File.Exists(path))
                return;
            foreach (var entry in JsonSerializer.Deserialize<Dictionary<string, JsonElement>>(File.ReadAllText(path)))
            {
                _values[entry.Key] = entry.Value.ValueKind switch
                {
                    JsonValueKind.True => true,
                    JsonValueKind.False => false,
                    JsonValueKind.String => entry.Value.GetString(),
                    _ => null,
                };
            }
        }

        public string Path => _path;

        /// <summary>
        /// A stored value of another type gives defValue here, whereas Android throws
        /// ClassCastException. GetString behaves the same way.
        /// </summary>
        public bool GetBoolean(string key, bool defValue)
        {
            lock (_values)
                return _values.TryGetValue(key, out var value) && value is bool b ? b : defValue;
        }

        public string GetString(string key, string defValue)
        {
            lock (_values)
                return _values.TryGetValue(key, out var value) && value is string s ? s : defValue;
        }

        public ISharedPreferencesEditor Edit()
        {
            return new Editor(this);
        }

        private class Editor : ISharedPreferencesEditor
        {
            private readonly JsonSharedPreferences _owner;
            private readonly Dictionary<string, object> _changes = new Dictionary<string, object>();

            public Editor(JsonSharedPreferences owner)
            {
                _owner = owner;
            }

            public ISharedPreferencesEditor PutBoolean(string key, bool value)
            {
                _changes[key] = value;
                return this;
            }

            public ISharedPreferencesEditor PutString(string key, string value)
            {
                _changes[key] = value;
                return this;
            }

            /// <summary>
            /// This writes the file at once on the calling thread, unlike Android's Apply, which
            /// updates memory and writes to disk in the background.
            /// </summary>
            public void Apply()
            {
                Commit();
            }

            /// <summary>
            /// Android's Commit reports a failed write by returning false. Here a file-system
            /// exception propagates, and otherwise the method returns true.
            /// </summary>
            public bool Commit()
            {
                lock (_owner._values)
                {
                    foreach (var change in _changes)
                        _owner._values[change.Key] = change.Value;
                    Directory.CreateDirectory(System.IO.Path.GetDirectoryName(_owner._path));
                    File.WriteAllText(_owner._path, JsonSerializer.Serialize(_owner._values));
                }
                return true;
            }
        }
    }

    /// <summary>The app's files as deployed next to its assembly (Application.AppFolder).</summary>
    internal static class AppFiles
    {
        private static XDocument _manifest;
        private static string _manifestFolder;

        public static XDocument Manifest
        {
            get
            {
                if (_manifest == null || _manifestFolder != Application.AppFolder)
                {
                    _manifest = XDocument.Load(Path.Combine(Application.AppFolder, "Properties", "AndroidManifest.xml"));
                    _manifestFolder = Application.AppFolder;
                }
                return _manifest;
            }
        }

        public static string ResourcesFolder => Path.Combine(Application.AppFolder, "Resources");
    }
}

namespace Android.Content.PM
{
    public enum LaunchMode
    {
        Multiple = 0,
        SingleTop = 1,
    }

    public enum ScreenOrientation
    {
        Portrait = 1,
    }

    public enum Permission
    {
        Denied = -1,
        Granted = 0,
    }

    [Flags]
    public enum PackageInfoFlags
    {
    }

    public class PackageInfo : Java.Lang.Object
    {
        public string PackageName { get; set; }
        public string VersionName { get; set; }
        public int VersionCode { get; set; }
    }

    /// <summary>Knows the one installed package: the app, as its manifest describes it.</summary>
    public class PackageManager : Java.Lang.Object
    {
        internal static readonly PackageManager Instance = new PackageManager();

        public PackageInfo GetPackageInfo(string packageName, PackageInfoFlags flags)
        {
            XNamespace android = "http://schemas.android.com/apk/res/android";
            var root = AppFiles.Manifest.Root;
            if (packageName != root.Attribute("package")?.Value)
                throw new NameNotFoundException(packageName);
            return new PackageInfo
            {
                PackageName = packageName,
                VersionName = root.Attribute(android + "versionName")?.Value,
                VersionCode = int.Parse(root.Attribute(android + "versionCode")?.Value ?? "0"),
            };
        }

        public class NameNotFoundException : Java.Lang.Exception
        {
            public NameNotFoundException(string name) : base(name)
            {
            }
        }
    }
}

namespace Android.Content.Res
{
    public class Configuration : Java.Lang.Object
    {
    }

    public class ColorStateList : Java.Lang.Object
    {
    }

    /// <summary>Assets are not read here (fonts are only named).</summary>
    public class AssetManager : Java.Lang.Object
    {
        internal static readonly AssetManager Instance = new AssetManager();
    }

    public class Resources : Java.Lang.Object
    {
        internal static readonly Resources Instance = new Resources();

        /// <summary>The app's generated Resource class; when unset, it is found among the loaded
        /// assemblies (a class named Resource with a nested Layout class).</summary>
        public static Type AppResourceType
        {
            get => ResourceTable.ResourceType;
            set => ResourceTable.ResourceType = value;
        }

        /// <summary>A string or colour (as written in values/*.xml, e.g. "#RRGGBB") by its id.</summary>
        public string GetString(int id)
        {
            // Android's GetString throws NotFoundException for a colour id, but here a colour id
            // gives its text as written.
            var entry = ResourceTable.Find(id);
            if (entry.Kind != "string" && entry.Kind != "color")
                throw new NotFoundException("Resource ID #0x" + id.ToString("x"));
            return ResourceTable.Value(entry.Kind, entry.Name)
                ?? throw new NotFoundException(entry.Kind + "/" + entry.Name);
        }

        public string GetResourceEntryName(int id)
        {
            return ResourceTable.Find(id).Name ?? throw new NotFoundException("Resource ID #0x" + id.ToString("x"));
        }

        /// <summary>The id of a resource by name and kind ("id", "layout", "color", ...); 0 if none.</summary>
        public int GetIdentifier(string name, string defType, string defPackage)
        {
            // defPackage is ignored, and name is not split on "package:type/entry" as Android
            // splits it. So framework ids are found only with a defType such as "android:id", the
            // kind EnsureLoaded gives to Android.Resource entries.
            return ResourceTable.IdOf(defType, name, false);
        }

        public class NotFoundException : Java.Lang.Exception
        {
            public NotFoundException(string message) : base(message)
            {
            }
        }
    }

    /// <summary>Resource ids and names (from the app's Resource class and the framework's
    /// Android.Resource), and values read from the app's Resources/values/*.xml.</summary>
    internal static class ResourceTable
    {
        private static readonly object _lock = new object();
        private static Type _resourceType;
        private static Dictionary<int, (string Kind, string Name)> _byId;
        private static Dictionary<string, int> _byName;
        private static int _nextGeneratedId = 0x7f0a8000;
        private static Dictionary<string, string> _values;
        private static string _valuesFolder;

        public static Type ResourceType
        {
            get
            {
                lock (_lock)
                    return _resourceType ?? (_resourceType = AppDomain.CurrentDomain.GetAssemblies()
                        .Where(a => a != typeof(ResourceTable).Assembly && !a.IsDynamic)
                        .SelectMany(a => { try { return a.GetTypes(); } catch (ReflectionTypeLoadException e) { return e.Types.Where(t => t != null).ToArray(); } })
                        .FirstOrDefault(t => t.Name == "Resource" && t.GetNestedType("Layout") != null));
            }
            set
            {
                lock (_lock)
                {
                    _resourceType = value;
                    _byId = null;
                }
            }
        }

        private static void EnsureLoaded()
        {
            if (_byId != null)
                return;
            _byId = new Dictionary<int, (string, string)>();
            _byName = new Dictionary<string, int>();
            void Add(Type holder, string prefix)
            {
                if (holder == null)
                    return;
                foreach (var kind in holder.GetNestedTypes())
                    foreach (var field in kind.GetFields(BindingFlags.Public | BindingFlags.Static).Where(f => f.IsLiteral && f.FieldType == typeof(int)))
                    {
                        var id = (int)field.GetRawConstantValue();
                        var key = prefix + kind.Name.ToLowerInvariant();
                        _byId.TryAdd(id, (key, field.Name));
                        _byName.TryAdd(key + "/" + field.Name, id);
                    }
            }
            Add(ResourceType, "");
            Add(typeof(Android.Resource), "android:");
        }

        public static (string Kind, string Name) Find(int id)
        {
            lock (_lock)
            {
                EnsureLoaded();
                return _byId.TryGetValue(id, out var entry) ? entry : (null, null);
            }
        }

        /// <summary>The id of kind/name; a layout's "@+id/name" unknown to the Resource class gets a
        /// new id when create is set, as the resource compiler would have given it one.</summary>
        public static int IdOf(string kind, string name, bool create)
        {
            lock (_lock)
            {
                EnsureLoaded();
                if (_byName.TryGetValue(kind + "/" + name, out var id))
                    return id;
                if (!create)
                    return 0;
                id = _nextGeneratedId++;
                _byName[kind + "/" + name] = id;
                _byId[id] = (kind, name);
                return id;
            }
        }

        /// <summary>Resolves "@kind/name", "@+id/name" and "@android:kind/name" references.</summary>
        public static int IdOfReference(string reference, bool create)
        {
            var text = reference.TrimStart('@').TrimStart('+');
            var prefix = "";
            if (text.StartsWith("android:"))
            {
                prefix = "android:";
                text = text.Substring(prefix.Length);
            }
            var slash = text.IndexOf('/');
            return slash < 0 ? 0 : IdOf(prefix + text.Substring(0, slash), text.Substring(slash + 1), create && prefix == "");
        }

        /// <summary>A value of values/*.xml ("color" or "string"), following @color/@string links.</summary>
        public static string Value(string kind, string name)
        {
            lock (_lock)
            {
                if (_values == null || _valuesFolder != AppFiles.ResourcesFolder)
                {
                    _valuesFolder = AppFiles.ResourcesFolder;
                    _values = new Dictionary<string, string>();
                    var folder = Path.Combine(_valuesFolder, "values");
                    if (Directory.Exists(folder))
                        foreach (var file in Directory.GetFiles(folder, "*.xml"))
                            foreach (var element in XDocument.Load(file).Root.Elements())
                                _values[element.Name.LocalName + "/" + (string)element.Attribute("name")] = element.Value;
                }
                _values.TryGetValue(kind + "/" + name, out var value);
                if (value != null && (value.StartsWith("@color/") || value.StartsWith("@string/")))
                    return Value(value.Substring(1, value.IndexOf('/') - 1), value.Substring(value.IndexOf('/') + 1));
                return value;
            }
        }

        /// <summary>Text of an android:text/hint attribute: a @string reference or the literal.</summary>
        public static string Text(string attribute)
        {
            if (attribute != null && attribute.StartsWith("@string/"))
                return Value("string", attribute.Substring("@string/".Length));
            return attribute;
        }
    }
}
