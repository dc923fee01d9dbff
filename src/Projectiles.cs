/*
 * Moves a fireball in one of eight directions chosen by its GameObject name, at 5 units per second
 * on each moving axis, and removes it after two seconds. Hitting the player makes it transparent
 * at once and destroys it half a second later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Projectiles : MonoBehaviour
{

    PlayerHealth playHealth;
    void Start()
    {
        StartCoroutine("Expiration");
    }

    // Update is called once per frame
    void Update()
    {
        // Names must match exactly; any other name leaves the object still. Diagonals move 5 on
        // each axis, about 7.07 units per second overall.
        if(gameObject.name == "Fireball Left"){
            gameObject.transform.Translate(-5 * Time.deltaTime, 0, 0);
        }
        if(gameObject.name == "Fireball Right"){
            gameObject.transform.Translate(5 * Time.deltaTime, 0, 0);
        }     
        if(gameObject.name == "Fireball Up"){
            gameObject.transform.Translate(0, 5 * Time.deltaTime, 0);
        }
        if(gameObject.name == "Fireball Down"){
            gameObject.transform.Translate(0, -5 * Time.deltaTime, 0);
        }        
        if(gameObject.name == "Fireball Up Left"){
            gameObject.transform.Translate(-5 * Time.deltaTime, 5 * Time.deltaTime, 0);
        }
        if(gameObject.name == "Fireball Up Right"){
            gameObject.transform.Translate(5 * Time.deltaTime, 5 * Time.deltaTime, 0);
        }     
        if(gameObject.name == "Fireball Down Left"){
            gameObject.transform.Translate(-5 * Time.deltaTime, -5 * Time.deltaTime, 0);
        }
        if(gameObject.name == "Fireball Down Right"){
            gameObject.transform.Translate(5 * Time.deltaTime, -5 * Time.deltaTime, 0);
        }       
    }

    void OnTriggerEnter2D(Collider2D col){
        if(col.gameObject.tag == "Player"){
            // Alpha 0 hides it at once, while the delayed Destroy keeps it in the scene 0.5 s
            // longer.
            gameObject.GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 0f);
            Destroy(gameObject, .5f);
        }
    }

    IEnumerator Expiration(){
        yield return new WaitForSeconds(2.0f);
        Destroy(this.gameObject);
    }


}
