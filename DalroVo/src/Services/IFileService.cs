/*
 * Resolves a storage folder path for a folder name; DownloadFile saves its downloads there.
 */
namespace DalroVo.Services
{
    public interface IFileService
    {
        string GetStorageFolderPath(string FolderName);
    }
}
