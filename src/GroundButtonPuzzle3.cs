/*
 * Runs an eight-button floor puzzle in which each "Ground Button" collider entered marks its
 * index, greys the matching stone, disables that button and appends its letter name to
 * solutionText. Names go in without separators, and one space is added after the second press, so
 * the text forms two words. At eight presses, solution either hides rockBlockage and locks the
 * reset sign, or flashes failure and restores the buttons. The touching flag, set on entry and
 * cleared on any exit, limits each contact to one press.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class GroundButtonPuzzle3 : MonoBehaviour
{
    public GameObject[] groundButton;
    public GameObject[] stoneActivate;
    public GameObject[] baybayin;
    public bool[] correctSolution;
    public GameObject rockBlockage;
    public Text solutionText;
    public GameObject reset;
    bool touching;
    int pushed;
    void Start()
    {
        // Replaces any inspector value with eight false flags; stoneActivate and groundButton need
        // at least eight entries each.
        correctSolution = new bool[8];
    }

    
    void Update()
    {
        // Redraws from correctSolution every frame, so clearing the flags alone turns the stones
        // white again.
        for (int x = 0; x < correctSolution.Length; x++)
        {
            if (correctSolution[x])
            {
                stoneActivate[x].GetComponent<SpriteRenderer>().color = Color.gray;
            }
            else
            {
                stoneActivate[x].GetComponent<SpriteRenderer>().color = Color.white;
            }
        }
    }
    private void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.tag == "Ground Button" && !touching)
        {
            touching = true;
            for (int x = 0; x < groundButton.Length; x++)
            {
                if (col.gameObject.name == groundButton[x].name)
                {
                    correctSolution[x] = true;
                    pushed += 1;
                    // Disabling the pressed button's collider keeps it from counting twice in one
                    // round.
                    groundButton[x].GetComponent<BoxCollider2D>().enabled = false;
                    solutionText.text = solutionText.text + baybayin[x].name.ToString();
                    // Worked: presses one and two build the first word, the space follows the
                    // second, and presses three to eight build the second, so the target holds
                    // exactly one space.
                    if(pushed == 2)
                    {
                        solutionText.text = solutionText.text + " ";
                    }
                }
                if (pushed == 8)
                {
                    solution();
                }
            }
        }
        // Entering the reset sign mid-round shows the retry text, clears it after 0.5 seconds and
        // restores all buttons.
        if (col.gameObject.name == "Sign(GroundPuzzle)" && pushed > 0)
        {
            solutionText.text = "Umulit";
            StartCoroutine("resetSolution");
            wrongButton();
        }
    }
    private void OnTriggerExit2D(Collider2D col)
    {
        touching = false;
    }

    void solution()
    {
        if (solutionText.text == "ANg PiLiBuSTeRo")
        {
            // Success timeline: the rock hides at once, the green text shows after 1 second, and
            // startAgain clears it after 2.
            StartCoroutine("victory");
            StartCoroutine("startAgain");
            rockBlockage.SetActive(false);
        }
        if (solutionText.text != "ANg PiLiBuSTeRo" && solutionText.text != "Mahusay")
        {
            // Failure timeline: the red text shows at 1 second, then at 2 seconds the text clears
            // and the buttons return.
            StartCoroutine("wrong");
            StartCoroutine("startAgain");
        }
    }

    /// <summary>
    /// Re-enables each button and clears its flag so a new round starts from zero presses.
    /// </summary>
    void wrongButton()
    {
        for (int x = 0; x < correctSolution.Length; x++)
        {
            pushed = 0;
            groundButton[x].GetComponent<BoxCollider2D>().enabled = true;
            correctSolution[x] = false;
        }
    }

    IEnumerator startAgain()
    {
        yield return new WaitForSeconds(2);
        solutionText.color = Color.white;
        solutionText.text = "";
    }
    IEnumerator victory()
    {
        // Turning off the sign's collider stops a later reset from re-enabling the buttons of a
        // solved puzzle.
        GameObject sign = GameObject.Find("Sign(GroundPuzzle)");
        BoxCollider2D boxSign;
        boxSign = sign.GetComponent<BoxCollider2D>();
        boxSign.enabled = false;
        yield return new WaitForSeconds(1);
        solutionText.color = Color.green;
        solutionText.text = "Mahusay";
    }
    IEnumerator wrong()
    {
        yield return new WaitForSeconds(1);
        solutionText.color = Color.red;
        solutionText.text = "Mali";
        // The buttons come back when startAgain clears the text, so no press is lost in between.
        yield return new WaitForSeconds(1);
        wrongButton();
    }
    IEnumerator resetSolution()
    {
        yield return new WaitForSeconds(.5f);
        solutionText.text = "";
    }
}
