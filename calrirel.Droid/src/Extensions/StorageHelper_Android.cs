using Android.App;
using Android.Preferences;
using calrirel.Core.Contracts.Helper;
using Newtonsoft.Json;

namespace calrirel.Droid.Extensions
{
    /// <summary>
    /// Keeps objects as JSON in the app's shared preferences, one entry per name; a missing entry
    /// reads as the type's default.
    /// </summary>
    public class StorageHelper_Android : IStorageHelper
    {
        public void SaveObjectToStorage<T>(string ObjectName, T InputObject)
        {
            var editor = PreferenceManager.GetDefaultSharedPreferences(Application.Context).Edit();
            editor.PutString(ObjectName, JsonConvert.SerializeObject(InputObject));
            editor.Apply();
        }

        public T GetObjectFromStorage<T>(string ObjectName)
        {
            var json = PreferenceManager.GetDefaultSharedPreferences(Application.Context).GetString(ObjectName, null);
            return json == null ? default(T) : JsonConvert.DeserializeObject<T>(json);
        }
    }
}
