/*
 * Drives a stepping-stone number puzzle: each stone the player touches is greyed and disabled, and
 * the name of the entry in numbers at the same index is appended to solutionText. After four
 * touches the text is compared with the target sequence. A match hides the blocking rock and locks
 * every stone, a miss flashes a message and re-enables them. Touching the sign after at least one
 * stone restarts the entry.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class NumberQuestion : MonoBehaviour
{
    public GameObject[] stones;
    public GameObject[] numbers;
    public GameObject blockingRock;
    public GameObject sign;
    public Text solutionText;
    public int touched;

    void OnTriggerEnter2D(Collider2D col){
        if(col.gameObject.tag == "Number Question"){
            for (int x = 0; x < stones.Length; x++){
            // Stones are matched by GameObject name, and numbers must be parallel to stones since
            // the same index picks the appended digit; a disabled collider means the stone already
            // counted.
            if(col.gameObject.name == stones[x].name && stones[x].GetComponent<BoxCollider2D>().enabled == true){
                stones[x].GetComponent<BoxCollider2D>().enabled = false;
                stones[x].GetComponent<SpriteRenderer>().color = Color.gray;
                solutionText.text = solutionText.text + numbers[x].name.ToString();
                touched = touched + 1;
                    // Four is the answer length, so an entry is judged only once four distinct
                    // stones are touched.
                    if(touched == 4){
                        checkAnswer();
                    }
            }
        }
        }

        if(col.gameObject.name == "Sign(NumberQuestion)" && touched != 0){
            StartCoroutine("reset");
        }
    }

    void checkAnswer(){
        if(solutionText.text == "1896"){
            StartCoroutine("victory");
            blockingRock.SetActive(false);
        }

        // The second test keeps a text that already reads the victory message from being judged
        // wrong.
        if(solutionText.text != "1896" && solutionText.text != "Mahusay"){
            StartCoroutine("wrong");
        }
    }

    IEnumerator victory(){
        // Disabling the sign's collider stops a reset from undoing the solved state.
        sign.GetComponent<BoxCollider2D>().enabled = false;
        yield return new WaitForSeconds(.5f);
        solutionText.color = Color.green;
        solutionText.text = "Mahusay";
        yield return new WaitForSeconds(.5f);
        solutionText.color = Color.white;
        solutionText.text = "";
        for (int x = 0; x < stones.Length; x++){
            stones[x].GetComponent<SpriteRenderer>().color = Color.gray;
            stones[x].GetComponent<BoxCollider2D>().enabled = false;
            }
    }

    IEnumerator wrong(){
        yield return new WaitForSeconds(.5f);
        solutionText.color = Color.red;
        solutionText.text = "Mali";
        yield return new WaitForSeconds(.5f);
        solutionText.color = Color.white;
        solutionText.text = "";
        for (int x = 0; x < stones.Length; x++){
            stones[x].GetComponent<SpriteRenderer>().color = Color.white;
            stones[x].GetComponent<BoxCollider2D>().enabled = true;
            touched = 0;
            }
    }

    IEnumerator reset(){
        solutionText.text = "Umulit";
        yield return new WaitForSeconds(.5f);
        solutionText.text = "";
        for (int x = 0; x < stones.Length; x++){
            stones[x].GetComponent<SpriteRenderer>().color = Color.white;
            stones[x].GetComponent<BoxCollider2D>().enabled = true;
            touched = 0;
            }
    }
}
