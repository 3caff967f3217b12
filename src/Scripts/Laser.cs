using UnityEngine;

public class Laser : MonoBehaviour
{
    public AudioClip fireSound;
    // Start is called before the first frame update
    void Start()
    {
        // PlayClipAtPoint uses its own temporary source, so the sound outlives the laser.
        AudioSource.PlayClipAtPoint(fireSound, gameObject.transform.position);
        Destroy(gameObject, 2.0f);
    }

    void FixedUpdate()
    {
    }
}
