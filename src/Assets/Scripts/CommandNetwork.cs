using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class CommandNetwork : MonoBehaviour
{
    /// <summary>
    /// Tab swaps Active and Inactive; Commanding ignores Tab.
    /// </summary>
    public enum CommandNetworkState
    {
        Active,
        Inactive,
        Commanding
    }
    //Keeps track of the current state.
    //Active - The command NetWork is idle. Waiting for space key to be pressed.
    //Inactive - Command Prompt is hidden and cannot be accessed. Stays in Inactive until the space key is pressed again.
    //Commanding - Command prompt is fully open and the next 8 entries are accepted.
    public CommandNetworkState cnState;
    GameManager gameManager;
    UIManager uiManager;
    CommandDictionary cmdDict;
    Satellite satellite;

    //Keeps track of the code entered until all 8 slots are filled.
    //0 = Up Arrow
    //1 = Left Arrow
    //2 = Down Arrow
    //3 = Right Arrow
    public List<int> commandCodes;

    //To determine if inputs are still being entered.
    bool currentlySending;
    string commandLine;
    int commandingSatellite;

    private void Awake()
    {
        // References are taken in Awake so other components can use them from Start.
        gameManager = GameObject.Find("GameManager").GetComponent<GameManager>();
        uiManager = GameObject.Find("UIManager").GetComponent<UIManager>();
        cmdDict = GameObject.Find("CommandDictionary").GetComponent<CommandDictionary>();
    }
    // Start is called before the first frame update
    void Start()
    {
        cnState = CommandNetworkState.Active;
        currentlySending = false;
    }


    // Update is called once per frame
    void Update()
    {
        if (cnState.Equals(CommandNetworkState.Active))
        {
            if (InputManager.Tab())
            {
                SetState("Inactive");
                uiManager.TogglePanels();
            }
        }
        else if(cnState.Equals(CommandNetworkState.Inactive))
        {
            if(InputManager.Tab())
            {
                SetState("Active");
                uiManager.TogglePanels();
            }
        }
        else if(cnState.Equals(CommandNetworkState.Commanding))
        {
            // SendCommand runs every frame while commanding; Escape is checked after it, so a code
            // finished this frame is already sent.
            SendCommand(commandingSatellite);
            if(InputManager.Escape())
            {
                ExitCommand(false);
            }
        }
    }

    /// <summary>
    /// forced marks the button disabled, used when its satellite is lost; otherwise the button just
    /// returns to its inactive look.
    /// </summary>
    public void ExitCommand(bool forced)
    {
        SetState("Active");
        uiManager.ResetSlots();
        uiManager.ToggleCommandPrompt();
        GameObject currentlyActiveButton = gameManager.GetActivatedButton();
        PointerEventsController btnPec = currentlyActiveButton.GetComponent<PointerEventsController>();

        //Disables selected image from each of the satellites.
        satellite = GameObject.Find("Satellite 1").GetComponent<Satellite>();
        satellite.ToggleSelectedImage(false);
        satellite = GameObject.Find("Satellite 2").GetComponent<Satellite>();
        satellite.ToggleSelectedImage(false);
        satellite = GameObject.Find("Satellite 3").GetComponent<Satellite>();
        satellite.ToggleSelectedImage(false);
        satellite = GameObject.Find("Satellite 4").GetComponent<Satellite>();
        satellite.ToggleSelectedImage(false);

        if (forced)
        {
            btnPec.DisableSprite(true);
        }
        else
        {
            btnPec.ActivateSprite(false);
        }

        gameManager.DeactivateActivatedButton();
        // Dropping the codes here discards a partly entered command.
        commandCodes = new List<int>();
    }
    /// <summary>
    /// Sets the state of the command network.
    /// </summary>
    /// <param name="state">The name of the new state.</param>
    public void SetState(string state)
    {
        // Unknown names leave the state unchanged.
        switch(state)
        {
            case "Active":
                cnState = CommandNetworkState.Active;
                break;
            case "Inactive":
                cnState = CommandNetworkState.Inactive;
                break;
            case "Commanding":
                // The satellite number is read on entry, so GameManager must store it before
                // calling this.
                commandingSatellite = gameManager.GetSatellite();
                cnState = CommandNetworkState.Commanding;
                break;
            default:
                break;
        }
    }
    /// <summary>
    /// Sends commands by adding the input code to the command line and drawing out the next command slot.
    /// </summary>
    /// <param name="satelliteNumber">The number of the Satellite to be commanded.</param>
    public void SendCommand(int satelliteNumber)
    {
        //Initalization.
        if(!currentlySending)
        {
            // Runs on the first frame of each command; the reset of currentlySending below lets
            // the next command start clean.
            commandCodes = new List<int>();
            currentlySending = true;
            commandLine = string.Empty;
        }

        // Several arrows in one frame are all added, in the order Up, Down, Left, Right.
        if (InputManager.UpArrow())
        {
            commandCodes.Add(0);
            uiManager.SetCurrentSlot(commandCodes.Count);
            uiManager.DrawCommand(0);
        }
        if (InputManager.DownArrow())
        {
            commandCodes.Add(2);
            uiManager.SetCurrentSlot(commandCodes.Count);
            uiManager.DrawCommand(2);
        }
        if(InputManager.LeftArrow())
        {
            commandCodes.Add(1);
            uiManager.SetCurrentSlot(commandCodes.Count);
            uiManager.DrawCommand(1);
        }
        if(InputManager.RightArrow())
        {
            commandCodes.Add(3);
            uiManager.SetCurrentSlot(commandCodes.Count);
            uiManager.DrawCommand(3);
        }


        // A command ends at 8 codes or on Space; Space with no codes sends an empty line.
        if(commandCodes.Count >= 8 || InputManager.Space())
        {
            //Disables selected image from each of the satellites.
            satellite = GameObject.Find("Satellite 1").GetComponent<Satellite>();
            satellite.ToggleSelectedImage(false);
            satellite = GameObject.Find("Satellite 2").GetComponent<Satellite>();
            satellite.ToggleSelectedImage(false);
            satellite = GameObject.Find("Satellite 3").GetComponent<Satellite>();
            satellite.ToggleSelectedImage(false);
            satellite = GameObject.Find("Satellite 4").GetComponent<Satellite>();
            satellite.ToggleSelectedImage(false);

            //Compiles the command codes and sends it to the commandDictionary to be translated.
            foreach(var code in commandCodes)
            {
                commandLine += code.ToString();
            }

            uiManager.SetCurrentSlot(commandCodes.Count + 1);
            cmdDict.TranslateCode(commandLine, satelliteNumber);
            // Leaving Commanding here stops Update from calling SendCommand while the prompt is
            // still shown.
            SetState("Active");
            currentlySending = false;

            GameObject currentlyActiveButton = gameManager.GetActivatedButton();
            PointerEventsController btnPec = currentlyActiveButton.GetComponent<PointerEventsController>();
            btnPec.ActivateSprite(false);
            gameManager.DeactivateActivatedButton();

            //Pause for a little before exiting.
            StartCoroutine(Pause(.25f));
        }
    }

    /// <summary>
    /// Pauses the program for pauseTime, and exits the Command prompt after.
    /// </summary>
    /// <param name="pauseTime">Time to wait in seconds.</param>
    /// <returns></returns>
    IEnumerator Pause(float pauseTime)
    {
        yield return new WaitForSeconds(pauseTime);
        uiManager.ResetSlots();
        uiManager.ToggleCommandPrompt();
    }
}
