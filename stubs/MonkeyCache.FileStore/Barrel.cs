// Stand-in for MonkeyCache.FileStore (not served by any registry here): a cache of JSON entries with
// an expiry, one file per key in the app's cache folder (FileSystem.CacheDirectory/ApplicationId).
using System.Security.Cryptography;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace MonkeyCache.FileStore;

public class Barrel
{
    static Barrel? current;

    public static string ApplicationId { get; set; } = string.Empty;

    public static Barrel Current => current ??= new Barrel();

    readonly object gate = new();

    string Folder
    {
        get
        {
            var folder = Path.Combine(FileSystem.CacheDirectory, ApplicationId, "MonkeyCacheFS");
            Directory.CreateDirectory(folder);
            return folder;
        }
    }

    string PathOf(string key)
    {
        if (string.IsNullOrWhiteSpace(key))
            throw new ArgumentException("Key can not be null or empty.", nameof(key));
        return Path.Combine(Folder, Convert.ToHexString(SHA256.HashData(Encoding.UTF8.GetBytes(key))) + ".json");
    }

    /// <summary>Stores data under key, replacing any earlier entry, until now + expireIn.</summary>
    public void Add<T>(string key, T data, TimeSpan expireIn)
    {
        var entry = new JObject
        {
            ["Key"] = key,
            ["ExpiresOn"] = DateTime.UtcNow.Add(expireIn),
            ["Data"] = data is null ? JValue.CreateNull() : JToken.FromObject(data),
        };
        lock (gate)
            File.WriteAllText(PathOf(key), entry.ToString(Formatting.None));
    }

    /// <summary>A fresh copy of the stored data, even when it has expired; default when absent.</summary>
    public T? Get<T>(string key)
    {
        var entry = Read(key);
        return entry is null ? default : entry["Data"]!.ToObject<T>();
    }

    /// <summary>True when the key is absent or its entry has expired.</summary>
    public bool IsExpired(string key)
    {
        var entry = Read(key);
        return entry is null || entry.Value<DateTime>("ExpiresOn") < DateTime.UtcNow;
    }

    /// <summary>Drops every entry, expired or not.</summary>
    public void EmptyAll()
    {
        lock (gate)
            foreach (var file in Directory.GetFiles(Folder, "*.json"))
                File.Delete(file);
    }

    JObject? Read(string key)
    {
        var path = PathOf(key);
        lock (gate)
            return File.Exists(path) ? JObject.Parse(File.ReadAllText(path)) : null;
    }
}
