/*
 * Handles one satellite button on the UI. Hovering selects it in the event system and tells
 * GameManager the mouse is over a button, and clicking makes it the chosen satellite. Its sprite
 * has three looks: activated, deactivated and disabled. The disabled look also blocks clicks.
 * CommandNetwork and GameManager are found by object name in Awake.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class PointerEventsController : MonoBehaviour, IPointerEnterHandler, IPointerClickHandler, IPointerExitHandler
{
    public int buttonNum;
    public bool disabled = false;
    public Sprite activatedSprite;
    public Sprite deactivatedSprite;
    public Sprite disabledSprite;
    private EventSystem evSystem;
    private CommandNetwork cmdNetwork;
    private GameManager gameManager;

    private void Awake()
    {
        cmdNetwork = GameObject.Find("CommandNetwork").GetComponent<CommandNetwork>();
        gameManager = GameObject.Find("GameManager").GetComponent<GameManager>();
    }

    // Start is called before the first frame update
    void Start()
    {
        // Cached here; OnPointerEnter uses it to mark this button as selected.
        evSystem = EventSystem.current;
    }

    public void OnPointerEnter(PointerEventData eventData)
    {
        evSystem.SetSelectedGameObject(gameObject);

        gameManager.SetMouseOnButton(true);

    }

    public void OnPointerClick(PointerEventData eventData)
    {
        // check if not in sync mode, if they're sending a command, and if not disabled
        if(cmdNetwork.cnState == CommandNetwork.CommandNetworkState.Active && !disabled)
        {
            // Passes buttonNum to GameManager as the satellite choice and records this button,
            // which Satellite.Update compares with its associatedButton to show its highlight.
            gameManager.SetSatellite(buttonNum);
            gameManager.SetActivatedButton(gameObject);
            ActivateSprite(true);
        }
    }

    public void OnPointerExit(PointerEventData eventData)
    {
        gameManager.SetMouseOnButton(false);
    }

    public int GetButtonNum()
    {
        return buttonNum;
    }

    public void ActivateSprite(bool active)
    {
        if(active)
        {
            Image image = GetComponent<Image>();
            image.sprite = activatedSprite;
        }
        else
        {
            Image image = GetComponent<Image>();
            image.sprite = deactivatedSprite;
        }
    }

    public void DisableSprite(bool active)
    {
        if (active)
        {
            Image image = GetComponent<Image>();
            image.sprite = disabledSprite;
            // The disabled flag follows the sprite, so this button ignores clicks until
            // DisableSprite(false) restores the deactivated look.
            disabled = true;
        }
        else
        {
            Image image = GetComponent<Image>();
            image.sprite = deactivatedSprite;
            disabled = false;
        }
    }
}
