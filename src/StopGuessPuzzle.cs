/*
 * Runs a four-column stop-the-syllable puzzle. Each column cycles through three objects, one per
 * second, in its own coroutine. While the player stands at a tagged switch, clicking this object's
 * Button freezes that column: its coroutine stops, so its arrayCoroutine index stays on the shown
 * syllable, and a seeText coroutine flashes the name and counts the stop. When the fourth stop
 * lands, checkSolution joins the four frozen names and either clears the blocking rock or runs
 * wrong, which unfreezes everything and restarts the cycling. Touching the sign after any stop
 * runs resetAll, which does the same restart.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class StopGuessPuzzle : MonoBehaviour
{
    /// <summary>
    /// These are the syllable objects for each column. The cycle code touches indices 0 to 2, so
    /// each array needs at least three entries, and their object names make up the answer text.
    /// </summary>
    public GameObject[] baybayin1;
    public GameObject[] baybayin2;
    public GameObject[] baybayin3;
    public GameObject[] baybayin4;
    /// <summary>
    /// Stones and switches share the column index 0 to 3, and the reset loops walk switches.Length
    /// over both arrays, so stones must be at least as long as switches.
    /// </summary>
    public GameObject[] stones;
    public GameObject[] switches;

    /// <summary>
    /// One flag per syllable of a column, set at the index where the column was frozen. Because the
    /// index stops moving once the column is frozen, the flag blocks a second click from freezing
    /// that column again and counting twice.
    /// </summary>
    public bool[] activated1;
    public bool[] activated2;
    public bool[] activated3;
    public bool[] activated4;

    /// <summary>
    /// Counts the columns frozen since the last reset; checkSolution runs when this reaches 4.
    /// </summary>
    private int switched;
    /// <summary>
    /// Index of the switch the player last walked onto; it decides which column changeSwitch
    /// freezes.
    /// </summary>
    private int arrayPosition;
    /// <summary>
    /// Index each column's coroutine is showing; it stays fixed once that coroutine is stopped.
    /// </summary>
    private int arrayCoroutine1;
    private int arrayCoroutine2;
    private int arrayCoroutine3;
    private int arrayCoroutine4;

    public GameObject blockingRock;

    public GameObject bookButton;

    public GameObject sign;

    public Text solutionText;

    // Start is called before the first frame update
    void Start()
    {
        StartCoroutine("start1");
        StartCoroutine("start2");
        StartCoroutine("start3");
        StartCoroutine("start4");
    }

    void FixedUpdate()
    {
        
    }

    private void OnTriggerEnter2D(Collider2D col)
    {
        if(col.gameObject.tag == "Stop Switch")
        {
            // While the player is at a switch, the book button is hidden and this object's Button
            // becomes clickable, including its raycast target.
            bookButton.SetActive(false);

            gameObject.GetComponent<Button>().interactable = true;
            gameObject.GetComponent<Button>().image.raycastTarget = true;

            // Matching is by object name, so switch names must be unique; if nothing matches,
            // arrayPosition keeps its previous value.
            for(int j = 0; j < switches.Length; j++)
            {
                if(col.gameObject.name == switches[j].name)
                {
                    arrayPosition = j;
                }
            }
        }

        // The sign resets the puzzle only when at least one column is frozen, so walking past it
        // with nothing stopped does nothing.
        if(col.gameObject.name == "Sign(StopGuessPuzzle)" && switched != 0)
        {
            StartCoroutine("resetAll");
        }
    }

    private void OnTriggerExit2D(Collider2D col)
    {
        // Any collider leaving makes the Button unclickable again, whatever its tag.
        bookButton.SetActive(true);

        gameObject.GetComponent<Button>().interactable = false;
        gameObject.GetComponent<Button>().image.raycastTarget = false;
    }

    // on click function to check which answer the user chose 
    public void changeSwitch()
    {
        
        // answer is 1
        if(arrayPosition == 0 && !activated1[arrayCoroutine1])
        {
            // The guard above reads the flag at the column's current index. Once the coroutine is
            // stopped below, that index no longer changes, so this flag makes further clicks on
            // the same switch do nothing until a reset.
            activated1[arrayCoroutine1] = true;

            stones[arrayPosition].GetComponent<SpriteRenderer>().color = Color.gray;
            switches[arrayPosition].GetComponent<SpriteRenderer>().flipX = true;

            // Stopping by name works because start1 was started by name; the column then keeps
            // showing the object at arrayCoroutine1.
            StopCoroutine("start1");
            StartCoroutine("seeText1");
        }
        // answer is 2
        if(arrayPosition == 1 && !activated2[arrayCoroutine2])
        {
            activated2[arrayCoroutine2] = true;

            stones[arrayPosition].GetComponent<SpriteRenderer>().color = Color.gray;
            switches[arrayPosition].GetComponent<SpriteRenderer>().flipX = true;

            StopCoroutine("start2");
            StartCoroutine("seeText2");
        }
        // answer is 3
        if(arrayPosition == 2 && !activated3[arrayCoroutine3])
        {
            activated3[arrayCoroutine3] = true;

            stones[arrayPosition].GetComponent<SpriteRenderer>().color = Color.gray;
            switches[arrayPosition].GetComponent<SpriteRenderer>().flipX = true;

            StopCoroutine("start3");
            StartCoroutine("seeText3");
        }
        // answer is 4
        if(arrayPosition == 3 && !activated4[arrayCoroutine4])
        {
            activated4[arrayCoroutine4] = true;

            stones[arrayPosition].GetComponent<SpriteRenderer>().color = Color.gray;
            switches[arrayPosition].GetComponent<SpriteRenderer>().flipX = true;

            StopCoroutine("start4");
            StartCoroutine("seeText4");
        }
    }


    private void checkSolution()
    {
        // Example: if the four columns stop on objects named Ko, Le, Hi and Yo, the joined text is
        // KoLeHiYo and the puzzle is solved.
        solutionText.text = baybayin1[arrayCoroutine1].name.ToString() + baybayin2[arrayCoroutine2].name.ToString()
            + baybayin3[arrayCoroutine3].name.ToString() + baybayin4[arrayCoroutine4].name.ToString();

        if(solutionText.text == "KoLeHiYo")
        {
            StartCoroutine("victory");

            // On success the rock is hidden and every switch collider is disabled, so no further
            // stops can be made.
            blockingRock.SetActive(false);

            for(int j = 0; j < switches.Length; j++)
            {
                switches[j].GetComponent<BoxCollider2D>().enabled = false;
            }
        }

        // Any other combination runs wrong, which unfreezes and restarts the columns.
        if(solutionText.text != "KoLeHiYo" && solutionText.text != "Mahusay")
        {
            StartCoroutine("wrong");
        }
    }

    private IEnumerator resetAll()
    {
        // Shows the retry text for 0.5 s, then clears the stop count, each column's flag at its
        // current index, and the stone and switch visuals.
        solutionText.text = "Umulit";

        yield return new WaitForSeconds(0.5f);

        solutionText.text = "";

        switched = 0;

        activated1[arrayCoroutine1] = false;
        activated2[arrayCoroutine2] = false;
        activated3[arrayCoroutine3] = false;
        activated4[arrayCoroutine4] = false;

        for(int l = 0; l < switches.Length; l++)
        {
            switches[l].GetComponent<SpriteRenderer>().flipX = false;

            stones[l].GetComponent<SpriteRenderer>().color = Color.white;
        }

        // All four are stopped first because columns not yet frozen are still running. Starting
        // them again without stopping would leave two loops writing the same index. A restarted
        // column begins again at index 0.
        StopCoroutine("start1");
        StopCoroutine("start2");
        StopCoroutine("start3");
        StopCoroutine("start4");

        StartCoroutine("start1");
        StartCoroutine("start2");
        StartCoroutine("start3");
        StartCoroutine("start4");
    }

    // series of syllables/letters from 1 to 4
    private IEnumerator start1()
    {
        // With three objects, each pass takes 3 s, so 10000 passes last about 30000 s; in play the
        // column keeps cycling until it is stopped.
        for(int i = 0; i < 10000; i++)
        {
            
            for(int k = 0; k < baybayin1.Length; k++)
            {
                // The index is set before the wait, so a click during this second freezes the
                // object now shown.
                arrayCoroutine1 = k;

                // Only indices 0 to 2 change visibility; entries past the third would advance the
                // index without showing anything.
                if(k == 0)
                {
                    baybayin1[0].SetActive(true);
                    baybayin1[1].SetActive(false);
                    baybayin1[2].SetActive(false);
                }

                if(k == 1)
                {
                    baybayin1[0].SetActive(false);
                    baybayin1[1].SetActive(true);
                    baybayin1[2].SetActive(false);
                }

                if(k == 2)
                {
                    baybayin1[0].SetActive(false);
                    baybayin1[1].SetActive(false);
                    baybayin1[2].SetActive(true);
                }
                
                yield return new WaitForSeconds(1f);
            }
        }
        yield return new WaitForSeconds(40f);
    }

    private IEnumerator start2()
    {
        // Same cycle as start1, for the second column, driving arrayCoroutine2.
        for(int i = 0; i < 10000; i++)
        {
            for(int k = 0; k < baybayin2.Length; k++)
            {
                arrayCoroutine2 = k;

                if(k == 0)
                {
                    baybayin2[0].SetActive(true);
                    baybayin2[1].SetActive(false);
                    baybayin2[2].SetActive(false);
                }

                if(k == 1)
                {
                    baybayin2[0].SetActive(false);
                    baybayin2[1].SetActive(true);
                    baybayin2[2].SetActive(false);
                }

                if(k == 2)
                {
                    baybayin2[0].SetActive(false);
                    baybayin2[1].SetActive(false);
                    baybayin2[2].SetActive(true);
                }
                
                yield return new WaitForSeconds(1f);
            }
        }
        yield return new WaitForSeconds(40f);
    }

    private IEnumerator start3()
    {
        // Same cycle as start1, for the third column, driving arrayCoroutine3.
        for(int i = 0; i < 10000; i++)
        {
            for(int k = 0; k < baybayin3.Length; k++)
            {
                arrayCoroutine3 = k;

                if(k == 0)
                {
                    baybayin3[0].SetActive(true);
                    baybayin3[1].SetActive(false);
                    baybayin3[2].SetActive(false);
                }

                if(k == 1)
                {
                    baybayin3[0].SetActive(false);
                    baybayin3[1].SetActive(true);
                    baybayin3[2].SetActive(false);
                }

                if(k == 2)
                {
                    baybayin3[0].SetActive(false);
                    baybayin3[1].SetActive(false);
                    baybayin3[2].SetActive(true);
                }
                
                yield return new WaitForSeconds(1f);
            }
        }
        yield return new WaitForSeconds(40f);
    }

    private IEnumerator start4()
    {
        // Same cycle as start1, for the fourth column, driving arrayCoroutine4.
        for(int i = 0; i < 10000; i++)
        {
            for(int k = 0; k < baybayin4.Length; k++)
            {
                arrayCoroutine4 = k;

                if(k == 0)
                {
                    baybayin4[0].SetActive(true);
                    baybayin4[1].SetActive(false);
                    baybayin4[2].SetActive(false);
                }

                if(k == 1)
                {
                    baybayin4[0].SetActive(false);
                    baybayin4[1].SetActive(true);
                    baybayin4[2].SetActive(false);
                }

                if(k == 2)
                {
                    baybayin4[0].SetActive(false);
                    baybayin4[1].SetActive(false);
                    baybayin4[2].SetActive(true);
                }
                
                yield return new WaitForSeconds(1f);
            }
        }
        yield return new WaitForSeconds(40f);
    }


    IEnumerator seeText1()
    {
        solutionText.text = baybayin1[arrayCoroutine1].name.ToString();

        switched += 1;
        // count takes a copy of switched before the wait, so only the stop that brought it to 4
        // calls checkSolution, even when several of these coroutines overlap.
        int count = switched;

        // The syllable name stays on screen for 0.5 s before the text is blanked.
        yield return new WaitForSeconds(0.5f);

        solutionText.text = "";

        if(count == 4)
        {
            checkSolution();
        }
    }

    /// <summary>
    /// Same flash-and-count as seeText1, for the second column.
    /// </summary>
    IEnumerator seeText2()
    {
        solutionText.text = baybayin2[arrayCoroutine2].name.ToString();

        switched += 1;
        int count = switched;

        yield return new WaitForSeconds(0.5f);

        solutionText.text = "";

        if(count == 4)
        {
            checkSolution();
        }
    }

    /// <summary>
    /// Same flash-and-count as seeText1, for the third column.
    /// </summary>
    IEnumerator seeText3()
    {
        solutionText.text = baybayin3[arrayCoroutine3].name.ToString();

        switched += 1;
        int count = switched;

        yield return new WaitForSeconds(0.5f);

        solutionText.text = "";

        if(count == 4)
        {
            checkSolution();
        }
    }

    /// <summary>
    /// Same flash-and-count as seeText1, for the fourth column.
    /// </summary>
    IEnumerator seeText4()
    {
        solutionText.text = baybayin4[arrayCoroutine4].name.ToString();

        switched += 1;
        int count = switched;

        yield return new WaitForSeconds(0.5f);

        solutionText.text = "";

        if(count == 4)
        {
            checkSolution();
        }
    }

    private IEnumerator victory()
    {
        // Disabling the sign collider keeps a later sign touch from running resetAll on the solved
        // puzzle.
        sign.GetComponent<BoxCollider2D>().enabled = false;

        yield return new WaitForSeconds(0.5f);

        solutionText.color = Color.green;
        solutionText.text = "Mahusay";

        yield return new WaitForSeconds(0.5f);

        solutionText.color = Color.white;
        solutionText.text = "";
    }

    private IEnumerator wrong()
    {
        // After a 0.5 s pause, the failure text shows in red for 0.5 s; then state is cleared the
        // same way resetAll clears it.
        yield return new WaitForSeconds(0.5f);

        solutionText.color = Color.red;
        solutionText.text = "Mali";

        yield return new WaitForSeconds(0.5f);

        solutionText.color = Color.white;
        solutionText.text = "";

        switched = 0;

        activated1[arrayCoroutine1] = false;
        activated2[arrayCoroutine2] = false;
        activated3[arrayCoroutine3] = false;
        activated4[arrayCoroutine4] = false;

        for(int l = 0; l < switches.Length; l++)
        {
            switches[l].GetComponent<SpriteRenderer>().flipX = false;

            stones[l].GetComponent<SpriteRenderer>().color = Color.white;
        }

        // Unlike resetAll, nothing is stopped first here; this path follows four stops, and each
        // stop already halted its column's coroutine in changeSwitch.
        StartCoroutine("start1");
        StartCoroutine("start2");
        StartCoroutine("start3");
        StartCoroutine("start4");
    }
}
