using UnityEngine;

public class Shield : MonoBehaviour
{
    public float life = 7.5f;

    // Start is called before the first frame update
    void Start()
    {
        // life is read once at Start, so later changes do not alter this shield's lifetime.
        Destroy(this.gameObject, life);
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
