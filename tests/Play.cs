using System;
using System.Linq;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Plays the game as the player program does: its scenes, its typed lines, its status line.
/// </summary>
static class Play
{
    /// <summary>
    /// Starts the program afresh and presses the splash screen's start button.
    /// </summary>
    public static void NewGame()
    {
        // Tests share static game state, so Instance is cleared before each start; the assembly
        // attribute keeps the tests from running in parallel.
        UIManager.Instance = null;
        Player.Begin();
        Type("StartGame");
    }

    public static void Type(params string[] lines)
    {
        foreach (var line in lines)
        {
            // Every line must be accepted; a failure reports the line itself.
            Assert.True(Player.Do(line), line);
        }
    }

    public static void Aim(Vector3 point)
    {
        // Invariant formatting keeps '.' as the decimal point in any culture, e.g. "mouse 14.5
        // -3".
        Type(FormattableString.Invariant($"mouse {point.x} {point.y}"));
    }

    /// <summary>
    /// One field of the status line.
    /// </summary>
    public static string Field(string name)
    {
        // Fields are name=value separated by spaces; Single fails when a field is missing or
        // repeated.
        return Player.Status().Split(' ').Single(f => f.StartsWith(name + "=")).Substring(name.Length + 1);
    }

    public static int Count<T>() where T : Object
    {
        return Object.FindObjectsOfType<T>().Length;
    }

    public static GameObject Satellite(int number)
    {
        return GameObject.Find("Satellite " + number);
    }

    public static AlienFighterSpawner Spawner()
    {
        // Exactly one spawner must exist.
        return Object.FindObjectsOfType<AlienFighterSpawner>().Single();
    }

    /// <summary>
    /// A clone of the spawner's missile or power shot, placed by the test.
    /// </summary>
    public static Rigidbody2D Launch(Rigidbody2D prefab, Vector3 position)
    {
        return Object.Instantiate(prefab, position, Quaternion.identity);
    }

    /// <summary>
    /// The turn about z, in degrees, of a rotation that turns about z alone.
    /// </summary>
    public static float Angle(Quaternion rotation)
    {
        // About z alone, z is sin(a/2) and w is cos(a/2), so doubling atan2 gives a; for 90
        // degrees both are about 0.707. Results lie in -360..360.
        return 2 * Mathf.Atan2(rotation.z, rotation.w) * Mathf.Rad2Deg;
    }
}
