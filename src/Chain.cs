/*
 * Grows a chain upward from the player while it is fired, and snaps it back to zero height at the
 * player otherwise. The static IsFired is set by Fire1 here and cleared by ChainCollision.
 */
using UnityEngine;

public class Chain : MonoBehaviour
{
    public Transform player;
    public static bool IsFired;
    public float speed = 2f;

    void Start()
    {
        IsFired = false;
    }

    void Update()
    {
        if (Input.GetButtonDown("Fire1"))
        {
            IsFired = true;
        }

        //move chain vertically
        if (IsFired)
        {            
            // Only the y scale grows, by speed per second; with speed 2, half a second adds 1.
            transform.localScale = transform.localScale + Vector3.up * Time.deltaTime * speed;
        }
        else    // reset chain to the player
        {           
            transform.position = player.position;
            transform.localScale = new Vector3(1, 0, 1);
        }
    }
}
