/*
 * Plays one side by computer. Each frame Update clears the key flags and picks serve, wait or
 * rally mode from whether the ball is asleep and where it lies, and the chosen handler sets flags
 * through left, right and jump. OnGame predicts where the falling ball will pass the head's
 * highest jump height, places the head so the return clears the net, and jumps when the jump and
 * the ball's fall would meet. The geometry uses negative x, treating the field's left edge as
 * -fieldWidth/2.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[System.Serializable]
[UnityEngine.RequireComponent(typeof(Player))]
public class PlayerInputIA : MonoBehaviour
{
    public UnityEngine.GameObject target;
    public Player player;
    private int touchesCount;
    /// <summary>
    /// dif is the x tolerance in world units for being at a target; difTime is the allowed mismatch
    /// in seconds between jump arrival and ball arrival.
    /// </summary>
    private float dif = 0.1f;
    private float difTime = 0.2f;
    private float error;
    private float timeToServe;
    public float maxJump;
    public float collisionBallY;
    public float collisionTime;
    public float collisionBallX;
    public float limitX;
    public float ballYonNet;
    public float collisionBallVY;
    public float theta;
    public float playerX;
    public float playerY;
    public float jumpTimeToCollide;
    public virtual void Awake()
    {
        // With time scale 0, Time.deltaTime is scaled to zero and physics stops, so the game stays
        // frozen until something raises the scale again.
        UnityEngine.Time.timeScale = 0;
    }
    public virtual void Start()
    {
        // Sets the range of the random serve offset: one third of the head radius on either side.
        error = this.headRadius() / 3;
    }
    public virtual void Update()
    {
        if (player == null) return;
        switch (player.side)
        {
            case PlayerSide.LEFT:
            {
                player.keyL = UnityEngine.Input.GetKey(UnityEngine.KeyCode.A);
                player.keyR = UnityEngine.Input.GetKey(UnityEngine.KeyCode.D);
                player.keyU = UnityEngine.Input.GetKey(UnityEngine.KeyCode.W);
                player.keyD = UnityEngine.Input.GetKey(UnityEngine.KeyCode.S);
                break;
            }
            case PlayerSide.RIGHT:
            {
                player.keyL = UnityEngine.Input.GetKey("left");
                player.keyR = UnityEngine.Input.GetKey("right");
                player.keyU = UnityEngine.Input.GetKey("up");
                player.keyD = UnityEngine.Input.GetKey("down");
                break;
            }
        }
        switch (player.side)
        {
            case PlayerSide.LEFT:
            {
                if (!(this.ballx() <= 0))
                {
                    touchesCount = 0;
                }
                break;
            }
            case PlayerSide.RIGHT:
            {
                if (!(this.ballx() >= 0))
                {
                    touchesCount = 0;
                }
                break;
            }
        }
        // All four flags are cleared here, so the decisions below start from nothing pressed and
        // only the helpers they call set keys.
        player.keyL = false;
        player.keyR = false;
        player.keyU = false;
        player.keyD = false;
        // Counts how long the ball has rested on the negative-x side. OnServe waits until this
        // passes one second, and the count restarts whenever the ball moves or leaves that side.
        if (player.ball.sleepping && !(this.ballx() >= 0))
        {
            timeToServe += UnityEngine.Time.deltaTime;
        } else
        {
            timeToServe = 0;
        }
        if (player.ball.sleepping)
        {
            if (player.side == PlayerSide.LEFT && this.ballx() > 0 || player.side == PlayerSide.RIGHT && !(this.ballx() >= 0))
            {
                this.OnOpponentServe();
            }
            if (player.side == PlayerSide.LEFT && this.ballx() < 0 || player.side == PlayerSide.RIGHT && !(this.ballx() <= 0))
            {
                if (!(timeToServe <= 1))
                {
                    this.OnServe();
                }
            }
        } else
        {
            // During a rally, play is attempted until the ball is at least one ball radius past
            // the centre on the positive side. Beyond that point the player returns to the waiting
            // spot.
            if (!(this.ballx() >= this.ballRadius()))
            {
                this.OnGame();
            } else
            {
                this.OnOpponentServe();
            }
        }
    }
    public virtual void left()
    {
        player.keyL = true;
        player.keyR = false;
    }
    public virtual void right()
    {
        player.keyL = false;
        player.keyR = true;
    }
    public virtual void jump()
    {
        player.keyU = true;
    }
    public virtual void moveto(float x)
    {
        // Steering uses the transform's x, while isAtPosX tests the head's x. The two only agree
        // if the head sits at the transform's x.
        if (!(this.transform.position.x >= x))
        {
            this.right();
        } else
        {
            {
                if (!(this.transform.position.x <= x))
                {
                    this.left();
                } else
                {
                    player.keyL = false;
                    player.keyR = false;
                }
            }
        }
    }
    public virtual int touches()
    {
        return touchesCount;
    }
    public virtual bool inAir()
    {
        return !player.onFloor;
    }
    public virtual float ballx()
    {
        return player.ball.transform.position.x;
    }
    public virtual float bally()
    {
        return player.ball.transform.position.y;
    }
    public virtual float ballvx()
    {
        return player.ball.rigidbody.velocity.x;
    }
    public virtual float ballvy()
    {
        return player.ball.rigidbody.velocity.y;
    }
    public virtual float posx()
    {
        return player.head.transform.position.x;
    }
    public virtual float posy()
    {
        return player.head.transform.position.y;
    }
    public virtual float bodyx()
    {
        return player.body.transform.position.x;
    }
    public virtual float bodyy()
    {
        return player.body.transform.position.y;
    }
    public virtual float oppx()
    {
        return player.opponent.head.transform.position.x;
    }
    public virtual float oppy()
    {
        return player.opponent.head.transform.position.y;
    }
    public virtual float headRadius()
    {
        return player.head.radius;
    }
    public virtual float bodyRadius()
    {
        return player.body.radius;
    }
    public virtual float ballRadius()
    {
        return player.ball.sphere.radius;
    }
    public virtual float fieldWidth()
    {
        return UnityEngine.Mathf.Abs(player.ball.leftGrid.transform.position.x - player.ball.rightGrid.transform.position.x);
    }
    public virtual float fieldY()
    {
        return player.ball.floorLeft.transform.position.y;
    }
    public virtual float g()
    {
        return -9.81f;
    }
    public virtual float jumpVel()
    {
        return Player.JUMP_VEL;
    }
    public virtual float netY()
    {
        // Height of the net top: the net centre y (a world height, like the floor's), plus half the
        // scaled collider height.
        return player.ball.net.transform.position.y + player.ball.net.size.y * player.ball.net.transform.localScale.y / 2;
    }
    public virtual bool isAtPosX(float targetx, float dif)
    {
        return this.posx() >= targetx - dif && this.posx() <= targetx + dif;
    }
    /// <summary>
    /// Acts as a deadband: with dif 0.1 and target -2, a head at -2.05 presses nothing, and because
    /// Update cleared the flags the player stops.
    /// </summary>
    public virtual void tryMoveTo(float targetx, float dif)
    {
        if (!this.isAtPosX(targetx, dif))
        {
            this.moveto(targetx);
        }
    }
    private float headYonFloor()
    {
        // Gives the head's height when the body rests on the floor: floor y plus body radius plus
        // the vertical head-to-body offset.
        return this.fieldY() + this.bodyRadius() + this.abs(this.posy() - this.bodyy());
    }
    public virtual void OnOpponentServe()
    {
        this.tryMoveTo(-this.fieldWidth() / 3, dif);
    }
    public virtual void OnServe()
    {
        // The target lies one head radius toward negative x from the ball, plus a random offset
        // drawn again every frame. With the ball at -3, radius 0.6 and error 0.2, it falls in
        // [-3.8, -3.4].
        float bx = this.ballx() - this.headRadius();
        bx += UnityEngine.Random.Range(-error, error);
        if (!this.isAtPosX(bx, dif))
        {
            this.moveto(bx);
        } else
        {
            this.jump();
        }
    }
    public virtual void OnGame()
    {
        // Apex of a jump from the floor is s0 + v0²/(2|g|). With s0 1.5, v0 4.2 and g -9.81, that
        // is 1.5 + 17.64/19.62 ≈ 2.4.
        maxJump = this.fromVgetMaxY(this.headYonFloor(), this.jumpVel(), this.g());
        collisionBallY = maxJump;
        // The larger root is the moment the ball comes down through the apex height. If the ball
        // never reaches that height, the square root gives NaN, and the test below then sends the
        // player to the waiting spot.
        collisionTime = this.maxArray(this.fromVgetT(collisionBallY, this.bally(), this.ballvy(), this.g()));
        collisionBallX = this.fromHgetX(this.ballx(), this.ballvx(), collisionTime);
        limitX = -this.fieldWidth() / 2 + this.ballRadius();
        // A predicted point past the left edge is mirrored as a wall bounce: with limit -4.7, a
        // prediction of -5.2 becomes -4.2.
        if (!(collisionBallX >= limitX))
        {
            collisionBallX = limitX + (limitX - collisionBallX);
        }
        ballYonNet = this.netY() + this.ballRadius() * 2;
        // This is the upward speed, √(2|g|Δh), that the ball needs to rise from the hit height to
        // two ball radii above the net top. Its ratio to Ball.MAX_VEL gives the launch angle,
        // since a hit sends the ball at MAX_VEL.
        collisionBallVY = this.fromVgetV0(ballYonNet, collisionBallY, this.g());
        theta = this.asin(collisionBallVY / Ball.MAX_VEL);
        // Places the head behind the ball along the launch direction. Horizontally this is two
        // thirds of the touching distance, and vertically it is the full distance times sin theta.
        playerX = collisionBallX - this.cos(theta) * (this.headRadius() + this.ballRadius()) * 2 / 3;
        playerY = collisionBallY - collisionBallVY / Ball.MAX_VEL * (this.headRadius() + this.ballRadius());
        // The smaller root is the first moment the rising head reaches playerY after a jump
        // starting now.
        jumpTimeToCollide = this.minArray(this.fromVgetT(playerY, this.headYonFloor(), this.jumpVel(), this.g()));
        if (collisionBallX >= 0 || !(collisionBallX >= -this.fieldWidth() / 2))
        {
            this.OnOpponentServe();
        } else
        {
            if (!(playerX >= -this.fieldWidth() / 2 + this.bodyRadius() * 1.5f))
            {
                playerX = -this.fieldWidth() / 2 + this.bodyRadius() * 1.5f;
            }
            this.tryMoveTo(playerX, dif);
            // A jump is pressed once a jump started now would reach the hit point within 0.2 s of
            // the ball. Player.Update ignores it unless the player is on the floor.
            if (!(this.abs(jumpTimeToCollide - collisionTime) >= difTime))
            {
                this.jump();
            }
        }
    }
    private float fromVgetV0(float smax, float s0, float g)
    {
        return -g * this.sqrt((smax - s0) / (-g / 2));
    }
    private float fromHgetX(float s0, float v, float t)
    {
        return s0 + v * t;
    }
    /// <summary>
    /// Solves s = s0 + v0·t + g·t²/2 for t and returns both roots. A negative value under the root
    /// yields NaN in both.
    /// </summary>
    private float[] fromVgetT(float s, float s0, float v0, float g)
    {
        float delta = this.sqrt(this.pow2(v0) - 2 * g * (s0 - s));
        return new float[]{(-v0 + delta) / g, (-v0 - delta) / g};
    }
    private float fromVgetMaxY(float s0, float v0, float g)
    {
        return s0 + v0 * (-v0 / g) + g * this.pow2(-v0 / g) / 2;
    }
    private float pow2(float a)
    {
        return a * a;
    }
    private float sqrt(float a)
    {
        return UnityEngine.Mathf.Sqrt(a);
    }
    private float abs(float a)
    {
        return UnityEngine.Mathf.Abs(a);
    }
    private float maxArray(float[] array)
    {
        float max = array[0];
        for (int i = 0; i < array.Length; i++)
        {
            float n = array[i];
            if (!(n <= max))
            {
                max = n;
            }
        }
        return max;
    }
    private float minArray(float[] array)
    {
        float min = array[0];
        for (int i = 0; i < array.Length; i++)
        {
            float n = array[i];
            if (!(n >= min))
            {
                min = n;
            }
        }
        return min;
    }
    public virtual float pow(float a, float b)
    {
        return UnityEngine.Mathf.Pow(a, b);
    }
    public virtual float cos(float a)
    {
        return UnityEngine.Mathf.Cos(a);
    }
    public virtual float sin(float a)
    {
        return UnityEngine.Mathf.Sin(a);
    }
    public virtual float asin(float a)
    {
        return UnityEngine.Mathf.Asin(a);
    }
    public virtual void Main()
    {
    }
}
