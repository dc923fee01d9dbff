/*
 * Shows a sprite while the player is inside this trigger and hides it on exit. An image tagged
 * Speech is renamed Done on its first show, so it never appears again.
 */
using UnityEngine;

public class Dialogues : MonoBehaviour
{
    public GameObject image1;

    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.tag == "Player" && image1.name != "Done")
        {
            image1.GetComponent<SpriteRenderer>().enabled = true;
            if (image1.CompareTag("Speech"))
            {
                image1.name = "Done";
            }



        }
    }

    void OnTriggerExit2D(Collider2D col)
    {
        if (col.gameObject.tag == "Player")
        {
            image1.GetComponent<SpriteRenderer>().enabled = false;

        }
        

    }
    
 

}
