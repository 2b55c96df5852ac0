using System;
using UnityEngine;
using UnityScript.Lang;
using Boo.Lang;

/// <summary>
/// Moves one side's character from its four key flags and gives the ball its bounce.
/// </summary>
[System.Serializable]
public class Player : MonoBehaviour
{
    /// <summary>
    /// Update writes the literal 3 instead of SIDE_VEL, so changing this constant alone does
    /// nothing.
    /// </summary>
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
        // Keeps each player on its own half: a left player's centre stays at or below
        // -body.radius, and a right player's at or above +body.radius.
        if (side == PlayerSide.LEFT) if (!(this.transform.position.x <= -body.radius))
            {
                float clampedX;
                UnityEngine.Vector3 position;
                clampedX = -body.radius;
                position = ((UnityEngine.Vector3)this.transform.position);
                position.x = clampedX;
                this.transform.position = position;
            }
        if (side == PlayerSide.RIGHT) if (!(this.transform.position.x >= body.radius))
            {
                float clampedX = body.radius;
                UnityEngine.Vector3 position = ((UnityEngine.Vector3)this.transform.position);
                position.x = clampedX;
                this.transform.position = position;
            }
    }
    public virtual void Update()
    {
        // When both left and right are held, neither branch runs, and the block at the end does
        // not run either, so x velocity keeps its last value.
        if (keyL && !keyR)
        {
            float newVelocity;
            UnityEngine.Vector3 velocity;
            newVelocity = -3f;
            velocity = ((UnityEngine.Vector3)this.rigidbody.velocity);
            velocity.x = newVelocity;
            this.rigidbody.velocity = velocity;
        }
        if (keyR && !keyL)
        {
            float newVelocity = 3f;
            UnityEngine.Vector3 velocity = ((UnityEngine.Vector3)this.rigidbody.velocity);
            velocity.x = newVelocity;
            this.rigidbody.velocity = velocity;
        }
        // onFloor is set by floor collisions, so holding up only relaunches after the player
        // touches the floor again.
        if (keyU && onFloor)
        {
            float newVelocity = JUMP_VEL;
            UnityEngine.Vector3 velocity = ((UnityEngine.Vector3)this.rigidbody.velocity);
            velocity.y = newVelocity;
            this.rigidbody.velocity = velocity;
        }
        if (!keyL && !keyR)
        {
            int newVelocity = 0;
            UnityEngine.Vector3 velocity = ((UnityEngine.Vector3)this.rigidbody.velocity);
            velocity.x = newVelocity;
            this.rigidbody.velocity = velocity;
        }
    }
    public virtual void OnCollisionEnter(UnityEngine.Collision collision)
    {
        UnityEngine.Vector3 dir;
        // The floor check comes first, so the ball branch only runs for the configured ball
        // object.
        if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(collision.gameObject, floor)) onFloor = true; else if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(collision.gameObject, ball.gameObject))
            {
                dir = new UnityEngine.Vector3(((float)0), ((float)0), ((float)0));
                UnityEngine.ContactPoint[] contacts = collision.contacts;
                for (int i = 0; i < contacts.Length; i++)
                {
                    dir += contacts[i].normal;
                }
                dir.z = ((float)0);
                // Averaging the contact normals gives a single push direction; z is zeroed first
                // so play stays in the x-y plane.
                dir /= (float)collision.contacts.Length;
                dir = dir.normalized;
                // The normals point toward this player, so negating them sends the ball away.
                dir = -dir;
                // A fire shot needs down held, the ball not already in fire, and fewer than
                // MAX_FIRES (5) fires used.
                if (!ball.inFire && keyD && fireCount < MAX_FIRES)
                {
                    global::System.Object value;
                    fireCount++;
                    ball.inFire = true;
                    ball.fireFrame = UnityEngine.Time.frameCount;
                    // A fire shot is flattened to horizontal and sent at speed 8, against 5.75 for
                    // a normal pass.
                    dir.y = ((float)0);
                    dir = dir.normalized;
                    value = UnityScript.Lang.UnityRuntimeServices.GetProperty(collision.gameObject, "rigidbody");
                    UnityEngine.Vector3 velocity = dir * 8f;
                    Boo.Lang.Runtime.RuntimeServices.SetProperty(value, "velocity", velocity as object);
                    {
                        // Writes the changed velocity back through the dynamic runtime so that the
                        // value-type change sticks.
                        UnityScript.Lang.UnityRuntimeServices.ValueTypeChange change = new UnityScript.Lang.UnityRuntimeServices.MemberValueTypeChange(collision.gameObject, "rigidbody", value);
                        UnityScript.Lang.UnityRuntimeServices.PropagateValueTypeChanges(new UnityScript.Lang.UnityRuntimeServices.ValueTypeChange[]{change});
                    }
                } else
                {
                    global::System.Object value;
                    value = UnityScript.Lang.UnityRuntimeServices.GetProperty(collision.gameObject, "rigidbody");
                    UnityEngine.Vector3 velocity = dir * 5.75f;
                    Boo.Lang.Runtime.RuntimeServices.SetProperty(value, "velocity", velocity as object);
                    {
                        UnityScript.Lang.UnityRuntimeServices.ValueTypeChange change = new UnityScript.Lang.UnityRuntimeServices.MemberValueTypeChange(collision.gameObject, "rigidbody", value);
                        UnityScript.Lang.UnityRuntimeServices.PropagateValueTypeChanges(new UnityScript.Lang.UnityRuntimeServices.ValueTypeChange[]{change});
                    }
                }
                // Against an enabled computer opponent the fire count resets on every touch, so
                // the fire limit only binds in games between two humans.
                if (Boo.Lang.Runtime.RuntimeServices.ToBool(opponent.GetComponent(typeof(PlayerInputIA))) && Boo.Lang.Runtime.RuntimeServices.ToBool(UnityScript.Lang.UnityRuntimeServices.GetProperty(opponent.GetComponent(typeof(PlayerInputIA)), "enabled"))) fireCount = 0;
                if (ball.inFire) ball.audioSource.PlayOneShot(ball.audioFire as UnityEngine.AudioClip); else ball.audioSource.PlayOneShot(ball.audioPass as UnityEngine.AudioClip);
            }
    }
    public virtual void OnCollisionExit(UnityEngine.Collision collision)
    {
        if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(collision.gameObject, floor)) onFloor = false;
    }
    public virtual void ResetAll()
    {
        ResetPosition();
        points = 0;
        fireCount = 0;
    }
    /// <summary>
    /// Also clears fireCount, so a new point starts with the full allowance of fires.
    /// </summary>
    public virtual void ResetPosition()
    {
        this.transform.position = originalPosition.position;
        this.rigidbody.velocity = new UnityEngine.Vector3(((float)0), ((float)0), ((float)0));
        fireCount = 0;
    }
    public virtual void Main()
    {
    }
}
