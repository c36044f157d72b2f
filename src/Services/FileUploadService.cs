/*
 * Copies uploaded form files to disk under the configured storage path, grouped by folder name and
 * id, and returns each saved file's full path in input order.
 */
using Microsoft.Extensions.Options;
using Web.Infrastructure.Settings;
using Web.Interfaces;

namespace Web.Services;

public class FileUploadService : IFileUploadService
{
    private readonly AppSettings _settings;

    public FileUploadService(IOptions<AppSettings> settings)
    {
        _settings = settings.Value;
    }

    // Writes each file under FileStoragePath/folder/id and returns the paths.
    public async Task<List<string>> SaveFilesAsync(List<IFormFile> files, string folder, int id)
    {
        // Trimming slashes keeps a leading '/' from making Path.Combine drop the storage root:
        // folder "/agreements" with id 5 gives FileStoragePath/agreements/5.
        var directory = Path.Combine(_settings.FileStoragePath, folder.Trim('/'), id.ToString());
        Directory.CreateDirectory(directory);
        var paths = new List<string>();
        foreach (var file in files)
        {
            // Only the last part of the client's name is kept, so "docs/lease.pdf" is saved as
            // lease.pdf; a repeated name overwrites the earlier file.
            var path = Path.Combine(directory, Path.GetFileName(file.FileName));
            await using var stream = File.Create(path);
            await file.CopyToAsync(stream);
            paths.Add(path);
        }
        return paths;
    }
}
