using GalvoZo.Data;
using GalvoZo.Models;
using Microsoft.Maui.Storage;
using Xunit;

namespace GalvoZo.Tests;

public class DataTests
{
    // Plain net10.0 has no device folders: point MAUI's FileSystem at a temporary one.
    class TempFileSystem : IFileSystem
    {
        public string CacheDirectory { get; } = Directory.CreateTempSubdirectory("galvozo").FullName;
        public string AppDataDirectory => CacheDirectory;
        public Task<Stream> OpenAppPackageFileAsync(string filename) => throw new FileNotFoundException(filename);
        public Task<bool> AppPackageFileExistsAsync(string filename) => Task.FromResult(false);
    }

    [Fact]
    public async Task UserProfileGatewayStoresAndReadsARowInSqlite()
    {
        typeof(FileSystem).GetMethod("SetCurrent", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic)!
            .Invoke(null, new object[] { new TempFileSystem() });
        var gateway = new UserProfileGateway();
        Assert.Equal(1, await gateway.AddUserProfileSettings(new UserProfileModel { UserID = 7, UserName = "ops", Password = "secret", LastIndexOfNotificationReceived = 42 }));

        var stored = await gateway.GetLogedInUser();
        Assert.Equal(("ops", "secret", 42), (stored.UserName, stored.Password, stored.LastIndexOfNotificationReceived));
        Assert.True(File.Exists(BridaliaAppContants.DatabasePath));
    }
}
