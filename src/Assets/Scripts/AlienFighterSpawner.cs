/*
 * Drives an enemy ship that flies toward the world origin, releasing waves of AlienFighter prefabs
 * on a timer. Once it is near the centre it halts and fires missiles or power shots on a second
 * timer. Update chooses between the two phases with isMoving, and both phases share one timer and
 * one random generator. Laser hits count health down; at zero the ship jumps to a side, heads
 * inward again and adds to the score, which restarts the cycle.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class AlienFighterSpawner : MonoBehaviour
{
    Earth earth;
    Score score;

    public Rigidbody2D AlienFighterPrefab;
    public Rigidbody2D missile;
    public Rigidbody2D powerShot;

    public float FighterSpawnFrequency;
    public float attackSpeed = 1;
    public int FighterSpawnCount;

    public Rect Area;
    public AudioClip arrivalSound;
    public AudioClip explosionSound;
    private List<AlienFighter> alienFighters = new List<AlienFighter>();

    float timeSinceLastSpawn;
    bool isMoving = true;
    System.Random rnd = new System.Random();

    /// <summary>
    /// Number of Laser hits left before the ship is reset; OnTriggerEnter2D restores it to 75 after
    /// each defeat.
    /// </summary>
    int health = 75;

    private void Start()
    {
        earth = GameObject.Find("Earth").GetComponent<Earth>();
        score = GameObject.Find("Score").GetComponent<Score>();

        // Normalizing gives a speed of 1 toward the origin: from (30, 40) the velocity is (-0.6,
        // -0.8).
        var dir = new Vector2(-transform.position.x, -transform.position.y).normalized;
        gameObject.GetComponent<Rigidbody2D>().velocity = dir;
    }

    private void Update()
    {
        // The timer is not cleared when the ship stops, so the first shot can fire at once if the
        // spawn wait already passed attackSpeed.
        timeSinceLastSpawn += Time.deltaTime;
        if (isMoving)
        {
            //Makes spawner stop.
            if(transform.position.x > 0 && transform.position.x < 16|| transform.position.x < 0 && transform.position.x > -16)
            {
                // The halt band is 0 < |x| < 16; x of exactly 0 does not match.
                gameObject.GetComponent<Rigidbody2D>().velocity = Vector2.zero;
                isMoving = false;
            }
            //Spawns AlienFighters.
            else if (timeSinceLastSpawn >= FighterSpawnFrequency)
            {
                for (int i = 0; i < FighterSpawnCount; i++)
                {
                    // getRandomPositionInArea yields x of ±96 and an integer y from -54 to 53, so
                    // halving places fighters at x ±48 and y between -27 and 26.5.
                    Vector3 pos = getRandomPositionInArea() / 2;
                    var go = Instantiate(AlienFighterPrefab, pos, transform.rotation);
                    var af = go.GetComponent<AlienFighter>();
                    af.SetEarth(earth);
                    af.SetScore(score);
                }
                timeSinceLastSpawn = 0;
            }
        }
        else //Makes spawner shoot.
        {
            if (timeSinceLastSpawn >= attackSpeed)
            {
                var newPos = transform.position;
                var newRotation = transform.rotation;
                // Next(1, 10) returns 1 to 9, so a power shot is chosen with odds of 1 in 9.
                int attack = rnd.Next(1, 10);

                if (attack == 3)
                {
                    Instantiate(powerShot, transform.position, transform.rotation);
                }
                else
                {
                    //Determines whether the missile is launched above or below the spawner.
                    attack = rnd.Next(1, 3);
                    // This roll returns only 1 or 2. A 1 launches the missile 5 units above with a
                    // +45 degree tilt, a 2 launches it 5 below with a -45 tilt, and the same value
                    // goes to Missile.Path.
                    if (attack == 1)
                    {
                        newPos.y += 5;
                        newRotation *= Quaternion.Euler(0, 0, 45);
                    }
                    else if(attack == 2)
                    {
                        newPos.y -= 5;
                        newRotation *= Quaternion.Euler(0, 0, -45);
                    }

                    var newMissile = Instantiate(missile, newPos, newRotation);
                    var missileScript = newMissile.GetComponent<Missile>();
                    missileScript.Path(attack);
                }
                timeSinceLastSpawn = 0;
            }
        }  
    }

    /// <summary>
    /// Chooses random starting point for the Alien Fighters.
    /// </summary>
    /// <returns>A 3D Vector.</returns>
    Vector3 getRandomPositionInArea()
    {
        var position = new Vector3();

        position.y = rnd.Next(-54, 54);

        if(rnd.Next(0, 2) == 1)
        {
            position.x = -96;
        }
        else
        {
            position.x = 96;
        }

        return position;
    }

    /// <summary>
    /// Generates a random float number.
    /// </summary>
    /// <param name="min">Minimal float value generated.</param>
    /// <param name="max">Maximum float value generated.</param>
    /// <returns>A random float number.</returns>
    public float NextFloat(float min, float max)
    {
        // Maps NextDouble's [0, 1) onto [min, max): with min 2, max 5 and a draw of 0.5 the result
        // is 3.5.
        return (float)(rnd.NextDouble() * (max - min) + min);
    }

    /// <summary>
    /// Reduces the health of the Alien Weapon Spawner.
    /// </summary>
    /// <param name="other">The shot that connects with the Spawner.</param>
    private void OnTriggerEnter2D(Collider2D other)
    {
        // Only Laser-tagged colliders count, and the laser is destroyed so it cannot hit again.
        if (other.tag.Equals("Laser"))
        {
            Destroy(other.gameObject);
            health--;

            if (health <= 0)
            {
                AudioSource.PlayClipAtPoint(explosionSound, Camera.main.transform.position);
                Vector3 respawnPosition = transform.position;
                health = 75;
                
                // The respawn keeps the current y and picks x of 45 or -45, flipping the sprite on
                // the left side. The new velocity then points back toward the origin, so Update
                // halts the ship again inside the band.
                if (rnd.Next(0, 2) == 1)
                {
                    respawnPosition.x = 45;
                    gameObject.GetComponent<SpriteRenderer>().flipX = false;
                }
                else
                {
                    respawnPosition.x = -45;
                    gameObject.GetComponent<SpriteRenderer>().flipX = true;
                }

                transform.position = respawnPosition;
                isMoving = true;
                    
                var dir = new Vector2(-transform.position.x, -transform.position.y).normalized;
                gameObject.GetComponent<Rigidbody2D>().velocity = dir;

                score.Add(150);
            }
        }
    }

}
