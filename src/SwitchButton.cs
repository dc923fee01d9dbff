/*
 * Drives a toggle-switch puzzle. While the player stands on a switch, this object's Button toggles
 * it: the stone turns grey or back to white, the matching letter name flashes, and a running
 * number changes. Each toggle calls checkPuzzle, which opens the gate when the number equals 2.
 * The switch, stone and letter arrays share one index, taken from the name-sorted switch list
 * built in Start.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System.Linq;
using UnityEngine.UI;

public class SwitchButton : MonoBehaviour
{
    public GameObject[] switches;
    public GameObject[] baybayinStone;
    public GameObject[] baybayinLetters;

    public GameObject bookButton;

    private int arrayPosition;
    
    public bool [] checkState;

    public Sprite image1;

    public GameObject gate;

    public int number;

    public Text solutionText;
    
    // Start is called before the first frame update
    void Start()
    {
        gameObject.GetComponent<Image>().enabled = false;
        gameObject.GetComponent<Button>().interactable = false;

        // Sorting by name keeps the indices stable, so baybayinStone and baybayinLetters must be
        // ordered to match the switch names.
        switches = GameObject.FindGameObjectsWithTag("Switches").OrderBy(tile => tile.name).ToArray();

        checkState = new bool[switches.Length];
    }

    private void OnTriggerEnter2D(Collider2D col)
    {
        if(col.gameObject.tag == "Switches")
        {
            gameObject.GetComponent<Image>().enabled = true;
            gameObject.GetComponent<Button>().interactable = true;

            bookButton.SetActive(false);

            for(int i = 0; i < switches.Length; i++)
            {
                // If no name matches, the previous arrayPosition is kept.
                if(col.gameObject.name == switches[i].name)
                {
                    arrayPosition = i;
                }
            }
        }
    }

    private void OnTriggerExit2D(Collider2D col)
    {
        gameObject.GetComponent<Image>().enabled = false;
        gameObject.GetComponent<Button>().interactable = false;

        bookButton.SetActive(true);
    }

    public void switchControl()
    {
        // Both branches need checkState and flipX to agree; if the two ever differ, a click does
        // nothing.
        if((checkState[arrayPosition] == false) && switches[arrayPosition].GetComponent<SpriteRenderer>().flipX == false)
        {
            checkState[arrayPosition] = true;

            switches[arrayPosition].GetComponent<SpriteRenderer>().flipX = true;

            baybayinStone[arrayPosition].GetComponent<SpriteRenderer>().color = Color.gray;

            solutionText.text = baybayinLetters[arrayPosition].name.ToString();  

            // The Button stays off until textReset turns it back on 0.8 s later, so rapid clicks
            // cannot toggle twice during the flash.
            gameObject.GetComponent<Button>().interactable = false;
            gameObject.GetComponent<Button>().image.raycastTarget = false;

            StartCoroutine("textReset");

            // Switches 2 and 4 add one when turned on and every other switch subtracts one.
            // Starting from 0, the number reaches 2 only when those two are on and all others are
            // off. Example: turning on 2 gives 1, on 0 gives 0, on 4 gives 1, then off 0 gives 2
            // and the gate opens.
            if(arrayPosition == 2 || arrayPosition == 4)
            {
                number = number + 1;
            }

            else
            {
                number = number - 1;
            }

            checkPuzzle();

            Debug.Log(number);
        }

        else if(checkState[arrayPosition] == true && switches[arrayPosition].GetComponent<SpriteRenderer>().flipX == true)
        {
            checkState[arrayPosition] = false;

            switches[arrayPosition].GetComponent<SpriteRenderer>().flipX = false;

            baybayinStone[arrayPosition].GetComponent<SpriteRenderer>().color = Color.white;
            
            solutionText.text = baybayinLetters[arrayPosition].name.ToString();  

            gameObject.GetComponent<Button>().interactable = false;
            gameObject.GetComponent<Button>().image.raycastTarget = false;
            
            StartCoroutine("textReset");

            // Turning a switch off reverses the step it added when it was turned on.
            if(arrayPosition == 2 || arrayPosition == 4)
            {
                number = number - 1;
            }

            else
            {
                number = number + 1;
            }

            checkPuzzle();

            Debug.Log(number);
        }
    }

    public void checkPuzzle()
    {
        if(number == 2)
        {
            // Once every switch collider is disabled, the player can no longer enter a switch
            // trigger, which ends the puzzle.
            for(int m = 0; m < switches.Length; m++)
            {
                switches[m].GetComponent<BoxCollider2D>().enabled = false; 
            }

            StartCoroutine("victoryText");

            gate.GetComponent<SpriteRenderer>().sprite = image1;
            gate.GetComponent<BoxCollider2D>().enabled = true;
        }
    }

    private IEnumerator textReset()
    {
        yield return new WaitForSeconds(0.3f);

        solutionText.text = "";

        yield return new WaitForSeconds(0.5f);

        gameObject.GetComponent<Button>().interactable = true;
        gameObject.GetComponent<Button>().image.raycastTarget = true;
    }

    private IEnumerator victoryText()
    {
        yield return new WaitForSeconds(0.4f);

        solutionText.color = Color.green;
        solutionText.text = "Magaling";

        yield return new WaitForSeconds(0.7f);

        solutionText.color = Color.white;
        solutionText.text = "";
    }

   
}
