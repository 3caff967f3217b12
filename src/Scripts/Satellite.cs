/*
 * Represents one orbiting satellite. It circles the Earth object at OrbitalSpeed degrees per
 * second, so the default 36 makes a full orbit in 10 seconds. It faces away from Earth at start
 * and shows a highlight image once its button is the one GameManager reports as activated. Disable
 * and Fix swap between damaged and undamaged sprites and report the change to GameManager by
 * object name; SatelliteAbilities calls them when the satellite is hit and when repair finishes.
 */
using System;
using UnityEngine;

public class Satellite : MonoBehaviour
{
    private Earth earth;
    private GameManager gameManager;
    public GameObject selectedImage;
    public GameObject associatedButton;

    public Guid ID { get; private set; }
    private float altitude;

    public Sprite damagedSprite;
    public Sprite undamagedSprite;

    private Vector3 startingPosition;

    private Vector3 axis = new Vector3(0.0f, 0.0f, 1.0f);

    private bool selected;

    public float OrbitalSpeed = 36;
    public int RotationalSpeed = 90;
    public int Range = 10;

    public int ShieldPower = 10;

    public int AttackPower = 10;

    public int BatteryCapacity = 10;
    public int CurrentBattery = 10;

    public int MaxHealth = 10;
    public int CurrentHealth = 10;

    public void Initialize(Earth earth, float altitude, Vector3 startingPosition, int health, float orbitalSpeed = 36, int rotationalSpeed = 120, int range = 10, int shieldPower = 10, int attackPower = 10, int batteryCapacity = 10, int currentBattery = 10)
    {
        ID = Guid.NewGuid();
        this.OrbitalSpeed = orbitalSpeed;
        this.RotationalSpeed = rotationalSpeed;
        this.Range = range;
        this.ShieldPower = shieldPower;
        this.AttackPower = attackPower;
        this.BatteryCapacity = batteryCapacity;
        // Battery and health start full, copied from the capacity and maximum just set.
        this.CurrentBattery = BatteryCapacity;
        this.MaxHealth = health;
        this.CurrentHealth = MaxHealth;
        this.earth = earth;
        this.altitude = altitude;
        this.startingPosition = startingPosition;


    }

    // Start is called before the first frame update
    void Start()
    {
        // get unique id
        ID = Guid.NewGuid();

        earth = GameObject.Find("Earth").GetComponent<Earth>();
        gameManager = GameObject.Find("GameManager").GetComponent<GameManager>();
        Vector3 dir = earth.transform.position - transform.position;
        // The angle of the vector toward Earth plus 180 degrees points the sprite outward: a
        // satellite directly right of Earth gets 180 + 180 = 360, facing right.
        float angle = Mathf.Atan2(dir.y, dir.x) * Mathf.Rad2Deg;

        // Face opposite direction of earth
        transform.rotation = Quaternion.Euler(0, 0, angle + 180);

        selected = false;
        ToggleSelectedImage(false);
    }

    // Update is called once per frame
    void Update()
    {
        // orbit around planet

        transform.RotateAround(earth.transform.position, axis, OrbitalSpeed * Time.deltaTime); 

        // the button selected is this satellite, turn on highlight if not already
        if(gameManager.GetActivatedButton() == associatedButton && !selected)
        {
            // The highlight only turns on here. In this class it is turned off only in Start and
            // Disable, and the selected check stops it being reapplied every frame.
            ToggleSelectedImage(true);
        }
    }

    // call when this satellite is disabled
    public void Disable()
    {
        GetComponent<SpriteRenderer>().sprite = damagedSprite;
        // Reports to GameManager by GameObject name, not by ID.
        gameManager.DeactivateSatellite(name);
        ToggleSelectedImage(false);
    }

    // call to when the satellite is fixed
    public void Fix()
    {
        GetComponent<SpriteRenderer>().sprite = undamagedSprite;
        gameManager.ActivateSatellite(name);
    }

    public void ToggleSelectedImage(bool active)
    {
        if(active)
        {
            var sprite = selectedImage.GetComponent<SpriteRenderer>();
            Color newColor = sprite.color;
            newColor.a = 1.0f;
            sprite.color = newColor;
            // selected mirrors the image's alpha so Update can tell whether the highlight is
            // already on.
            selected = true;
        }
        else
        {
            var sprite = selectedImage.GetComponent<SpriteRenderer>();
            Color newColor = sprite.color;
            newColor.a = 0.0f;
            sprite.color = newColor;
            selected = false;
        }
    }
}
