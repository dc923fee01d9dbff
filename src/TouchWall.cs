/*
 * Runs a touch-toggle puzzle. Each time the player's trigger collider enters a tagged touch
 * button, that button switches between grey and white, its letter name shows for 1 s, and scoring
 * adjusts a running score. FixedUpdate removes the rock blockage once the score reaches 2.
 * Entering the Gate object loads the Main Menu scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System.Linq;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class TouchWall : MonoBehaviour
{
    public GameObject[] touchButton;
    public GameObject[] baybayinLetters;

    public bool[] touched;

    public GameObject rockBlockage;

    private int score;

    public Text solutionText;

    public BoxCollider2D boxCollide;

    public GameObject gate;

    // Start is called before the first frame update
    void Start()
    {
        // Name order fixes each button's index, so baybayinLetters must be ordered to match.
        touchButton = GameObject.FindGameObjectsWithTag("Touch").OrderBy(tile => tile.name).ToArray();
        touched = new bool[touchButton.Length];        
    }

    void FixedUpdate()
    {
        if(score == 2)
        {
            // Adding 1000 moves the score away from 2, so this branch does not fire again on the
            // next physics step.
            score = score + 1000;

            StartCoroutine("victoryText");

            rockBlockage.SetActive(false);
        }
    }

    private void OnTriggerEnter2D(Collider2D col)
    {
        // Only contacts with boxCollide count, and only while it is set as a trigger.
        if(col.gameObject.tag == "Touch" && boxCollide.isTrigger == true && boxCollide.IsTouching(col))
        {
            for(int j = 0; j < touchButton.Length; j++)
            {
                if(col.gameObject.name == touchButton[j].name)
                {
                    if(touched[j] == false)
                    {
                        solutionText.text = baybayinLetters[j].name.ToString();
                        StartCoroutine("resetText");

                        col.gameObject.GetComponent<SpriteRenderer>().color = Color.gray;

                        touched[j] = true;

                        // scoring runs after the flag flips, so it reads the new state.
                        scoring(j);
                    }

                    else if(touched[j] == true)
                    {
                        solutionText.text = baybayinLetters[j].name.ToString();
                        StartCoroutine("resetText");
                        col.gameObject.GetComponent<SpriteRenderer>().color = Color.white;

                        touched[j] = false;

                        scoring(j);
                    }
                }
            }
        }

        if(col.gameObject.name == "Gate")
        {
            SceneManager.LoadScene("Main Menu");
        }
    }

    public void scoring(int position)
    {
        // Buttons 1 and 2 add one when touched and the others subtract one; untouching reverses
        // the step. Example: touching 1 gives 1, touching 0 gives 0, touching 2 gives 1, then
        // untouching 0 gives 2 and the rock opens.
        if(touched[position] == true)
        {
            if(position == 1 || position == 2)
            {
                score = score + 1;
            }

            else
            {
                score = score - 1;
            }
        }

        if(touched[position] == false)
        {
            if(position == 1 || position == 2)
            {
                score = score - 1;
            }

            else
            {
                score = score + 1;
            }
        }
        
        Debug.Log(score);
    }

    private IEnumerator resetText()
    {
        yield return new WaitForSeconds(1f);

        solutionText.color = Color.white;
        solutionText.text = "";
    }

    private IEnumerator victoryText()
    {
        yield return new WaitForSeconds(1.1f);

        solutionText.color = Color.green;
        solutionText.text = "Magaling";

        StartCoroutine("resetText");
    }
}
