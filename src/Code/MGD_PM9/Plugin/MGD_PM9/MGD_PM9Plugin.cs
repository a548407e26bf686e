/*
 * Registers the mod's asset bundle with OtherLoader when the plugin wakes, using the folder that
 * holds this plugin's own assembly as the load path.
 */
using BepInEx;
using FistVR;
using OtherLoader;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Pellelia.MGD_PM9
{
    [BepInPlugin("Pellelia.MGD_PM9", "MGD_PM9", "1.0.0")]
    [BepInDependency("h3vr.otherloader", "1.3.0")]
    [BepInProcess("h3vr.exe")]

    public class MGD_PM9Plugin : BaseUnityPlugin
    {

        /// <summary>
        /// Resolved once from the executing assembly's location, so assets are found beside the
        /// plugin wherever it is installed.
        /// </summary>
        private static readonly string BasePath = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);

        private void Awake()
        {
            LoadAssets();
        }

        private void LoadAssets()
        {
            OtherLoader.OtherLoader.RegisterDirectLoad(BasePath, "Pellelia.MGD_PM9", "", "", "pm9", "");
        }
    }
}
