/*
 * Manages the command UI. It draws a direction arrow in each of eight command slots and clears
 * them, hides or restores the UI panels and buttons, and shows the command prompt while
 * CommandNetwork is Commanding. Awake finds CommandNetwork and the slots by name. Start keeps one
 * instance in Instance, caches the tagged panels, buttons and slots, clears the slots and syncs
 * the prompt. Callers pick a slot with SetCurrentSlot, and DrawCommand then draws into it.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIManager : MonoBehaviour
{
    public Sprite upArrow;
    public Sprite downArrow;
    public Sprite leftArrow;
    public Sprite rightArrow;
    private GameObject slot1;
    private GameObject slot2;
    private GameObject slot3;
    private GameObject slot4;
    private GameObject slot5;
    private GameObject slot6;
    private GameObject slot7;
    private GameObject slot8;
    /// <summary>
    /// slotImage and slotColor are scratch values; each use overwrites them before reading.
    /// </summary>
    private Image slotImage;
    private GameObject commandPrompt;
    private CommandNetwork cmdNetwork;

    private Color slotColor;

    /// <summary>
    /// Filled in Start by tag; FindGameObjectsWithTag returns only active objects, so anything
    /// inactive at that moment is left out.
    /// </summary>
    private GameObject[] panels;
    private GameObject[] buttons;
    private GameObject[] slots;
    private GameObject currentSlot;
    private bool panelsActive;


    /// <summary>
    /// Static so other code can reach the single manager; assigned in Start.
    /// </summary>
    public static UIManager Instance { get; set; }

    private void Awake()
    {
        cmdNetwork = GameObject.Find("CommandNetwork").GetComponent<CommandNetwork>();

        slot1 = GameObject.Find("Slot1");
        slot2 = GameObject.Find("Slot2");
        slot3 = GameObject.Find("Slot3");
        slot4 = GameObject.Find("Slot4");
        slot5 = GameObject.Find("Slot5");
        slot6 = GameObject.Find("Slot6");
        slot7 = GameObject.Find("Slot7");
        slot8 = GameObject.Find("Slot8");

    }
    // Start is called before the first frame update
    void Start()
    {

        // There can only be one UI manager, so destroy duplicates.
        if (Instance == null)
        {
            Instance = this;
            // The first instance persists across scene loads; a later one destroys its GameObject
            // and returns before caching anything.
            DontDestroyOnLoad(this);
        }
        else
        {
            Destroy(gameObject);
            return;
        }

        panelsActive = true;
        panels = GameObject.FindGameObjectsWithTag("UIPanel");
        buttons = GameObject.FindGameObjectsWithTag("UIButton");
        slots = GameObject.FindGameObjectsWithTag("CommandSlot");
        commandPrompt = GameObject.Find("CommandPrompt");
        ResetSlots();
        // ToggleCommandPrompt sets visibility from the current state rather than flipping it, so
        // this matches the prompt to the starting state.
        ToggleCommandPrompt();
    }

    // called when a button is pressed
    // deactivates all panels and ui buttons, or activates the ui buttons again
    public void TogglePanels()
    {
        if(panelsActive)
        {
            panelsActive = false;
            foreach (GameObject panel in panels)
            {
                panel.SetActive(false);
            }
            foreach (GameObject button in buttons)
            {
                button.SetActive(false);
            }

        }
        else
        {
            // Turning back on restores only the buttons; the panels stay hidden.
            panelsActive = true;
            foreach (GameObject button in buttons)
            {
                button.SetActive(true);
            }
        }
    }

    // This method places the arrows that are sent in the current slot

    public void DrawCommand(int i)
    {
        // Codes map 0 to up, 1 to left, 2 to down and 3 to right; any other value changes nothing.
        // currentSlot must already be set by SetCurrentSlot.
        switch(i)
        {
            case 0:
                slotImage = currentSlot.GetComponent<Image>();
                slotColor = slotImage.color;
                // Alpha 1 makes the slot visible, since ResetSlots leaves it at 0.
                slotColor.a = 1;
                slotImage.color = slotColor;
                slotImage.sprite = upArrow;
                break;
            case 1:
                slotImage = currentSlot.GetComponent<Image>();
                slotColor = slotImage.color;
                slotColor.a = 1;
                slotImage.color = slotColor;
                slotImage.sprite = leftArrow;
                break;
            case 2:
                slotImage = currentSlot.GetComponent<Image>();
                slotColor = slotImage.color;
                slotColor.a = 1;
                slotImage.color = slotColor;
                slotImage.sprite = downArrow;
                break;
            case 3:
                slotImage = currentSlot.GetComponent<Image>();
                slotColor = slotImage.color;
                slotColor.a = 1;
                slotImage.color = slotColor;
                slotImage.sprite = rightArrow;
                break;
        }
    }

    // Set the slot this button is in
    public void SetCurrentSlot(int i)
    {
        // Slot numbers run 1 to 8; any other value keeps the previous slot.
        switch (i)
        {
            case 1:
                currentSlot = slot1;
                break;
            case 2:
                currentSlot = slot2;
                break;
            case 3:
                currentSlot = slot3;
                break;
            case 4:
                currentSlot = slot4;
                break;
            case 5:
                currentSlot = slot5;
                break;
            case 6:
                currentSlot = slot6;
                break;
            case 7:
                currentSlot = slot7;
                break;
            case 8:
                currentSlot = slot8;
                break;
        }
    }

    public void ResetSlots()
    {
        // Clears the slots found by tag in Start; slot1 to slot8 are separate lookups by name.
        foreach (GameObject slot in slots)
        {

            slotImage = slot.GetComponent<Image>();
            slotColor = slotImage.color;
            slotColor.a = 0;
            slotImage.color = slotColor;
            // A null sprite with zero alpha leaves the slot blank until DrawCommand fills it.
            slotImage.sprite = null;
        }
    }

    public void ToggleCommandPrompt()
    {
        // The prompt is visible only in Commanding; every other state hides it.
        if(cmdNetwork.cnState == CommandNetwork.CommandNetworkState.Commanding)
        {
            Image module = commandPrompt.GetComponent<Image>();
            Color c = module.color;
            c.a = 1;
            module.color = c;
        }
        else
        {
            Image module = commandPrompt.GetComponent<Image>();
            Color c = module.color;
            c.a = 0;
            module.color = c;
        }
    }

}
