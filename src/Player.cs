/*
 * Moves one player from four key flags that an input component writes each frame. Update turns the
 * flags into rigidbody velocity, FixedUpdate keeps the player on its own half, and the collision
 * handlers track floor contact and redirect the ball. A ball hit sets the ball's velocity
 * directly: at fire speed when the down key is held and fires remain, otherwise at normal speed.
 * ResetPosition returns the body to originalPosition, and ResetAll also clears the points.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[System.Serializable]
public class Player : MonoBehaviour
{
    public const float SIDE_VEL = 3f;
    public const float JUMP_VEL = 4.2f;
    public const int MAX_FIRES = 5;
    public PlayerSide side;
    public UnityEngine.GameObject floor;
    public Ball ball;
    public bool keyL;
    public bool keyR;
    public bool keyU;
    public bool keyD;
    public bool onFloor;
    public UnityEngine.Transform originalPosition;
    public int points;
    public Player opponent;
    public UnityEngine.SphereCollider head;
    public UnityEngine.SphereCollider body;
    public int fireCount;
    public virtual void Start()
    {
        onFloor = false;
        fireCount = 0;
    }
    public virtual void FixedUpdate()
    {
        // Keeps the position at least one body radius from x = 0 on the player's own side. For
        // example, with radius 0.5, a LEFT player at x = -0.2 is moved to -0.5.
        if (side == PlayerSide.LEFT) if (!(this.transform.position.x <= -body.radius))
            {
                UnityEngine.Vector3 position = this.transform.position;
                position.x = -body.radius;
                this.transform.position = position;
            }
        if (side == PlayerSide.RIGHT) if (!(this.transform.position.x >= body.radius))
            {
                UnityEngine.Vector3 position = this.transform.position;
                position.x = body.radius;
                this.transform.position = position;
            }
    }
    public virtual void Update()
    {
        // When both left and right are held, none of the three horizontal branches runs, so the
        // current x velocity is kept.
        if (keyL && !keyR)
        {
            UnityEngine.Vector3 velocity = this.rigidbody.velocity;
            velocity.x = -SIDE_VEL;
            this.rigidbody.velocity = velocity;
        }
        if (keyR && !keyL)
        {
            UnityEngine.Vector3 velocity = this.rigidbody.velocity;
            velocity.x = SIDE_VEL;
            this.rigidbody.velocity = velocity;
        }
        // A jump only starts while the floor contact reported by OnCollisionEnter is still open,
        // so holding up in the air does nothing.
        if (keyU && onFloor)
        {
            UnityEngine.Vector3 velocity = this.rigidbody.velocity;
            velocity.y = JUMP_VEL;
            this.rigidbody.velocity = velocity;
        }
        if (!keyL && !keyR)
        {
            UnityEngine.Vector3 velocity = this.rigidbody.velocity;
            velocity.x = 0;
            this.rigidbody.velocity = velocity;
        }
    }
    public virtual void OnCollisionEnter(UnityEngine.Collision collision)
    {
        UnityEngine.Vector3 dir;
        if (collision.gameObject == floor) onFloor = true; else if (collision.gameObject == ball.gameObject)
            {
                dir = new UnityEngine.Vector3(0, 0, 0);
                UnityEngine.ContactPoint[] contacts = collision.contacts;
                for (int i = 0; i < contacts.Length; i++)
                {
                    dir += contacts[i].normal;
                }
                // The contact normals are averaged, flattened to the xy plane and negated to give
                // the ball's new direction. If the normals cancel out, normalized returns zero and
                // the ball is stopped.
                dir.z = 0;
                dir /= collision.contacts.Length;
                dir = dir.normalized;
                dir = -dir;
                // A fire needs a ball not already in fire, the down key, and fewer than MAX_FIRES
                // fires this point. It is launched horizontally because y is zeroed before
                // renormalising.
                if (!ball.inFire && keyD && fireCount < MAX_FIRES)
                {
                    fireCount++;
                    ball.inFire = true;
                    ball.fireFrame = UnityEngine.Time.frameCount;
                    dir.y = 0;
                    dir = dir.normalized;
                    collision.gameObject.rigidbody.velocity = dir * Ball.MAX_VEL_FIRE;
                } else
                {
                    collision.gameObject.rigidbody.velocity = dir * Ball.MAX_VEL;
                }
                // The count is cleared after every touch when the opponent is computer-driven, so
                // the fire limit only binds between two keyboard players.
                if (opponent.GetComponent<PlayerInputIA>() && opponent.GetComponent<PlayerInputIA>().enabled) fireCount = 0;
                // A ball that is still in fire from an earlier shot also plays the fire sound.
                if (ball.inFire) ball.audioSource.PlayOneShot(ball.audioFire); else ball.audioSource.PlayOneShot(ball.audioPass);
            }
    }
    public virtual void OnCollisionExit(UnityEngine.Collision collision)
    {
        if (collision.gameObject == floor) onFloor = false;
    }
    public virtual void ResetAll()
    {
        ResetPosition();
        points = 0;
        fireCount = 0;
    }
    public virtual void ResetPosition()
    {
        this.transform.position = originalPosition.position;
        this.rigidbody.velocity = new UnityEngine.Vector3(0, 0, 0);
        fireCount = 0;
    }
    public virtual void Main()
    {
    }
}
