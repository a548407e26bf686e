/*
 * Checks that attaching the plugin component registers one bundle, "pm9", from the folder holding
 * the plugin's DLL, and that a direct load of an absent bundle only logs a message.
 */
using System;
using System.IO;
using Pellelia.MGD_PM9;
using UnityEngine;
using Xunit;

// The engine stand-in has static state (Time, EditorApplication, the loader's list, the console)
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class PluginTests
{
    /// <summary>
    /// Runs the action and returns what it logged
    /// </summary>
    public static string CaptureLog(Action action)
    {
        TextWriter console = Console.Out;
        StringWriter log = new StringWriter();
        Console.SetOut(log);
        try
        {
            action();
        }
        finally
        {
            // Restored in finally so that an action which throws doesn't leave later console
            // output captured.
            Console.SetOut(console);
        }
        return log.ToString();
    }

    [Fact]
    public void PluginAddedByBepInExRegistersBundleBesideDll()
    {
        // The list is static, so clearing it keeps the exact-equality check below independent of
        // earlier tests.
        OtherLoader.OtherLoader.LoadedBundles.Clear();
        string folder = Path.GetDirectoryName(typeof(MGD_PM9Plugin).Assembly.Location);

        new GameObject("BepInEx_Manager").AddComponent<MGD_PM9Plugin>();

        Assert.Equal(new[] { ("Pellelia.MGD_PM9", Path.Combine(folder, "pm9")) }, OtherLoader.OtherLoader.LoadedBundles);

        string log = CaptureLog(() => OtherLoader.OtherLoader.RegisterDirectLoad(folder, "Pellelia.MGD_PM9", "", "", "pm9_missing", ""));
        Assert.Contains("pm9_missing for Pellelia.MGD_PM9 is missing", log);
        // The absent bundle adds no entry, so only the plugin's own registration remains.
        Assert.Single(OtherLoader.OtherLoader.LoadedBundles);
    }
}
