using UnityEngine;

/// <summary>
/// Tracks which satellite button is active and moves the command network in and out of command
/// mode.
/// </summary>
public class GameManager : MonoBehaviour
{
    CommandNetwork cmdNetwork;
    UIManager uiManager;

    int currentSatellite;
    GameObject activatedButton;
    GameObject button1;
    GameObject button2;
    GameObject button3;
    GameObject button4;

    PointerEventsController pec;
    PointerEventsController pec2;
    Satellite satellite;

    bool overButton;

    private void Awake()
    {
        cmdNetwork = GameObject.Find("CommandNetwork").GetComponent<CommandNetwork>();
        uiManager = GameObject.Find("UIManager").GetComponent<UIManager>();
        // Buttons are found by name, so the scene objects must keep these names.
        button1 = GameObject.Find("Satellite1Button");
        button2 = GameObject.Find("Satellite2Button");
        button3 = GameObject.Find("Satellite3Button");
        button4 = GameObject.Find("Satellite4Button");
    }

    // Update is called once per frame
    public void Update()
    {
        // The else-if chain handles one number key per frame, checking 1 first.
        NumKeySetSatellite();
    }

    /// <summary>
    /// Listens for the 1-4 keys to trigger.
    /// </summary>
    public void NumKeySetSatellite()
    {
        // The four branches differ only in button and satellite number and must be edited
        // together.
        if (InputManager.One())
        {
            pec2 = button1.GetComponent<PointerEventsController>();

            //Deactivates buttons if one button is already active.
            try
            {
                // With no active button this throws; the catch treats that as nothing to
                // deactivate.
                pec = activatedButton.GetComponent<PointerEventsController>();
                // The old button is cleared only when the pressed button is enabled, so a disabled
                // key leaves the current selection alone.
                if (pec2.disabled == false)
                {
                    pec.ActivateSprite(false);
                }
            }
            catch
            {
                Debug.Log("NO active Buttons");
            }

            //If button is selected then exit command mode.
            if (activatedButton == button1)
            {
                cmdNetwork.ExitCommand(false);
                satellite = GameObject.Find("Satellite 1").GetComponent<Satellite>();
                satellite.ToggleSelectedImage(false);
            }
            else
            {
                pec = button1.GetComponent<PointerEventsController>();
                // A disabled button cannot enter command mode, but the other satellites' markers
                // are still cleared.
                if (pec.disabled == false)
                {
                    //If this button is not active, then enter command mode	
                    SetActivatedButton(button1);
                    pec.ActivateSprite(true);
                    SetSatellite(1);
                }

                satellite = GameObject.Find("Satellite 2").GetComponent<Satellite>();
                satellite.ToggleSelectedImage(false);
                satellite = GameObject.Find("Satellite 3").GetComponent<Satellite>();
                satellite.ToggleSelectedImage(false);
                satellite = GameObject.Find("Satellite 4").GetComponent<Satellite>();
                satellite.ToggleSelectedImage(false);
            }
        }
        else if (InputManager.Two())
        {
            pec2 = button2.GetComponent<PointerEventsController>();

            //Deactivates buttons if one button is already active.
            try
            {
                pec = activatedButton.GetComponent<PointerEventsController>();
                if (pec2.disabled == false)
                {
                    pec.ActivateSprite(false);
                }
            }
            catch
            {
                Debug.Log("NO active Buttons");
            }

            //If button is selected then exit command mode.
            if (activatedButton == button2)
            {
                cmdNetwork.ExitCommand(false);
                satellite = GameObject.Find("Satellite 2").GetComponent<Satellite>();
                satellite.ToggleSelectedImage(false);
            }
            else
            {
                pec = button2.GetComponent<PointerEventsController>();
                if (pec.disabled == false)
                {
                    //If this button is not active, then enter command mode	
                    SetActivatedButton(button2);
                    pec.ActivateSprite(true);
                    SetSatellite(2);
                }
                satellite = GameObject.Find("Satellite 1").GetComponent<Satellite>();
                satellite.ToggleSelectedImage(false);
                satellite = GameObject.Find("Satellite 3").GetComponent<Satellite>();
                satellite.ToggleSelectedImage(false);
                satellite = GameObject.Find("Satellite 4").GetComponent<Satellite>();
                satellite.ToggleSelectedImage(false);
            }

        }
        else if (InputManager.Three())
        {
            pec2 = button3.GetComponent<PointerEventsController>();

            //Deactivates buttons if one button is already active.
            try
            {
                pec = activatedButton.GetComponent<PointerEventsController>();
                if (pec2.disabled == false)
                {
                    pec.ActivateSprite(false);
                }
            }
            catch
            {
                Debug.Log("NO active Buttons");
            }

            //If button is selected then exit command mode.
            if (activatedButton == button3)
            {
                cmdNetwork.ExitCommand(false);
                satellite = GameObject.Find("Satellite 3").GetComponent<Satellite>();
                satellite.ToggleSelectedImage(false);
            }
            else
            {
                pec = button3.GetComponent<PointerEventsController>();
                if (pec.disabled == false)
                {
                    //If this button is not active, then enter command mode	
                    SetActivatedButton(button3);
                    pec.ActivateSprite(true);
                    SetSatellite(3);
                }
                satellite = GameObject.Find("Satellite 1").GetComponent<Satellite>();
                satellite.ToggleSelectedImage(false);
                satellite = GameObject.Find("Satellite 2").GetComponent<Satellite>();
                satellite.ToggleSelectedImage(false);
                satellite = GameObject.Find("Satellite 4").GetComponent<Satellite>();
                satellite.ToggleSelectedImage(false);
            }
        }
        else if (InputManager.Four())
        {
            pec2 = button4.GetComponent<PointerEventsController>();

            //Deactivates buttons if one button is already active.
            try
            {
                pec = activatedButton.GetComponent<PointerEventsController>();
                if (pec2.disabled == false)
                {
                    pec.ActivateSprite(false);
                }
            }
            catch
            {
                Debug.Log("NO active Buttons");
            }

            //If button is selected then exit command mode.
            if (activatedButton == button4)
            {
                cmdNetwork.ExitCommand(false);
                satellite = GameObject.Find("Satellite 4").GetComponent<Satellite>();
                satellite.ToggleSelectedImage(false);
            }
            else
            {
                pec = button4.GetComponent<PointerEventsController>();
                if (pec.disabled == false)
                {
                    //If this button is not active, then enter command mode	
                    SetActivatedButton(button4);
                    pec.ActivateSprite(true);
                    SetSatellite(4);
                }

                satellite = GameObject.Find("Satellite 1").GetComponent<Satellite>();
                satellite.ToggleSelectedImage(false);
                satellite = GameObject.Find("Satellite 2").GetComponent<Satellite>();
                satellite.ToggleSelectedImage(false);
                satellite = GameObject.Find("Satellite 3").GetComponent<Satellite>();
                satellite.ToggleSelectedImage(false);
            }
        }
    }
    /// <summary>
    /// Sets the satellite to be commanded and prepares the command state.
    /// </summary>
    /// <param name="satelliteNumber">The satellite ot be commanded.</param>
    public void SetSatellite(int satelliteNumber)
    {
        // Stored before SetState, which reads it through GetSatellite.
        currentSatellite = satelliteNumber;
        cmdNetwork.SetState("Commanding");
        uiManager.ToggleCommandPrompt();
    }
    /// <summary>
    /// Gets the current satellite selected.
    /// </summary>
    /// <returns>The current satellite selected.</returns>
    public int GetSatellite()
    {
        return currentSatellite;
    }

    /// <summary>
    /// Deacitvates the button with the satellite selected.
    /// </summary>
    /// <param name="satelliteName"> The name of the satellite.</param>
    public void DeactivateSatellite(string satelliteName)
    {
        switch(satelliteName)
        {
            case "Satellite 1":
                pec = button1.GetComponent<PointerEventsController>();
                pec.DisableSprite(true);

                // Command mode is force-exited only when the lost satellite is the one being
                // commanded.
                if (cmdNetwork.cnState == CommandNetwork.CommandNetworkState.Commanding && activatedButton == button1)
                {
                    cmdNetwork.ExitCommand(true);
                }
                break;
            case "Satellite 2":
                pec = button2.GetComponent<PointerEventsController>();
                pec.DisableSprite(true);

                if (cmdNetwork.cnState == CommandNetwork.CommandNetworkState.Commanding && activatedButton == button2)
                {
                    cmdNetwork.ExitCommand(true);
                }
                break;
            case "Satellite 3":
                pec = button3.GetComponent<PointerEventsController>();
                pec.DisableSprite(true);

                if (cmdNetwork.cnState == CommandNetwork.CommandNetworkState.Commanding && activatedButton == button3)
                {
                    cmdNetwork.ExitCommand(true);
                }
                break;
            case "Satellite 4":
                pec = button4.GetComponent<PointerEventsController>();
                pec.DisableSprite(true);

                if (cmdNetwork.cnState == CommandNetwork.CommandNetworkState.Commanding && activatedButton == button4)
                {
                    cmdNetwork.ExitCommand(true);
                }
                break;
        }
    }


    /// <summary>
    /// Re activates a deactiavted button.
    /// </summary>
    /// <param name="satelliteName">The name of the satellite button.</param>
    public void ActivateSatellite(string satelliteName)
    {
        switch (satelliteName)
        {
            case "Satellite 1":
                pec = button1.GetComponent<PointerEventsController>();
                // Only re-enables the button; command mode is not entered.
                pec.DisableSprite(false);
                break;
            case "Satellite 2":
                pec = button2.GetComponent<PointerEventsController>();
                pec.DisableSprite(false);
                break;
            case "Satellite 3":
                pec = button3.GetComponent<PointerEventsController>();
                pec.DisableSprite(false);
                break;
            case "Satellite 4":
                pec = button4.GetComponent<PointerEventsController>();
                pec.DisableSprite(false);
                break;
        }
    }

    /// <summary>
    /// Sets the activated button to the current button selected.
    /// </summary>
    /// <param name="activeButton">The GameObject of the button that was selected.</param>
    public void SetActivatedButton(GameObject activeButton)
    {
        activatedButton = activeButton;
    }

    /// <summary>
    /// Resets the activated button to allow for more buttons to be activated.
    /// </summary>
    public void DeactivateActivatedButton()
    {
        // A null button means none is active, which the number-key handlers rely on.
        activatedButton = null;
    }

    /// <summary>
    /// Gets the currently activated button.
    /// </summary>
    /// <returns>The activated button, or null if none is active.</returns>
    public GameObject GetActivatedButton()
    {
        return activatedButton;
    }

    public void SetMouseOnButton(bool active)
    {
        // Earth reads this to suppress firing while the cursor is over a button.
        overButton = active;
    }

    public bool GetMouseOnButton()
    {
        return overButton;
    }
}
