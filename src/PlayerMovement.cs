/*
 * Moves the player from the cross-platform horizontal axis and jump button, flipping the sprite by
 * direction and feeding speed and vertical velocity to the animator. Ground state comes from
 * platform triggers touching boxCollide, and it also gates the jump UI button. Horizontal velocity
 * is left alone while PlayerHealth reports the player hurt.
 */
using UnityStandardAssets.CrossPlatformInput;
using UnityEngine;
using UnityEngine.UI;


public class PlayerMovement : MonoBehaviour
{
    float jumpForce = 700;
    float moveSpeed = 6;
    public SpriteRenderer sprite;
    public Animator animator;
    public float directionX;
    public bool isGrounded = true;
    Rigidbody2D playerRigid;
    public Button button1;
    PlayerHealth playHealth;
    public BoxCollider2D boxCollide;

    void Start()
    {
        playHealth = GetComponent<PlayerHealth>();
        sprite = GetComponent<SpriteRenderer>();
        playerRigid = GetComponent<Rigidbody2D>();
    }

    void Update()
    {
        directionX = CrossPlatformInputManager.GetAxis("Horizontal");
        if(CrossPlatformInputManager.GetButtonDown("Jump")){
            DoJump();
        }

        // Only falling speed is sent here; DoJump sends 1 for the rise.
        if(playerRigid.velocity.y < 0){
            animator.SetFloat("velocityY", playerRigid.velocity.y);
        }

    }
    void FixedUpdate(){
        animator.SetFloat("moveSpeed", Mathf.Abs(directionX));

        if(directionX > 0){
            sprite.flipX = true;
        }else if(directionX < 0){
            sprite.flipX = false;
        }

        if(playHealth.isHurt == false){
        playerRigid.velocity = new Vector2(directionX * moveSpeed, playerRigid.velocity.y);
        }
        if(isGrounded){
            button1.interactable = true;
            button1.image.raycastTarget = true;
        }
        if(!isGrounded){
            button1.interactable = false;
            button1.image.raycastTarget = false;
        }
    }
    public void DoJump(){
        // The jump needs vertical velocity to be exactly zero, not isGrounded, so it can't start
        // while rising or falling.
        if(playerRigid.velocity.y == 0){
            playerRigid.AddForce(new Vector2(0f, jumpForce));
            animator.SetFloat("velocityY", 1);
        }

    }

    void OnTriggerStay2D(Collider2D col){
        // IsTouching ties grounding to boxCollide itself, not to any collider on the player
        // reaching the trigger.
        if(col.gameObject.tag == "Platform" && boxCollide.IsTouching(col)){
            isGrounded = true;
            animator.SetBool("isGrounded",true);
            
        }
    }  

    void OnTriggerExit2D(Collider2D col){
        if(col.gameObject.tag == "Platform"){
            isGrounded = false;
            animator.SetBool("isGrounded",false);
        }
    }  

}
