/*
 * Reserves six temporary files, the first through the loader-object overload and the rest by path,
 * then pumps Update until IsExistLoadingResource turns true. It checks that each file's callback
 * ran with that file's text and how many callbacks ran in each update.
 */
using System.Collections.Generic;
using System.IO;
using SharedEngine.Resource;
using Xunit;

namespace SharedEngine.Tests
{
    public class AssetBundleLoaderManagerTests
    {
        [Fact]
        public void LoadsEachReservedKeyOnceAtMostFiveAtATime()
        {
            Dictionary<string, string> loaded = new Dictionary<string, string>();
            List<int> loadedPerUpdate = new List<int>();
            // Dictionary.Add throws if the same key arrives twice.
            ExecuteDelegate callback = (key, www) => loaded.Add(key, www.text);

            string folder = Directory.CreateTempSubdirectory().FullName;
            for (int index = 0; index < 6; ++index)
            {
                string path = Path.Combine(folder, index + ".xml");
                File.WriteAllText(path, "file " + index);
                if (index == 0)
                    AssetBundleLoaderManager.ReserveToLoadResource(new AssetBundleLoader(path, callback));
                else
                    AssetBundleLoaderManager.ReserveToLoadResource(path, callback);
            }

            // The cap of 20 updates stops the test from looping forever if the flag never turns
            // true.
            for (int update = 0; update < 20 && !AssetBundleLoaderManager.IsExistLoadingResource; ++update)
            {
                int before = loaded.Count;
                AssetBundleLoaderManager.Update();
                loadedPerUpdate.Add(loaded.Count - before);
            }
            // The folder is removed before the asserts, but its paths still work as dictionary
            // keys.
            Directory.Delete(folder, true);

            Assert.True(AssetBundleLoaderManager.IsExistLoadingResource);
            Assert.Equal(6, loaded.Count);
            for (int index = 0; index < 6; ++index)
                Assert.Equal("file " + index, loaded[Path.Combine(folder, index + ".xml")]);
            // Five start on the second update and the sixth on the third; none runs again.
            Assert.Equal(new[] { 0, 5, 1 }, loadedPerUpdate);
        }
    }
}
