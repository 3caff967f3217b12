using UnityEngine;

public class Jam : MonoBehaviour
{
    public float growthSpeed = 0.03f;

    // Start is called before the first frame update
    void Start()
    {
        // Jam lasts ten seconds whether or not it finished growing.
        Destroy(gameObject, 10);
    }

    void FixedUpdate()
    {
        // Only the x scale is checked, so the final scale can pass 1 by up to one growthSpeed
        // step.
        if (gameObject.transform.localScale.x < 1)
        {
            transform.localScale += new Vector3(growthSpeed, growthSpeed, growthSpeed);
        }
    }
}
