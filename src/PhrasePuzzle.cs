/*
 * Runs a phrase puzzle built from five stones, each adding one word piece to solutionText when the
 * player stands on it and presses the button. Entering a stone's trigger records its index and
 * enables the press button; leaving any trigger disables it again. After five presses the text is
 * checked against the target phrase: a match removes the blocking rock, a miss clears the entry
 * after a message. Update greys every stone whose switchReady flag is set.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class PhrasePuzzle : MonoBehaviour
{
    /// <summary>
    /// 100 means no stone selected yet; switchMode matches no index until a stone trigger sets
    /// this.
    /// </summary>
    int arrayPosition = 100;
    public GameObject[] numberStone;
    public bool[] switchReady;
    public Button pressButton;
    public GameObject bookButton;
    public GameObject blockRock;
    public Text solutionText;
    public GameObject resetText;
    int pushed;


    // Update is called once per frame
    void Update()
    {
        // switchReady must be no longer than numberStone, since the same index picks the stone to
        // colour.
        for (int x = 0; x < switchReady.Length; x++){
            if (switchReady[x] == true){
                numberStone[x].GetComponent<SpriteRenderer>().color = Color.gray;
            }else{
                numberStone[x].GetComponent<SpriteRenderer>().color = Color.white;
            }
        }
    }

    void OnTriggerEnter2D(Collider2D col){

        if(col.gameObject.tag == "Number Stone"){
            bookButton.SetActive(false);
            pressButton.interactable = true;
            pressButton.image.raycastTarget = true;
            for (int x = 0; x < numberStone.Length; x++){
                if(col.gameObject.name == numberStone[x].name){
                    arrayPosition = x;
                }
            }
        }

        // Reacts only once something has been entered, so an idle sign shows no retry message.
        if(col.gameObject.name == "Sign(PhrasePuzzle)" && solutionText.text != ""){
            solutionText.text = "Umulit";
            StartCoroutine("reset");
        }
    } 

    /// <summary>
    /// Any exit, not only from a stone, disables the press button and shows the book button again.
    /// </summary>
    void OnTriggerExit2D(Collider2D col){
        bookButton.SetActive(true);
        pressButton.interactable = false;
        pressButton.image.raycastTarget = false;
    }

    public void switchMode(){
        for (int x = 0; x < numberStone.Length; x++){
            if(x == arrayPosition){
                switchReady[arrayPosition] = true;
                // Disabling the stone's collider stops its trigger from selecting it again once
                // pressed.
                numberStone[x].GetComponent<BoxCollider2D>().enabled = false;
                addText();
                pushed = pushed + 1;
                    if(pushed == 5){
                        checkSolution();
                    }    
            }
        }
    }

    void addText(){
        // pushed counts earlier presses, so spaces precede only the third and fourth pieces:
        // pressing stones 1, 4, 3, 2, 0 gives MAGAN, DANG, space ARAW, space KAPA, TID, which is
        // the target phrase.
        if(pushed == 2 || pushed == 3)
        {
            solutionText.text = solutionText.text + " ";
        }
        if(arrayPosition == 0)
        {   
            solutionText.text = solutionText.text + "TID";
        }
        if(arrayPosition == 1)
        {   
            solutionText.text = solutionText.text + "MAGAN";
        }
        if(arrayPosition == 2)
        {   
            solutionText.text = solutionText.text + "KAPA";
        }
        if(arrayPosition == 3)
        {   
            solutionText.text = solutionText.text + "ARAW";
        }
        if(arrayPosition == 4)
        {   
            solutionText.text = solutionText.text + "DANG";
        }
    }

    void checkSolution(){
        // A wrong phrase re-enables all stones and clears the count once its message is gone, so
        // the player can try again.
        if(solutionText.text == "MAGANDANG ARAW KAPATID"){
            blockRock.SetActive(false);  
            StartCoroutine("victory");
            }else{
            StartCoroutine("wrong");
        }
    }

    IEnumerator victory(){
        yield return new WaitForSeconds(.5f);
        solutionText.color = Color.green;
        solutionText.text = "Mahusay";
        yield return new WaitForSeconds(1);
        solutionText.color = Color.white;
        solutionText.text = "";
    }

    IEnumerator wrong(){
        yield return new WaitForSeconds(.5f);
        solutionText.color = Color.red;
        solutionText.text = "Mali";
        yield return new WaitForSeconds(1);
        solutionText.color = Color.white;
        solutionText.text = "";
        for (int x = 0; x < numberStone.Length; x++){
            numberStone[x].GetComponent<BoxCollider2D>().enabled = true;
            switchReady[x] = false;
            pushed = 0;
        }
    }

    IEnumerator reset (){
        // Stones and the count are cleared at once; the short wait only delays clearing the retry
        // message set by the sign trigger.
        for (int x = 0; x < numberStone.Length; x++){
                numberStone[x].GetComponent<BoxCollider2D>().enabled = true;
                switchReady[x] = false;
                pushed = 0;
            }
        yield return new WaitForSeconds(.3f);
        solutionText.text = "";
    }
}
