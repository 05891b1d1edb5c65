// Stand-in for Preferences and SecureStorage of Xamarin.Essentials, whose netstandard build throws
// for both (only its phone builds hold them). Each value is kept in a file of its own under the
// user's local application data folder, so it lasts from one start to the next as on a phone.
// Unlike a phone's keystore, this stand-in does not encrypt what SecureStorage keeps.
using System;
using System.IO;
using System.Threading.Tasks;

namespace Xamarin.Essentials
{
    public static class Preferences
    {
        static readonly Store store = new Store("Preferences");

        public static string Get(string key, string defaultValue)
        {
            return store.Read(key) ?? defaultValue;
        }

        public static void Set(string key, string value)
        {
            store.Write(key, value);
        }

        public static void Remove(string key)
        {
            store.Delete(key);
        }
    }

    public static class SecureStorage
    {
        static readonly Store store = new Store("SecureStorage");

        public static Task<string> GetAsync(string key)
        {
            return Task.FromResult(store.Read(key));
        }

        public static Task SetAsync(string key, string value)
        {
            store.Write(key, value);
            return Task.CompletedTask;
        }
    }

    class Store
    {
        readonly string name;

        public Store(string name)
        {
            this.name = name;
        }

        string PathOf(string key)
        {
            // Asked each time, so that the folder follows the environment (XDG_DATA_HOME on Linux).
            var folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Xamarin.Essentials", name);
            Directory.CreateDirectory(folder);
            return Path.Combine(folder, key);
        }

        public string Read(string key)
        {
            var path = PathOf(key);
            return File.Exists(path) ? File.ReadAllText(path) : null;
        }

        public void Write(string key, string value)
        {
            File.WriteAllText(PathOf(key), value);
        }

        public void Delete(string key)
        {
            File.Delete(PathOf(key));
        }
    }
}
