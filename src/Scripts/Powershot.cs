using UnityEngine;


// This class handles powershot and the missile shot.
public class Powershot : MonoBehaviour
{
    public AudioClip fireSound;

    // Start is called before the first frame update
    void Start()
    {
        Vector3 dir = Vector3.zero - gameObject.transform.position;
        // Moves toward the origin at 4 units per second. Unlike Missile it sets no lifetime, so
        // only the collisions below remove it.
        gameObject.GetComponent<Rigidbody2D>().velocity = new Vector2(dir.x, dir.y).normalized * 4.0f;
        if (gameObject.transform.position.x < 0.0f)
        {
            gameObject.GetComponent<SpriteRenderer>().flipX = true;
        }
        AudioSource.PlayClipAtPoint(fireSound, gameObject.transform.position);
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        // if hits a normal laser shot
        if(other.tag.Equals("Laser"))
        {
            Destroy(other.gameObject);
        }

        // hit earth
        if(other.tag.Equals("Earth"))
        {
            Destroy(gameObject);
        }

        // hit satellite
        if(other.tag.Equals("Satellite") && !other.GetComponent<SatelliteAbilities>().IsDisabled())
        {
            Destroy(gameObject);
            other.gameObject.GetComponent<SatelliteAbilities>().Disable();

        }

        // hit shield
        if(other.tag.Equals("Shield"))
        {
            Destroy(gameObject);
        }


    }
}
