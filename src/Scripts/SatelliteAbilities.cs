/*
 * Runs one satellite's actions and its damage timer. ShotgunBlast, Shield and Jam spawn prefabs
 * aimed away from the origin. Shield and Jam also add to a shared cooldown that Update counts
 * down. After Disable the satellite stays disabled until RepairTime seconds pass in Update, then
 * calls Satellite.Fix, matching Disable's call to Satellite.Disable.
 */
using UnityEngine;

public class SatelliteAbilities : MonoBehaviour
{
    public bool Cooldown = false;
    public float CooldownRemaining = 0.0f;
    public float CurrentRepairTime = 0.0f;
    public float RepairTime = 5.0f;
    public float ShotSpeed = 10.0f;
    public float ShootCooldown = 1.0f;
    public float ShieldCooldown = 5.0f;
    public float JamCooldown = 10.0f;

    public Transform shotSpawn;
    public Rigidbody2D shot;
    public Rigidbody2D shield;
    public Rigidbody2D jam;

    public bool Disabled = false;

    System.Random rnd = new System.Random();

    private System.Guid ID;

    // Start is called before the first frame update
    void Start()
    {
        // get a unique id
        ID = System.Guid.NewGuid();

        Disabled = false;
        CurrentRepairTime = 0.0f;
    }

    // Update is called once per frame
    void Update()
    {

        // ability cooldown
        if (Cooldown)
        {
            LowerCooldown();
        }

        // if disabled, repair over time
        if (Disabled)
        {
            repair();
        }
        
    }
    
    // Gets the angle between the mouse and satellite, and then rotate towards it
    private void FaceMouse()
    {
        // mouse position
        Vector3 pos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        pos.x -= transform.position.x;
        pos.y -= transform.position.y;
        pos.z -= transform.position.z;

        // Each call closes 2.5% of the remaining angle to the mouse, so repeated calls ease the
        // rotation in.
        float angle = Mathf.Atan2(pos.y, pos.x) * Mathf.Rad2Deg;

        // Smoothly rotates to mouse position
        transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.Euler(0, 0, angle), 0.025f);
    }
    
    private void LowerCooldown()
    {
        // Once the time reaches zero or below it is clamped to 0 and the flag clears, so overshoot
        // from a long frame is not carried into the next cooldown.
        if (CooldownRemaining > 0)
        {
            CooldownRemaining -= Time.deltaTime;
        }
        else
        {
            Cooldown = false;
            CooldownRemaining = 0;
        }
    } 
    
    // repairs the satellite once the repair time has passed
    private void repair()
    {
        // With RepairTime 5 the satellite comes back after 5 seconds of summed frame time; the
        // counter resets to 0 for the next disable.
        CurrentRepairTime += Time.deltaTime;
        if(CurrentRepairTime >= RepairTime)
        {
            CurrentRepairTime = 0;
            Disabled = false;
            GetComponent<Satellite>().Fix();
        }
    }

    public void ShotgunBlast()
    {
        if(!Disabled)
        {
            // Fires 35 pellets at once, only while working; this action adds no cooldown.
            for (int i = 0; i < 35; i++)
            {
                Rigidbody2D clone = Instantiate(shot, shotSpawn.position, transform.rotation);
                Vector3 dir = transform.position;
                // Adding the unit vector pushes the aim point one unit farther out along the line
                // from the origin through the satellite, so pellets head outward.
                dir = dir + dir.normalized;
                Vector2 rndVec = new Vector2();
                // Next(-3, 3) returns an integer from -3 to 2, so each axis of the aim point
                // shifts by that much.
                rndVec.x = dir.x + rnd.Next(-3, 3);
                rndVec.y = dir.y + rnd.Next(-3, 3);
                float angle = Mathf.Atan2(rndVec.y, rndVec.x) * Mathf.Rad2Deg;
                clone.transform.rotation = Quaternion.Euler(0, 0, angle);
                // Next(7, 10) gives 7, 8 or 9, so speed is 1.4, 1.6 or 1.8 times ShotSpeed; that
                // is 14, 16 or 18 with the default 10.
                clone.GetComponent<Rigidbody2D>().velocity = rndVec.normalized * (ShotSpeed * (rnd.Next(7, 10) / 5f));
            }
        }
    }

    public void Shield()
    {
        Vector3 dir = transform.position;
        dir = dir + dir.normalized;
        float angle = Mathf.Atan2(dir.y, dir.x) * Mathf.Rad2Deg;
        Quaternion rotation = Quaternion.Euler(0, 0, angle);
        // The offset is a unit vector that includes a z of -1, so the shield sits less than one
        // unit out from the satellite in the plane, at a lower z.
        Vector3 spawn = gameObject.transform.position + (new Vector3(dir.x, dir.y, -1.0f)).normalized;
        Rigidbody2D clone = Instantiate(shield, spawn, rotation);
        // Parenting makes the shield follow the satellite along its orbit.
        clone.transform.parent = gameObject.transform;
        // Time is added, not set, so using Shield and then Jam before the cooldown ends gives 5 +
        // 10 = 15 seconds.
        CooldownRemaining += ShieldCooldown;
        Cooldown = true;
    }

    public void Jam()
    {
        Vector3 spawn = new Vector3(transform.position.x, transform.position.y, -1.0f);
        Rigidbody2D clone = Instantiate(jam, spawn, transform.rotation);
        clone.transform.parent = gameObject.transform;
        CooldownRemaining += JamCooldown;
        Cooldown = true;
    }

    public void Disable()
    {
        // The flag is set first, so IsDisabled is true at once; Missile and Powershot check it
        // before disabling a satellite.
        Disabled = true;
        GetComponent<Satellite>().Disable();
    }

    public bool IsDisabled()
    {
        return Disabled;
    }


}
