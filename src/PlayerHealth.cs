/*
 * Tracks the player's health in half-heart steps and shows it on the heart images. A fall zone
 * sets health to zero. Spikes and ghost fireballs cost half a heart, knock the player back, lock
 * the on-screen controls briefly and start two seconds of invulnerability with flashing. At zero
 * health the game-over sprite is raised and the main menu loads after three seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;


public class PlayerHealth : MonoBehaviour
{
    PlayerMovement playMove;
    public float health = 3;
    int heartCount = 3;
    public bool isHurt;
    public bool invulnerable;
    public SpriteRenderer sprite;
    Rigidbody2D playerRigid;
    public Button Left;
    public Button Right;
    public Button Jump;
    public Button Book;
    public Image[] hearts;
    public Sprite fullHeart;
    public Sprite halfHeart;
    public Sprite emptyHeart;
    public GameObject gameOver;
    private Vector2 knockback;

    void Start()
    {
        playMove = GetComponent<PlayerMovement>();
        playerRigid = GetComponent<Rigidbody2D>();
    }

    void Update()
    {
        // Clamps healing to the number of hearts shown.
        if(health > heartCount){
            health = heartCount;
        }

        for (int x = 0; x < hearts.Length; x++){
            // Only the highest filled heart's sprite is set here, full for health 1, 2 or 3 and
            // half otherwise; lower hearts keep their sprite. Example: health 2.5 makes index 2
            // half, health 2 makes index 1 full and index 2 empty.
            if(x < health){
                if(x == health - 1 || x == health - 0.5){
                    if(health == 1 || health == 2 || health == 3){
                        hearts[x].sprite = fullHeart;
                    }else{
                        hearts[x].sprite = halfHeart;
                    }
                }
            }else{
                hearts[x].sprite = emptyHeart;
            }

            if(x < heartCount){
                hearts[x].enabled = true;
            }else {
                hearts[x].enabled = false;
            }
        }

        if(health == 0){
            StartCoroutine("deathTimer");
        }
    }

    void OnTriggerStay2D(Collider2D col){
        //Fall from platform
        if(col.gameObject.tag == "Fall"){
            health = 0;
        }

        // The fall check above ignores invulnerability; OnTriggerStay2D fires every step while
        // overlapping, so this flag limits damage to once per two-second window.
        if(!invulnerable){

            //Spikes
            if(col.gameObject.tag == "Spikes" || col.gameObject.tag == "Ghost Fireball"){
                    health = health - .5f;
                    invulnerable = true;
                    StartCoroutine("Hurt");
                    StartCoroutine("Flashing");
                    Invoke("resetInvulnerable", 2);
            }
        }
    }

    void resetInvulnerable(){
        invulnerable = false;
    }

    IEnumerator Flashing(){
        // Swaps sorting order behind and in front, eight cycles of 0.2 s, about 1.6 s, inside the
        // 2 s invulnerability.
        for (int x = 0; x < 8; x++){
            sprite.sortingOrder = -1;
            yield return new WaitForSeconds(.1f);
            sprite.sortingOrder = 7;
            yield return new WaitForSeconds(.1f);
        }
    }

    IEnumerator Hurt(){
        isHurt = true;
        // Zeroing velocity first makes the impulse give the same knockback whatever the player was
        // doing; since PlayerMovement sets flipX true when moving right, the push goes the other
        // way.
        playerRigid.velocity = Vector2.zero;
            if(playMove.sprite.flipX == true){
                playerRigid.AddForce(new Vector2(-4f, 11.5f), ForceMode2D.Impulse); 
            } else {
                playerRigid.AddForce(new Vector2(4f, 11.5f), ForceMode2D.Impulse);
            }

        Book.image.raycastTarget = false;
        Left.image.raycastTarget = false;
        Right.image.raycastTarget = false;
        Jump.image.raycastTarget = false;
        Book.interactable = false;
        Left.interactable = false;
        Right.interactable = false;
        Jump.interactable = false;

        // isHurt also stops PlayerMovement from overwriting horizontal velocity, so the knockback
        // plays out for these 0.8 s.
        yield return new WaitForSeconds(.8f);
        isHurt = false;
        Book.image.raycastTarget = true;
        Left.image.raycastTarget = true;
        Right.image.raycastTarget = true;
        Jump.image.raycastTarget = true;
        Book.interactable = true;
        Left.interactable = true;
        Right.interactable = true;
        Jump.interactable = true;
    }

    IEnumerator deathTimer(){
        gameOver.GetComponent<SpriteRenderer>().sortingOrder = 50;
        yield return new WaitForSeconds(3);
        loadLevel("Main Menu");
    }

    public void loadLevel(string level){
        SceneManager.LoadScene(level);
    }
}
