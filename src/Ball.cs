/*
 * Runs a two-sided ball game: it caps the ball's speed, holds it on the current side of the court,
 * awards a point when it lands on a floor and ends the set. Collision callbacks and the airArea
 * trigger set flags, and Update and FixedUpdate act on them. onFloor and onFloorGO pass a landing
 * from OnCollisionEnter to Update, which scores it. currentPlayerSide is set by serves, landings
 * and the airArea trigger, and FixedUpdate uses it to clamp x. While sleepping is true the
 * rigidbody is held asleep each frame until any collision wakes it.
 */
using UnityEngine;

public class Ball : MonoBehaviour {

    public const float MAX_VEL = 5.75f;
    public const float MAX_VEL_FIRE = 8;

    /// <summary>
    /// A set ends once either player has at least this many points and leads by two or more. For
    /// example, 15-13 ends it, 15-14 does not, and the game goes on until, say, 16-14.
    /// </summary>
    public const int SET_POINTS = 15;

    public GameObject floorLeft;
    public GameObject floorRight;

    public Transform startLeft;
    public Transform startRight;

    public Player playerLeft;
    public     Player playerRight;
    public bool sleepping;

    bool onFloor;
    GameObject onFloorGO;

    Vector3 lastStart;

    public SphereCollider sphere;
    public GameObject leftGrid;
    public GameObject rightGrid;
    public BoxCollider net;
    public GameObject airArea;

    /// <summary>
    /// 1 keeps the ball at x ≥ sphere.radius (right half), -1 keeps it at x ≤ -sphere.radius (left
    /// half), and 0, set while inside airArea, applies no clamp.
    /// </summary>
    public int currentPlayerSide;

    public Lod2 lod;

    public bool inFire;
    public GameObject fire;
    /// <summary>
    /// Compared with Time.frameCount in OnCollisionEnter, so a collision in the same frame as this
    /// value does not put out the fire.
    /// </summary>
    public int fireFrame;

    public ParticleEmitter emitter;

    public AudioSource audioSource;
    public AudioSource audioRefereeSource;

    public AudioClip audioPass;
    public AudioClip audioTouch;
    public AudioClip audioFire;
    public AudioClip audioReferee;

    void Start () {
        onFloor = false;

        transform.position = startLeft.position;
        sleepping = true;


        playerLeft.ResetAll();
        playerRight.ResetAll();

        // Picks the serving side at random and moves the ball to that start, so the position set
        // above does not last.
        ResetAll();

        lastStart = transform.position;

        inFire = false;
    }

    public void PlayReferee(){
        audioRefereeSource.PlayOneShot (audioReferee);
    }

    void FixedUpdate () {
        // LIMIT VELOCITY
        if (rigidbody.velocity.magnitude > (inFire ? MAX_VEL_FIRE : MAX_VEL)) {
            rigidbody.velocity = rigidbody.velocity.normalized * (inFire ? MAX_VEL_FIRE : MAX_VEL);
        }

        // CONSTRAINS POSITION
        if (currentPlayerSide == 1) {
            // Pushes the ball back to the radius so it cannot cross the middle while it is
            // assigned to a side.
            if (transform.position.x < sphere.radius) {
                Vector3 position = transform.position;
                
                position.x = sphere.radius;
                
                transform.position = position;
            }
        }

        if (currentPlayerSide == -1) {
            if (transform.position.x > -sphere.radius) {
                Vector3 position = transform.position;
                
                position.x = -sphere.radius;
                
                transform.position = position;
            }
        }
    }

    // Update is called once per frame
    void Update () {

        if (!inFire) {
            emitter.ClearParticles ();
        }

        fire.SetActiveRecursively (inFire);

        // Sleep is called every frame, so the ball stays still until OnCollisionEnter clears the
        // flag.
        if (sleepping) {
            inFire = false;
            rigidbody.Sleep ();
        } else {
    
            // Landing on the left floor scores for the right player, who then serves from
            // startRight, and the reverse for the right floor.
            if (onFloor) {
        
                if (onFloorGO == floorLeft) {
                    transform.position = startRight.position;
                    currentPlayerSide = 1;
                    playerRight.points++;
                }
            
                if (onFloorGO == floorRight) {
                    transform.position = startLeft.position;
                    currentPlayerSide = -1;
                    playerLeft.points++;
                }
        
                lastStart = transform.position;
        
                // Only the awake branch checks onFloor, so no second point is counted until a
                // collision wakes the ball again.
                sleepping = true;
        
                playerLeft.ResetPosition ();
                playerRight.ResetPosition ();

                PlayReferee();
            }
        
            // Checked every awake frame, so the end state is set as soon as a point makes the lead
            // two.
            if (playerLeft.points >= SET_POINTS || playerRight.points >= SET_POINTS) {
                if (Mathf.Abs (playerLeft.points - playerRight.points) >= 2) {
                    if (lod.inteligenceON) {
                        lod.state = Lod2State.SINGLEPLAYEREND;
                    } else {
                        lod.state = Lod2State.MULTIPLAYEREND;
                    }
                }
            
            }
        
        }
    }

    void OnCollisionEnter (Collision collision) {
        sleepping = false;
        
        // Any collision ends the fire effect, except one in the same frame fireFrame was recorded.
        if (inFire && fireFrame != Time.frameCount) {
            inFire = false;
        }

        if (collision.gameObject == floorLeft || collision.gameObject == floorRight) {
            onFloor = true;
            onFloorGO = collision.gameObject;
        }

        if (collision.gameObject == floorLeft || collision.gameObject == floorRight ||
            collision.gameObject == leftGrid || collision.gameObject == rightGrid ||
            collision.collider == net) {

            audioSource.PlayOneShot(audioTouch);
        }
    }

    void OnCollisionExit (Collision collision) {
        if (collision.gameObject == floorLeft || collision.gameObject == floorRight) {
            onFloor = false;
            onFloorGO = collision.gameObject;
        }
    }

    void OnTriggerEnter (Collider collider) {

        if (collider.gameObject == airArea) {
            currentPlayerSide = 0;
        }

    }

    void OnTriggerExit (Collider collider) { 

        if (collider.gameObject == airArea) {

            // A ball leaving at exactly x = 0 keeps side 0, so no clamp applies.
            if (transform.position.x < 0) {
                currentPlayerSide = -1;
            } else if (transform.position.x > 0) {
                currentPlayerSide = 1;
            }
        }
    }


    public void ResetFirst () {

        currentPlayerSide = 1;
        transform.position = startRight.position;
        lastStart = transform.position;
        sleepping = true;     

        inFire = false;
        
    }

    public void ResetAll () {

        // The integer overload excludes the upper bound, so this is a coin flip between 0 and 1.
        if (Random.Range (0, 2) == 0) {
            //Player1 Send
            currentPlayerSide = -1;
            transform.position = startLeft.position;
        } else {
            //Player2 Send
            currentPlayerSide = 1;
            transform.position = startRight.position;
        }

        lastStart = transform.position;
        
        sleepping = true;     

        inFire = false;
    }

    public void ResetPosition () {

        // Restores the side of the last serve. A start at x = 0 counts as the right side.
        if (lastStart.x < 0) {
            currentPlayerSide = -1;
        } else {
            currentPlayerSide = 1;
        }

        transform.position = lastStart;
        sleepping = true;

        inFire = false;
    }
}
