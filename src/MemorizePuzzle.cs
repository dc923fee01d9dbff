/*
 * Runs a five-step memory puzzle with three letter stones. While a collider tagged "Stone Button"
 * is on the object named "Press Button", the UI button shows and currentStone holds that stone's
 * index. Each buttonPress appends the chosen stone's sprite name for the current step, advances
 * the step and redraws the number and the three letter sprites. The fifth press locks the button
 * and calls checkSolution, which on an exact match hides blockingRock and disables the stones, or
 * otherwise resets to the first step.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class MemorizePuzzle : MonoBehaviour
{
    public GameObject[] numberStone;
    public GameObject[] baybayinLetter1;
    public GameObject[] baybayinLetter2;
    public GameObject[] baybayinLetter3;
    public GameObject[] stoneButton;
    public GameObject number;
    public GameObject baybayin1;
    public GameObject baybayin2;
    public GameObject baybayin3;
    public Text solutionText;
    /// <summary>
    /// Index into stoneButton. Values outside 0 to 2 append nothing but still use up a step.
    /// </summary>
    public int currentStone;
    /// <summary>
    /// Current step, from 0 to 4; numberStone and the three letter arrays need at least five
    /// entries each.
    /// </summary>
    public int pressed;
    public Button pressButton;
    public GameObject bookButton;
    public GameObject blockingRock;

    void Update()
    {
        
    }
    private void OnTriggerEnter2D(Collider2D col)
    {
        if(col.gameObject.tag == "Stone Button" && gameObject.name == "Press Button")
        {
            bookButton.SetActive(false);
            pressButton.interactable = true;
            pressButton.image.raycastTarget = true;
            pressButton.image.enabled = true;
            for (int x = 0; x < stoneButton.Length; x++)
            {
                if(col.gameObject.name == stoneButton[x].name)
                {
                    currentStone = x;
                }
            }
            
        }
    }
    /// <summary>
    /// Any collider leaving hides the press button and brings bookButton back.
    /// </summary>
    private void OnTriggerExit2D(Collider2D col)
    {
        bookButton.SetActive(true);
        pressButton.interactable = false;
        pressButton.image.raycastTarget = false;
        pressButton.image.enabled = false;
    }
    public void buttonPress()
    {
        // Appends the sprite's name rather than the GameObject's, so the sprite asset names must
        // join to form the target.
        if(currentStone == 0)
        {
            solutionText.text = solutionText.text + baybayinLetter1[pressed].GetComponent<SpriteRenderer>().sprite.name.ToString();
        }
        if (currentStone == 1)
        {
            solutionText.text = solutionText.text + baybayinLetter2[pressed].GetComponent<SpriteRenderer>().sprite.name.ToString();
        }
        if (currentStone == 2)
        {
            solutionText.text = solutionText.text + baybayinLetter3[pressed].GetComponent<SpriteRenderer>().sprite.name.ToString();
        }
        // Worked: presses one to four raise pressed from 0 to 4, and the fifth press appends at
        // step 4, leaves it there and checks the answer.
        if (pressed != 4)
        {
            pressed++;
        }
        else
        {
            pressButton.interactable = false;
            pressButton.image.raycastTarget = false;
            checkSolution();
        }
        // Shows the sprites for the step just reached; after the fifth press, step 4 stays on
        // screen.
        number.GetComponent<SpriteRenderer>().sprite = numberStone[pressed].GetComponent<SpriteRenderer>().sprite;
        baybayin1.GetComponent<SpriteRenderer>().sprite = baybayinLetter1[pressed].GetComponent<SpriteRenderer>().sprite;
        baybayin2.GetComponent<SpriteRenderer>().sprite = baybayinLetter2[pressed].GetComponent<SpriteRenderer>().sprite;
        baybayin3.GetComponent<SpriteRenderer>().sprite = baybayinLetter3[pressed].GetComponent<SpriteRenderer>().sprite;
    }

    void checkSolution()
    {

        // The five appended sprite names must join exactly, with no separators, to match.
        if (solutionText.text == "PiLiPiNaS")
        {
            StartCoroutine("victory");
            blockingRock.SetActive(false);
        }
        if (solutionText.text != "PiLiPiNaS" && solutionText.text != "Mahusay")
        {
            StartCoroutine("wrong");
        }
    }

    IEnumerator victory()
    {
        yield return new WaitForSeconds(.5f);
        solutionText.color = Color.green;
        solutionText.text = "Mahusay";
        yield return new WaitForSeconds(1);
        solutionText.color = Color.white;
        solutionText.text = "";
        // Disabling every stone's collider after a win means no stone can reach the press button
        // again.
        for (int x = 0; x < stoneButton.Length; x++)
        {
            stoneButton[x].GetComponent<BoxCollider2D>().enabled = false;
        }
    }
    IEnumerator wrong()
    {
        yield return new WaitForSeconds(.5f);
        solutionText.color = Color.red;
        solutionText.text = "Mali";
        yield return new WaitForSeconds(1);
        solutionText.color = Color.white;
        solutionText.text = "";
        // Resetting to step 0 and redrawing its sprites lets a fresh five-press attempt begin.
        pressed = 0;
        pressButton.interactable = true;
        pressButton.image.raycastTarget = true;
        number.GetComponent<SpriteRenderer>().sprite = numberStone[pressed].GetComponent<SpriteRenderer>().sprite;
        baybayin1.GetComponent<SpriteRenderer>().sprite = baybayinLetter1[pressed].GetComponent<SpriteRenderer>().sprite;
        baybayin2.GetComponent<SpriteRenderer>().sprite = baybayinLetter2[pressed].GetComponent<SpriteRenderer>().sprite;
        baybayin3.GetComponent<SpriteRenderer>().sprite = baybayinLetter3[pressed].GetComponent<SpriteRenderer>().sprite;
    }
}
