/*
 * Runs a timed spelling puzzle. One coroutine shows six syllable objects in turn, one per second,
 * and keeps arrayPosition on the one showing. While the player stands at the tagged button,
 * pressing this object's Button appends the showing syllable's name to the solution text, once per
 * syllable. FixedUpdate greys the stone whenever the showing syllable has already been used. After
 * six presses, checkAnswer compares the text with the target and either clears the rock or starts
 * wrong, which clears the used flags. Touching the sign after any press runs reset.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class TimedGuessing : MonoBehaviour
{
    public GameObject[] baybayin;

    /// <summary>
    /// One used-flag per syllable; it needs at least as many entries as baybayin, since both are
    /// indexed by arrayPosition.
    /// </summary>
    public bool[] activated;

    /// <summary>
    /// Counts the presses accepted since the last reset; the sixth triggers the check.
    /// </summary>
    private int pushed;
    private int arrayPosition;
    
    public GameObject blockingRock;

    public GameObject bookButton;

    public GameObject stone, sign;

    public Text solutionText;

    // Start is called before the first frame update
    void Start()
    {
        StartCoroutine("timeGuess");
    }

    void FixedUpdate()
    {
        // The flag is read every physics step, so the stone colour follows the syllable as it
        // changes each second.
        if(activated[arrayPosition] == true)
        {
            stone.GetComponent<SpriteRenderer>().color = Color.gray;
        }

        else
        {
            stone.GetComponent<SpriteRenderer>().color = Color.white;
        }
    }

    private void OnTriggerEnter2D(Collider2D col)
    {
        if(col.gameObject.tag == "Time Guess Button")
        {
            gameObject.GetComponent<Button>().interactable = true;
            gameObject.GetComponent<Button>().image.raycastTarget = true;

            bookButton.SetActive(false);
        }

        // pushed != 0 means the sign resets the puzzle only after at least one press.
        if(col.gameObject.name == "Sign(TimeGuessPuzzle)" && pushed != 0)
        {
            StartCoroutine("reset");
        }
    }

    private void OnTriggerExit2D(Collider2D col)
    {
        gameObject.GetComponent<Button>().interactable = false;
        gameObject.GetComponent<Button>().image.raycastTarget = false;

        bookButton.SetActive(true);
    }

    // pushNumber button with corresponding stone and syllable
    public void pushButton()
    {
        // Each syllable can be appended only once, so six accepted presses on a six-entry array
        // use every syllable exactly once; the answer is the order they were taken in.
        if(activated[arrayPosition] == false)
        {
            activated[arrayPosition] = true;

            // The text builds up across presses; wrong blanks it after 1 s and reset after 0.5 s.
            solutionText.text += baybayin[arrayPosition].name.ToString();

            pushed += 1;

            if(pushed == 6)
            {
                checkAnswer();
            }
        }
    }

    // checking the answer by looking at the ultimate array
    private void checkAnswer()
    {
        if(solutionText.text == "KaSaYSaYaN")
        {
            sign.GetComponent<BoxCollider2D>().enabled = false;

            StartCoroutine("victory");

            blockingRock.SetActive(false);

            // Stopping the cycle freezes arrayPosition. Every flag stays true, so the stone stays
            // grey and further presses are ignored.
            StopCoroutine("timeGuess");
        }

        if(solutionText.text != "KaSaYSaYaN" && solutionText.text != "Mahusay")
        {
            // pushed is cleared at once, but the flags stay true until wrong finishes 1 s later,
            // so presses made while the failure text shows are ignored.
            pushed = 0;
            StartCoroutine("wrong");
        }
    }

    private IEnumerator reset()
    {
        solutionText.text = "Umulit";

        yield return new WaitForSeconds(0.5f);

        solutionText.text = "";

        // The pushes are cleared with the text, so a push while "Umulit" shows is not counted.
        for(int j = 0; j < activated.Length; j++)
        {
            activated[j] = false;

            pushed = 0;
        }   
    }

    private IEnumerator victory()
    {
        yield return new WaitForSeconds(0.5f);

        solutionText.color = Color.green;
        solutionText.text = "Mahusay";

        yield return new WaitForSeconds(0.5f);

        solutionText.color = Color.white;
        solutionText.text = "";
    }

    private IEnumerator wrong()
    {
        yield return new WaitForSeconds(0.5f);

        solutionText.color = Color.red;
        solutionText.text = "Mali";

        yield return new WaitForSeconds(0.5f);

        solutionText.color = Color.white;
        solutionText.text = "";

        for(int m = 0; m < activated.Length; m++)
        {
            activated[m] = false;
        }
    }

    // while the coroutine is going on,
    // get the position/name of the array ultimately
    IEnumerator timeGuess()
    {
        // With six objects, each pass takes 6 s, so 10000 passes last about 60000 s; in play the
        // cycle runs until checkAnswer stops it.
        for(int i = 0; i < 10000; i++)
        {
            for(int j = 0; j < baybayin.Length; j++)
            {
                // The index is set before the wait, so a press during this second takes the object
                // now shown.
                arrayPosition = j;

                // The branches cover indices 0 to 5, so baybayin needs at least six entries.
                if(j == 0)
                {
                    baybayin[0].SetActive(true);
                    baybayin[1].SetActive(false);
                    baybayin[2].SetActive(false);
                    baybayin[3].SetActive(false);
                    baybayin[4].SetActive(false);
                    baybayin[5].SetActive(false);
                }

                if(j == 1)
                {
                    baybayin[0].SetActive(false);
                    baybayin[1].SetActive(true);
                    baybayin[2].SetActive(false);
                    baybayin[3].SetActive(false);
                    baybayin[4].SetActive(false);
                    baybayin[5].SetActive(false);
                }

                if(j == 2)
                {
                    baybayin[0].SetActive(false);
                    baybayin[1].SetActive(false);
                    baybayin[2].SetActive(true);
                    baybayin[3].SetActive(false);
                    baybayin[4].SetActive(false);
                    baybayin[5].SetActive(false);
                }

                if(j == 3)
                {
                    baybayin[0].SetActive(false);
                    baybayin[1].SetActive(false);
                    baybayin[2].SetActive(false);
                    baybayin[3].SetActive(true);
                    baybayin[4].SetActive(false);
                    baybayin[5].SetActive(false);
                }

                if(j == 4)
                {
                    baybayin[0].SetActive(false);
                    baybayin[1].SetActive(false);
                    baybayin[2].SetActive(false);
                    baybayin[3].SetActive(false);
                    baybayin[4].SetActive(true);
                    baybayin[5].SetActive(false);
                }

                if(j == 5)
                {
                    baybayin[0].SetActive(false);
                    baybayin[1].SetActive(false);
                    baybayin[2].SetActive(false);
                    baybayin[3].SetActive(false);
                    baybayin[4].SetActive(false);
                    baybayin[5].SetActive(true);
                }
                
                yield return new WaitForSeconds(1f);
            }
        }
        yield return new WaitForSeconds(40f);
    }

}
