/*
 * Spells a phrase as tagged stones are touched, appending the name of the matching baybayin object
 * and checking the text after ten touches. The stones, baybayin, activated and movement arrays are
 * parallel and share an index. A touch raises its stone for 0.4 seconds through moveStones and
 * FixedUpdate. checkAnswer shows a result message, disables the stone colliders and deactivates
 * the blocking rock.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Congratulations : MonoBehaviour
{
    public GameObject[] stones;
    public GameObject[] baybayin;
    /// <summary>
    /// Each stone counts once; a repeated touch of an activated stone is ignored.
    /// </summary>
    public bool[] activated;
    public bool[] movement;
    public GameObject blockingRock;
    public Text solutionText;
    private int arrayPosition;
    private int stepped;
   
    void FixedUpdate()
    {
        for (int x = 0; x < movement.Length; x++)
        {
            if (movement[x])
            {
                // Moves up one unit per second while flagged; inside FixedUpdate, Time.deltaTime
                // is the fixed step.
                stones[x].gameObject.transform.Translate(0, 1f * Time.deltaTime, 0);
            }
        }
    }
    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.tag == "Congratulations")
        {

            for (int x = 0; x < stones.Length; x++)
            {
                if (col.gameObject.name == stones[x].name && !activated[x])
                {
                    activated[x] = true;
                    // moveStones copies this index before its first yield, so overlapping touches
                    // each stop their own stone.
                    arrayPosition = x;
                    StartCoroutine("moveStones");
                    solutionText.text += baybayin[arrayPosition].name;
                    stepped++;

                    // A space follows the fourth and the fifth names, so ten touches form groups
                    // of four, one and five.
                    if (stepped == 4 || stepped == 5)
                    {
                        solutionText.text += " ";
                    }

                    // The check runs only on exactly the tenth accepted touch.
                    if (stepped == 10)
                    {
                        checkAnswer();
                    }
                }
            }
        }
    }
    IEnumerator moveStones()
    {
        int stone = arrayPosition;
        movement[stone] = true;
        yield return new WaitForSeconds(.4f);
        movement[stone] = false;
    }
    void checkAnswer()
    {
        if (solutionText.text == "SaLaMaT Sa PaGLaLaRo")
        {
            StartCoroutine("victory");
        }

        if (solutionText.text != "SaLaMaT Sa PaGLaLaRo" && solutionText.text != "Mabuhay Kapatid")
        {
            StartCoroutine("wrong");
        }
        // Colliders and the rock change whatever the result.
        for (int x = 0; x < stones.Length; x++)
        {
            stones[x].GetComponent<BoxCollider2D>().enabled = false;
        }
        blockingRock.SetActive(false);
    }

    IEnumerator victory()
    {
        yield return new WaitForSeconds(.5f);
        solutionText.color = Color.green;
        solutionText.text = "Mabuhay Kapatid";

        yield return new WaitForSeconds(3f);

        solutionText.text = "";
    }
    IEnumerator wrong()
    {
        yield return new WaitForSeconds(.5f);
        solutionText.color = Color.yellow;
        solutionText.text = "Nagkamali ka pa rito???";

        yield return new WaitForSeconds(3f);
    }


}
