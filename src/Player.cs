/*
 * Turns touch swipes into four-way attacks for the player. While enabled it listens to LeanTouch
 * swipe events. A swipe during live play is classified by its dominant axis, which sets the shared
 * GameManager facing, plays the matching attack animation and tries to fire. Firing is
 * rate-limited by a countdown that Update lowers every frame.
 */
using UnityEngine;
using Lean;

public class Player : MonoBehaviour
{

    public Sprite[] playerSprites;
    private Sprite sprite;

    bool facingRight_ = false;




    public Arrow arrow;
    public float fireRate;
    public Transform firePosition;

    private Player player;

    private float canIFire;
    private bool _canIFire;



    private Animator animator;



    private void Awake(){
    	player = GetComponent<Player>();
        animator = GetComponent<Animator>();
        // Starting the countdown at fireRate means no arrow can spawn until fireRate seconds after
        // load.
        canIFire = fireRate;
    }

	void Start () {
        // Needs at least one entry in playerSprites; element zero is the starting look.
        GetComponent<SpriteRenderer>().sprite = playerSprites[0];
	}
	
	void Update () {
        // The countdown keeps going below zero between shots; Fire only checks that it is
        // negative.
        canIFire -= Time.deltaTime;
	}

    

    /// <summary>
    /// Pairing this with OnDisable leaves no handler on the static event while the player is
    /// disabled.
    /// </summary>
    protected virtual void OnEnable()
    {
        // Hook into the OnFingerSwipe event
        LeanTouch.OnFingerSwipe += OnFingerSwipe;
    }

    protected virtual void OnDisable()
    {
        // Unhook the OnFingerSwipe event
        LeanTouch.OnFingerSwipe -= OnFingerSwipe;
    }

    public void OnFingerSwipe(LeanFinger finger)
    {    
        // Swipes are ignored entirely unless the state is play and the game is live.
        if(GameManager.instance.gameState == GameManager.GameState.play && GameManager.instance.isLive) {

            // A direction wins only when its axis strictly outweighs the other, so (-5, 3) counts
            // as left, while an exact diagonal like (4, 4) matches no branch and message stays
            // null.
            string message = null;

            // Store the swipe delta in a temp variable
            var swipe = finger.SwipeDelta;

                // Check for horizontal swipe?
                if (swipe.x < -Mathf.Abs(swipe.y))
                    { 
                        message = "You swiped left!";

                        GameManager.instance.faceState = GameManager.FaceState.left;

                        // Facing and animation change even when Fire declines because the cooldown
                        // has not run out.
                        Fire("L");

                        animator.SetTrigger("attack");
                    }
                    // These tests are separate ifs, but their conditions exclude each other, so at
                    // most one runs.
                    if (swipe.x > +Mathf.Abs(swipe.y))
                    { 
                        message = "You swiped right!";

                        GameManager.instance.faceState = GameManager.FaceState.right;

                        Fire("R");

                        animator.SetTrigger("attack_right");
                            
                    }
                    // Check for vertical swipe?
                    if (swipe.y < -Mathf.Abs(swipe.x))
                    {
                        message = "You swiped down!";

                        GameManager.instance.faceState = GameManager.FaceState.down;

                        Fire("D");

                        animator.SetTrigger("attack_down");
                            
                    }
                    if (swipe.y > +Mathf.Abs(swipe.x))
                    {
                        message = "You swiped up!";

                        GameManager.instance.faceState = GameManager.FaceState.up;

                        Fire("U");

                        animator.SetTrigger("attack_up");
                            
                    }

            Debug.Log(message);
        }
    }


    private void Fire(string direction){

        // Both the elapsed cooldown and playMood are required; resetting to fireRate starts the
        // next wait.
        if (canIFire < 0f && GameManager.instance.playMood) {
            canIFire = fireRate;

            Instantiate(arrow, firePosition.position, Quaternion.identity);

            
        }
    }

    private void Flip()
    {
        // Multiply the player's x local scale by -1.
        if (transform.localScale.x > 0.0f && facingRight_){
            Vector3 theScale = transform.localScale;
            theScale.x *= -1;
            transform.localScale = theScale;
        }
            
        else if (transform.localScale.x < 0.0f && !facingRight_){
            
            Vector3 theScale = transform.localScale;
            theScale.x *= -1;
            transform.localScale = theScale;
        }
            

        
    }
}
