/*
 * Contract for storing uploaded files under a folder and numeric id, returning their paths.
 */
namespace Web.Interfaces;

public interface IFileUploadService
{
    Task<List<string>> SaveFilesAsync(List<IFormFile> files, string folder, int id);
}
