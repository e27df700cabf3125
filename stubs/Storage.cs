// Stands in for XNA 3.1's Microsoft.Xna.Framework.Storage, called members only. The storage
// device is a folder on disk: <root>/SavedGames/<title>/AllPlayers, where root is the user's
// local application data folder, or the XNACOMPAT_SAVE_ROOT environment variable when set.
using System;
using System.IO;

namespace Microsoft.Xna.Framework.Storage {
    public sealed class StorageDevice {
        internal StorageDevice() {
        }

        public bool IsConnected => true;

        public StorageContainer OpenContainer(string titleName) {
            string raiz = Environment.GetEnvironmentVariable("XNACOMPAT_SAVE_ROOT");
            if (string.IsNullOrEmpty(raiz)) {
                raiz = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
            }
            string pasta = System.IO.Path.Combine(raiz, "SavedGames", titleName, "AllPlayers");
            Directory.CreateDirectory(pasta);
            return new StorageContainer(this, pasta);
        }
    }

    public sealed class StorageContainer : IDisposable {
        public string Path { get; }

        public StorageDevice StorageDevice { get; }

        internal StorageContainer(StorageDevice device, string path) {
            StorageDevice = device;
            Path = path;
        }

        public void Dispose() {
        }
    }
}
