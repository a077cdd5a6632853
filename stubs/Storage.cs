// Stand-in for the Xbox 360 storage device (XNA 3.1's Microsoft.Xna.Framework.Storage).
// The device is the local disk, always connected; a container is a real folder
// under the user's local data folder, SavedGames/<titleName>, created if missing.
// Guide.Begin/EndShowStorageDeviceSelector (GamerServices.cs) select it at once.
using System;
using System.IO;

namespace Microsoft.Xna.Framework.Storage
{
    public class StorageDevice
    {
        public bool IsConnected { get { return true; } }

        public StorageContainer OpenContainer(string titleName)
        {
            return new StorageContainer(System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create), "SavedGames", titleName));
        }
    }

    public class StorageContainer : IDisposable
    {
        internal StorageContainer(string path)
        {
            Path = path;
            Directory.CreateDirectory(path);
        }

        public string Path { get; private set; }

        public void Dispose()
        {
        }
    }
}
