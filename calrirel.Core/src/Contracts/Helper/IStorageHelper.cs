/*
 * Saves an object of any type under a string name and loads it back by that name.
 */
namespace calrirel.Core.Contracts.Helper
{
    public interface IStorageHelper
    {
        void SaveObjectToStorage<T>(string ObjectName, T InputObject);
        T GetObjectFromStorage<T>(string ObjectName);
    }
}
