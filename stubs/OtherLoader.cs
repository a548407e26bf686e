// Stand-in for OtherLoader, the H3VR asset-bundle loader: it finds and records the bundles it is asked to load,
// but opens none (the engine is not rebuilt).
using System.Collections.Generic;
using System.IO;
using UnityEngine;

namespace OtherLoader
{
    public static class OtherLoader
    {
        /// <summary>
        /// The bundles found so far: the guid of the mod that registered each and the bundle's full path
        /// </summary>
        public static readonly List<(string Guid, string Path)> LoadedBundles = new List<(string Guid, string Path)>();

        public static void RegisterDirectLoad(string folderPath, string guid, string dependancies, string loadFirst, string loadAny, string loadLast)
        {
            foreach (string bundleList in new[] { loadFirst, loadAny, loadLast })
            {
                foreach (string bundleName in bundleList.Split(','))
                {
                    string bundle = bundleName.Trim();
                    if (bundle == "") continue;

                    string bundlePath = Path.Combine(folderPath, bundle);
                    if (File.Exists(bundlePath))
                    {
                        LoadedBundles.Add((guid, bundlePath));
                        Debug.Log($"OtherLoader: loaded bundle {bundle} for {guid} from {bundlePath}");
                    }
                    else
                    {
                        Debug.Log($"OtherLoader: bundle {bundle} for {guid} is missing from {folderPath}");
                    }
                }
            }
        }
    }
}
