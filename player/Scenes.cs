/*
 * Builds the scene contents that Engine.Load asks for by name. The splash scene holds only the
 * LevelManager. The game scene holds templates for the shots, fighter, shield and jam, the manager
 * objects, Earth at the origin ringed by four satellites and their buttons, the command UI, a
 * camera and a fighter spawner. Scripts and Player.Status look these objects up by name and tag,
 * so those strings must match. Engine holds back Awake while a builder runs, so every field set
 * after AddComponent here is in place before the first Awake.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// Builds the game's two scenes in code, with the objects the scripts find and the inspector values they read.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// The four satellite buttons of the game scene, found here even while Tab hides them.
    /// </summary>
    public static GameObject[] Buttons = new GameObject[4];

    /// <summary>
    /// A builder runs on every load of its scene, so loading the game scene again makes fresh
    /// objects and refills Buttons.
    /// </summary>
    public static void Register()
    {
        Engine.AddScene("Splash_Screen", () => new GameObject("LevelManager").AddComponent<LevelManager>());
        Engine.AddScene("GGJ_Project_Scene", BuildGame);
    }

    static void BuildGame()
    {
        // Each template comes from Engine.Prefab, so it stays out of the scene: it gets no Awake
        // or Update, takes part in no collision, and Find never returns it; only its clones from
        // Object.Instantiate do. The Laser tag matters because AlienFighter destroys itself and
        // the shot when it touches a collider tagged Laser.
        var laser = Body(Engine.Prefab("Laser"), "Laser", 0.3f);
        // Clips and sprites are blank objects known only by name; sprite names are what
        // Player.Status prints.
        laser.gameObject.AddComponent<Laser>().fireSound = new AudioClip { name = "laserFire" };
        var missile = Body(Engine.Prefab("Missile"), "Untagged", 0.5f);
        missile.gameObject.AddComponent<Missile>();
        var powerShot = Body(Engine.Prefab("Powershot"), "Untagged", 1.0f);
        powerShot.gameObject.AddComponent<Powershot>().fireSound = new AudioClip { name = "powershotFire" };
        var fighter = Body(Engine.Prefab("AlienFighter"), "Untagged", 0.7f);
        fighter.gameObject.AddComponent<AlienFighter>();
        var shield = Body(Engine.Prefab("Shield"), "Shield", 1.5f);
        shield.gameObject.AddComponent<Shield>();
        var jam = Body(Engine.Prefab("Jam"), "Untagged", 3.0f);
        jam.gameObject.AddComponent<Jam>();
        // Only the transform shrinks; the trigger radius of 3 is unaffected, since Engine's
        // physics uses the radius alone.
        jam.transform.localScale = new Vector3(0.1f, 0.1f, 0.1f);

        new GameObject("GameManager").AddComponent<GameManager>();
        var uiManager = new GameObject("UIManager").AddComponent<UIManager>();
        uiManager.upArrow = new Sprite { name = "up" };
        uiManager.leftArrow = new Sprite { name = "left" };
        uiManager.downArrow = new Sprite { name = "down" };
        uiManager.rightArrow = new Sprite { name = "right" };
        new GameObject("CommandNetwork").AddComponent<CommandNetwork>();
        new GameObject("CommandDictionary").AddComponent<CommandDictionary>();
        // The Text starts at "0", and Player.Status prints it as the score.
        var score = new GameObject("Score");
        score.AddComponent<Text>().text = "0";
        score.AddComponent<Score>();

        // Earth has a radius-3 trigger at the origin. Its Earth tag is what AlienFighter checks
        // before damaging it on contact.
        var earth = new GameObject("Earth") { tag = "Earth" };
        earth.AddComponent<CircleCollider2D>().radius = 3.0f;
        earth.AddComponent<Earth>().shot = laser;

        // All four satellites share these two sprites, while each button gets its own set.
        var undamaged = new Sprite { name = "satellite" };
        var damaged = new Sprite { name = "satelliteDamaged" };
        for (int i = 1; i <= 4; i++)
        {
            var button = Buttons[i - 1] = new GameObject("Satellite" + i + "Button") { tag = "UIButton" };
            // The button's first sprite is the same object as its deactivatedSprite, so Status
            // prints "deactivated" at the start.
            var deactivated = new Sprite { name = "deactivated" };
            button.AddComponent<Image>().sprite = deactivated;
            var pec = button.AddComponent<PointerEventsController>();
            pec.buttonNum = i;
            pec.deactivatedSprite = deactivated;
            pec.activatedSprite = new Sprite { name = "activated" };
            pec.disabledSprite = new Sprite { name = "disabled" };

            // Satellites stand 90 degrees apart on a circle of radius 6: i=1 at (6,0), i=2 at
            // (0,6), i=3 at (-6,0), i=4 at (0,-6), each turned by its own angle. Their radius-1
            // triggers stay clear of Earth's, since 3+1 is less than 6.
            var angle = (i - 1) * 90 * Mathf.Deg2Rad;
            var place = new Vector3(6 * (float)System.Math.Cos(angle), 6 * (float)System.Math.Sin(angle));
            var satellite = new GameObject("Satellite " + i) { tag = "Satellite" };
            satellite.transform.position = place;
            satellite.transform.rotation = Quaternion.Euler(0, 0, (i - 1) * 90);
            satellite.AddComponent<SpriteRenderer>().sprite = undamaged;
            satellite.AddComponent<CircleCollider2D>().radius = 1.0f;
            var highlight = new GameObject("Highlight");
            var highlightImage = highlight.AddComponent<SpriteRenderer>();
            highlightImage.sprite = new Sprite { name = "highlight" };
            // The highlight starts transparent; Status shows a satellite as selected only while
            // this alpha is above 0.
            highlightImage.color = new Color(1, 1, 1, 0);
            // Position is set before parenting, and the parent setter keeps world position, so the
            // highlight stays on the satellite.
            highlight.transform.position = place;
            highlight.transform.parent = satellite.transform;
            var shotSpawn = new GameObject("ShotSpawn");
            // The shot spawn sits 1.2 times as far out: 7.2 units from the centre, 1.2 beyond the
            // satellite.
            shotSpawn.transform.position = place * 1.2f;
            shotSpawn.transform.parent = satellite.transform;

            // These fields take the place of inspector values; shot, shield and jam receive the
            // template rigid bodies built above.
            var sat = satellite.AddComponent<Satellite>();
            sat.selectedImage = highlight;
            sat.associatedButton = button;
            sat.damagedSprite = damaged;
            sat.undamagedSprite = undamaged;
            var abilities = satellite.AddComponent<SatelliteAbilities>();
            abilities.shotSpawn = shotSpawn.transform;
            abilities.shot = laser;
            abilities.shield = shield;
            abilities.jam = jam;
        }

        // The slots get Images with no sprite, which Status prints as "-". The prompt's Image is
        // transparent, so it starts hidden.
        new GameObject("Panel") { tag = "UIPanel" }.AddComponent<Image>();
        for (int i = 1; i <= 8; i++)
        {
            new GameObject("Slot" + i) { tag = "CommandSlot" }.AddComponent<Image>();
        }
        new GameObject("CommandPrompt").AddComponent<Image>().color = new Color(1, 1, 1, 0);
        // Camera.main finds this camera by its MainCamera tag. Its ScreenToWorldPoint returns
        // positions unchanged, so a mouse line's coordinates are world coordinates.
        var camera = new GameObject("Main Camera") { tag = "MainCamera" };
        camera.AddComponent<Camera>();
        camera.AddComponent<MainCam>();
        new GameObject("EventSystem").AddComponent<EventSystem>();

        // Unlike the templates, the spawner is an ordinary scene object, 45 units right of Earth,
        // with a radius-3 trigger. It receives the fighter, missile and powershot templates to
        // clone.
        var spawner = Body(new GameObject("AlienFighterSpawner"), "Untagged", 3.0f);
        spawner.transform.position = new Vector3(45, 0);
        var alienFighterSpawner = spawner.gameObject.AddComponent<AlienFighterSpawner>();
        alienFighterSpawner.AlienFighterPrefab = fighter;
        alienFighterSpawner.missile = missile;
        alienFighterSpawner.powerShot = powerShot;
        alienFighterSpawner.FighterSpawnFrequency = 5;
        alienFighterSpawner.FighterSpawnCount = 2;
        alienFighterSpawner.arrivalSound = new AudioClip { name = "arrival" };
        alienFighterSpawner.explosionSound = new AudioClip { name = "explosion" };
    }

    /// <summary>
    /// Gives the object a tag, a rigid body, a sprite and a trigger circle of that radius.
    /// </summary>
    static Rigidbody2D Body(GameObject gameObject, string tag, float radius)
    {
        gameObject.tag = tag;
        gameObject.AddComponent<SpriteRenderer>();
        gameObject.AddComponent<CircleCollider2D>().radius = radius;
        // The rigid body is returned because the template fields take it. Object.Instantiate,
        // given a component, clones its whole object and returns the clone's matching component.
        return gameObject.AddComponent<Rigidbody2D>();
    }
}
