/*
 * Declares how to read the app's version and build numbers as strings.
 */
namespace DalroVo.Services
{
    public interface IAppVersion
    {
        string GetVersionNumber();
        string GetBuildNumber();
    }
}
