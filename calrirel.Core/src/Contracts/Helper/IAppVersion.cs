/*
 * Reports the app's version as text and its build as an integer.
 */
namespace calrirel.Core.Contracts.Helper
{
    public interface IAppVersion
    {
        string GetVersion();
        int GetBuild();
    }
}
