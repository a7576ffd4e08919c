/*
 * Runs a galloping animal along a waypoint course once a shared PlayerPrefs flag is set. Awake
 * starts a random idle loop and picks a top speed for this instance. Each FixedUpdate then checks
 * that "start" reads 1, switches to a fast gallop, jumps at tagged obstacles ahead and calls
 * Accell to steer toward the current waypoint. WPindexPointer is only read here.
 */
using System;
using UnityEngine;

/// <summary>
/// Idles until the shared "start" pref is 1, then gallops toward waypoints[WPindexPointer], taken
/// round the course, since the trigger scripts wrap the index only in their Update.
/// </summary>
public class automove : MonoBehaviour
{
    private float currentSpeed;
    private Transform waypoint;
    public Transform[] waypoints;
    public int WPindexPointer;
    public float accel = 0.8f;
    public float speedLimit = 10f;
    public float minSpeed = 1f;
    public float rotationDamping = 25f;

    string[] idleClips = new string[] { "Idlle", "Idle01", "Idle02", "Idle03" };

    private void Awake()
    {
        string name = idleClips[UnityEngine.Random.Range(0, idleClips.Length)];
        GetComponent<Animation>()[name].speed = 0.5f;
        GetComponent<Animation>().Play(name);
        GetComponent<Animation>().wrapMode = WrapMode.Loop;
        // Jump plays once on layer 1, so it overlays the looping gallop instead of replacing it.
        GetComponent<Animation>()["Jump"].wrapMode = WrapMode.Once;
        GetComponent<Animation>()["Jump"].layer = 1;
        // The integer Range excludes its max, so the top speed is a whole number from 25 to 29.
        speedLimit = UnityEngine.Random.Range(25, 30);
    }

    private void FixedUpdate()
    {
        if (PlayerPrefs.GetInt("start") == 1)
        {
            GetComponent<Animation>()["Gallop"].speed = 2f;
            GetComponent<Animation>().CrossFade("Gallop", 0.2f);
            
            RaycastHit hit;
            Vector3 rayDirection = transform.TransformDirection(Vector3.forward);
            if (Physics.Raycast(transform.position, rayDirection, out hit, 20f))
            {
                if (hit.collider.tag == "obstacle")
                {
                    GetComponent<Animation>().CrossFade("Jump", 0.2f);
                }
            }
            // The modulo wraps the index, so with 5 waypoints an index of 7 targets waypoints[2].
            waypoint = waypoints[WPindexPointer % waypoints.Length];
            this.Accell();
        }
    }

    private void Accell()
    {
        Quaternion rotation = Quaternion.LookRotation(waypoint.position - transform.position);
        transform.rotation = Quaternion.Lerp(transform.rotation, rotation, Time.deltaTime * rotationDamping);
        // Speed grows by accel squared each step, 0.64 by default, so a limit of 25 is reached in
        // 40 steps. The move uses the speed from before the clamp.
        currentSpeed = currentSpeed + (accel * accel);
        transform.Translate(0f, 0f, Time.deltaTime * currentSpeed);
        if (currentSpeed >= speedLimit)
        {
            currentSpeed = speedLimit;
        }
    }
}
