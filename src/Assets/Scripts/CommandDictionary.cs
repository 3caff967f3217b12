using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Maps command names to arrow-digit codes and runs the matching satellite action.
/// </summary>
public class CommandDictionary : MonoBehaviour
{
    /// <summary>
    ///Dictionary for command codes.
    ///The key is the name of the function being called.
    ///The value is the code that matches the Satellite's command line.
    /// </summary>
    public Dictionary<string, string> commandNames;
    public static CommandDictionary Instance { get; set; }
    private void Start()
    {
        // The table is built in Start, so TranslateCode needs Start to have run. Dictionary.Add
        // throws on a repeated key, so names must stay unique.
        commandNames = new Dictionary<string, string>();

        //Fill out the command line codes here.
        commandNames.Add("Up", "0000");
        // Digits follow CommandNetwork's arrows: 0 Up, 1 Left, 2 Down, 3 Right; "0321" is Up,
        // Right, Down, Left.
        commandNames.Add("KonamiCode", "0213");
        commandNames.Add("Left", "1111");
        commandNames.Add("Shield", "0321");
        commandNames.Add("Shotgun", "123000");
        commandNames.Add("Command4", "00000000");
        commandNames.Add("Command5", "00000000");
        commandNames.Add("Command6", "00000000");
        commandNames.Add("Command7", "00000000");
        commandNames.Add("Command8", "00000000");
        commandNames.Add("Command9", "00000000");
        commandNames.Add("Command10", "00000000");
        commandNames.Add("Command11", "00000000");
        commandNames.Add("Command12", "00000000");
        commandNames.Add("Command13", "00000000");
        commandNames.Add("Command14", "00000000");
    }

    //Translates the string made of the command codes into a matching function.
    public void TranslateCode(string commandLine, int satelliteNumber)
    {
        // Matching is exact and every entry with the same code is dispatched, once per key.
        foreach(var command in commandNames)
        {
            if(commandLine.Equals(command.Value))
            {
                ControlSatellite(command.Key, satelliteNumber);
            }
        }
    }
    /// <summary>
    /// Will control the currently selected Satellite. Will call functions based on which string is selected.
    /// </summary>
    /// <param name="command">The key for the command needed.</param>
    /// <param name="satelliteNumber">The number of the satellite to be controlled.</param>
    public void ControlSatellite(string command, int satelliteNumber)
    {
        // GameObject.Find returns null for a missing name, so GetComponent then throws.
        var satellite = GameObject.Find("Satellite " + satelliteNumber).GetComponent<SatelliteAbilities>();

        switch (command)
        {
            case "KonamiCode":
                break;
            case "Left":
                satellite.Shield();
                break;
            case "Shield":
                satellite.Shield();
                break;
            case "Shotgun":
                // Runs as a coroutine on this component, so it stops if this object is disabled.
                StartCoroutine(Shotgun(satellite));
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Satellite shoots a barrage of missiles with a slight delay in between.
    /// </summary>
    /// <param name="satellite">The selected Satellite</param>
    /// <returns></returns>
    private IEnumerator Shotgun(SatelliteAbilities satellite)
    {
        satellite.ShotgunBlast();
        // The second blast comes 1.5 seconds after the first.
        yield return new WaitForSeconds(1.5f);
        satellite.ShotgunBlast();
    }
}
