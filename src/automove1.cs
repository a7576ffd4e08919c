/*
 * Runs a galloping animal around a waypoint loop from the first physics step, with no start gate.
 * Each FixedUpdate gallops and casts a ray ahead. While anything lies within 18 units, it moves to
 * the next waypoint, at most once every x seconds. Accell then turns toward that waypoint and
 * speeds up.
 */
using System;
using UnityEngine;

public class automove1 : MonoBehaviour
{
    private float newtime;
    public float x = 0.8f;
    private float stoptime;
    private float currentSpeed;
    private Transform waypoint;
    public Transform[] waypoints;
    private int WPindexPointer;
    public float accel = 0.8f;
    private float speedLimit = 10f;
    public float minSpeed = 1f;
    public float rotationDamping = 25f;
    private bool smoothRotation = true;
    string[] idleClips = new string[] { "longidle", "Idlle", "Idle01", "Idle02" };


    private void Awake()
    {
        string name = idleClips[UnityEngine.Random.Range(0, idleClips.Length)];
        GetComponent<Animation>()[name].speed = 0.5f;
        GetComponent<Animation>().Play(name);
        GetComponent<Animation>().wrapMode = WrapMode.Loop;

        GetComponent<Animation>()["Jump"].wrapMode = WrapMode.Once;
        GetComponent<Animation>()["Jump"].layer = 1;
        // This gives a whole-number top speed from 20 to 29, since the integer Range excludes 30.
        speedLimit = UnityEngine.Random.Range(20, 30);
    }

    private void FixedUpdate()
    {
        GetComponent<Animation>()["Gallop"].speed = 2f;
        GetComponent<Animation>().CrossFade("Gallop", 0.2f);

        RaycastHit hit;
        Vector3 rayDirection = transform.TransformDirection(Vector3.forward);
        if (Physics.Raycast(transform.position, rayDirection, out hit, 18f))
        {
            if (hit.collider.tag == "obstacle")
            {
                GetComponent<Animation>().CrossFade("Jump", 0.2f);
            }
            // newtime starts at 0, so the first hit advances the index at once. If the ray stays
            // blocked, the index advances every x seconds, which is 0.8 by default.
            if (Time.time > newtime)
            {
                newtime = Time.time + x;
                WPindexPointer++;
            }
            // After the last waypoint the index goes back to the first, so the waypoints form a
            // closed loop.
            if (WPindexPointer >= waypoints.Length)
            {
                WPindexPointer = 0;
            }
        }
        waypoint = waypoints[WPindexPointer];
        this.Accell();
        stoptime = Time.time;
    }

    private void Accell()
    {
        // With no waypoint assigned, turning is skipped but the animal still speeds up straight
        // ahead.
        if (waypoint && smoothRotation)
        {
            Quaternion rotation = Quaternion.LookRotation(waypoint.position - transform.position);
            transform.rotation = Quaternion.Slerp(transform.rotation, rotation, Time.deltaTime * rotationDamping);
        }
        currentSpeed = currentSpeed + (accel * accel);
        transform.Translate(0f, 0f, Time.deltaTime * currentSpeed);
        if (currentSpeed >= speedLimit)
        {
            currentSpeed = speedLimit;
        }
    }
}
