/*
 * Makes this body hop when the player's points rise: Update watches the score, then for about a
 * second sets a random upward velocity whenever a collision marks it grounded.
 */
using System;
using UnityEngine;

[Serializable]
public class Audience : MonoBehaviour
{
    public Player player;
    
    int lastPoints;
    
    bool onFloor;
    bool jumping;
    float timeJumping;
    float maxTimeJumping = 1;
    
    public virtual void Update()
    {
        if (jumping)
        {
            if (onFloor)
            {
                // Float overload, so any speed from 0 to 2.1 inclusive; re-rolled every grounded
                // frame.
                float jumpSpeed = UnityEngine.Random.Range(0, 2.1f);
                Vector3 velo = GetComponent<Rigidbody>().velocity;
                velo.y = jumpSpeed;
                GetComponent<Rigidbody>().velocity = velo;

            }

            timeJumping += Time.deltaTime;
            if (timeJumping <= maxTimeJumping)
            {
                return;
            }
            jumping = false;
        }
        else
        {
            int rsPoints = player.points;
            if (rsPoints > lastPoints)
            {
                jumping = true;
                timeJumping = 0;
            }
            // Not updated while jumping, so points gained mid-jump start another jump once this
            // one ends.
            lastPoints = rsPoints;
        }
    }
    
    public virtual void OnCollisionEnter()
    {
        // Any contact counts as floor here.
        onFloor = true;
    }
    
    public virtual void OnCollisionExit()
    {
        onFloor = false;
    }
}
