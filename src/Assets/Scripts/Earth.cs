/*
 * Lets the player fire shots from Earth toward the mouse and tracks Earth's health. Awake looks up
 * the command network and the game manager by name. Update uses them to block firing while a
 * satellite is being commanded or the pointer is over a button. Damage counts health down and
 * loads the splash scene at zero.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class Earth : MonoBehaviour
{
    CommandNetwork cmdNetwork;
    GameManager gameManager;
    
    public Rigidbody2D shot;
    public float MinAltitude;
    public float MaxAlititude;
    public int MaxSatellites = 1;
    public float MinOrbitSpeed;
    public float MaxOrbitSpeed;
    public GameObject satellitePrefab;

    bool[,] satelliteAnchors;
    System.Random rnd = new System.Random();
    public float min;

    public int MaxHealth = 10;
    public int CurrentHealth = 10;

    private void Awake()
    {
        cmdNetwork = GameObject.Find("CommandNetwork").GetComponent<CommandNetwork>();
        gameManager = GameObject.Find("GameManager").GetComponent<GameManager>();
    }
    void Start()
    {
        
    }

    void Update()
    {
        if(InputManager.LeftClick() && cmdNetwork.cnState != CommandNetwork.CommandNetworkState.Commanding && !gameManager.GetMouseOnButton())
        {
            var s = Instantiate(shot, transform.position, transform.rotation);
            Vector3 target = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            target -= transform.position;
            // Atan2 gives the aim angle: an offset of (3, 4) yields about 53.13 degrees and a
            // velocity of (0.6, 0.8) × 15 = (9, 12).
            float zAngle = Mathf.Atan2(target.y, target.x) * Mathf.Rad2Deg;
            s.transform.rotation = Quaternion.Euler(0f, 0f, zAngle);
            s.GetComponent<Rigidbody2D>().velocity = new Vector2(target.x, target.y).normalized * 15;
        }
    }

    /// <summary>
    /// Chooses a random spot where the Satellite will spawn.
    /// </summary>
    /// <returns>A 3D Vector</returns>
    Vector3 getRandomPoint()
    {
        List<int> xSpot = new List<int>() { -1, 0, 1 };
        xSpot = xSpot.OrderBy(x => rnd.Next()).ToList();

        // After the shuffle of -1, 0 and 1, two different entries become the axis signs, so at
        // most one axis is zero. Next(0, 1) returns only 0, so the first remaining entry is taken.
        var index = rnd.Next(0, 2);
        var firstIndex = xSpot[index];
        xSpot.RemoveAt(index);
        var secondIndex = xSpot[rnd.Next(0, 1)];

        // Each sign is scaled by a value in [0, 1), so both coordinates lie strictly between -1
        // and 1.
        Vector3 newSatellitePos = new Vector3(firstIndex * NextFloat(0,1), secondIndex * NextFloat(0,1));

        return newSatellitePos;
    }
    /// <summary>
    /// Generates a random float number.
    /// </summary>
    /// <param name="min">Minimal float value generated.</param>
    /// <param name="max">Maximum float value generated.</param>
    /// <returns>A random float number.</returns>
    public float NextFloat(float min, float max)
    {
        return (float)(rnd.NextDouble() * (max - min) + min);
    }

    /// <summary>
    /// Function called when Earth is damaged by an Alien Shot.
    /// </summary>
    public void Damage()
    {
        CurrentHealth--;

        // At zero or below, the splash scene loads and this component is removed.
        if(CurrentHealth <= 0)
        {
            SceneManager.LoadScene("Splash_Screen");
            Destroy(this);
        }
    }
    
}
