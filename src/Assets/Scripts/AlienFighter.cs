using UnityEngine;

public class AlienFighter : MonoBehaviour
{
    Earth earth;
    Score score;

    public float speed = 5.0f;
    public int points = 10;

    // Start is called before the first frame update
    void Start()
    {
        Vector3 dir = earth.transform.position - gameObject.transform.position;
        gameObject.GetComponent<Rigidbody2D>().velocity = new Vector2(dir.x, dir.y).normalized * speed;
    }

    /// <summary>
    /// Sets the Earth the fighter flies at.
    /// </summary>
    /// <param name="earth">The Earth in the scene.</param>
    public void SetEarth(Earth earth)
    {
        this.earth = earth;
    }

    /// <summary>
    /// Sets the score that a shot down fighter adds to.
    /// </summary>
    /// <param name="score">The Score in the scene.</param>
    public void SetScore(Score score)
    {
        this.score = score;
    }

    // collisions
    private void OnTriggerEnter2D(Collider2D other)
    {
        // laser shot will destroy it
        if (other.tag.Equals("Laser"))
        {
            Destroy(other.gameObject);
            Destroy(gameObject);
            score.Add(points);
        }

        // hit earth
        if (other.tag.Equals("Earth"))
        {
            earth.Damage();
            Destroy(gameObject);
        }
    }
}
