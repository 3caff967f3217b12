/*
 * Drives an incoming missile. It flies toward the world origin, may curve around a point halfway
 * there, and is removed when it first hits a laser, Earth, a shield or a working satellite. Start
 * sets the straight-line velocity and the sprite flips. Path picks the curve, and Update applies
 * that curve each frame on top of the physics velocity.
 */
using UnityEngine;

public class Missile : MonoBehaviour
{
    private bool rotateTop = false;
    private bool rotateBot = false;

    private Vector3 rotationPoint;
    private Vector3 axis = new Vector3(0.0f, 0.0f, 1.0f);

    public float speed = 50.0f;

    /// <summary>
    /// Sign of the curve: +1 when spawned right of the origin, -1 when left, so the same path
    /// number bends the mirrored way on each side.
    /// </summary>
    private int xVal = 1;

    // Start is called before the first frame update
    void Start()
    {
        Vector3 dir = Vector3.zero - gameObject.transform.position;
        // Velocity points at the origin with magnitude 10 whatever the spawn distance; if nothing
        // hits the missile it is destroyed after 8 seconds.
        gameObject.GetComponent<Rigidbody2D>().velocity = new Vector2(dir.x, dir.y).normalized * 10.0f;
        Destroy(gameObject, 8);

        if(gameObject.transform.position.x > 0.0f)
        {
            xVal = 1;
            if(gameObject.transform.position.y > 0.0f)
            {
                gameObject.GetComponent<SpriteRenderer>().flipY = true;
            }
        }
        else
        {
            xVal = -1;
            gameObject.GetComponent<SpriteRenderer>().flipX = true;
            if (gameObject.transform.position.y > 0.0f)
            {
                gameObject.GetComponent<SpriteRenderer>().flipY = true;
            }
        }
    }

    // Update is called once per frame
    void Update()
    {
        if(rotateTop){
            // Degrees per second: with speed 50 and xVal -1 the top path turns -50 degrees each
            // second.
            transform.RotateAround(rotationPoint, axis, speed * xVal * Time.deltaTime);
        }
        else if(rotateBot){
            transform.RotateAround(rotationPoint, axis, -speed * xVal * Time.deltaTime);
        }
    }

    // Top path = 1, Bot path = 2
    // Missiles will pick a path to take when coming towards earth
    public void Path(int path)
    {
        if(path == 1)
        {
            rotateTop = true;
            // The pivot is the midpoint between the current position and the origin; a missile at
            // (8, 6) turns about (4, 3, 1). Path values other than 1 or 2 leave it flying
            // straight.
            rotationPoint = new Vector3(gameObject.transform.position.x/2, gameObject.transform.position.y/2, 1);
        }
        else if(path == 2)
        {
            rotateBot = true;
            rotationPoint = new Vector3(gameObject.transform.position.x/2, gameObject.transform.position.y/2, 1);
        }

    }

    // collisions
    private void OnTriggerEnter2D(Collider2D other)
    {
        // laser shot will destroy it
        if (other.tag.Equals("Laser"))
        {
            Destroy(other.gameObject);
            Destroy(gameObject);
        }

        // hit earth
        if (other.tag.Equals("Earth"))
        {
            Destroy(gameObject);
        }

        // hit satellite
        if (other.tag.Equals("Satellite") && !other.GetComponent<SatelliteAbilities>().IsDisabled())
        {
            // Only a working satellite stops the missile, and it is disabled by the hit; a
            // disabled satellite is passed through.
            Destroy(gameObject);
            other.gameObject.GetComponent<SatelliteAbilities>().Disable();

        }

        // hit shield
        if (other.tag.Equals("Shield"))
        {
            Destroy(gameObject);
        }
    }

}
