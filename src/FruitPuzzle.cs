/*
 * Runs a five-press spelling puzzle. While a stone tagged "Fruit Puzzle" sits on the object named
 * "Press Button (1)", the UI button is shown and pressFruit appends that stone's letter name to
 * solutionText. The fifth append calls checkSolution, which hides blockRock and flashes the
 * success text on an exact match, or otherwise flashes the failure text and lets the player start
 * over. The pushed count is shared by pressFruit, Update and the wrong coroutine.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class FruitPuzzle : MonoBehaviour
{
    public GameObject[] stonePress;
    public GameObject[] baybayinLetter;
    public Text solutionText;
    public GameObject blockRock;
    public Button pressButton1;
    public GameObject bookButton;
    /// <summary>
    /// Letters appended this round. At 5, Update locks the button, and only wrong sets it back to
    /// 0, so after a win the button stays locked.
    /// </summary>
    int pushed;
    /// <summary>
    /// Index into stonePress of the stone last seen on the button; while it is -1, pressFruit
    /// matches no letter and appends nothing.
    /// </summary>
    int currentStone1 = -1;
    

    void Start()
    {
    }

    
    void Update()
    {
        if(pushed == 5)
        {
            pressButton1.interactable = false;
            pressButton1.image.raycastTarget = false;
        }
    }
    private void OnTriggerEnter2D(Collider2D col)
    {
        if(col.gameObject.tag == "Fruit Puzzle" && gameObject.name == "Press Button (1)")
        {
            bookButton.SetActive(false);
            pressButton1.interactable = true;
            pressButton1.image.raycastTarget = true;
            pressButton1.image.enabled = true;    
            // stonePress and baybayinLetter are parallel arrays, so the matching stone's index
            // picks the letter pressFruit appends. With no name match, the previous index is kept.
            for (int x = 0; x < stonePress.Length; x++)
            {
                if (stonePress[x].name == col.gameObject.name)
                {
                    currentStone1 = x;
                }
            }
        }
    }
    /// <summary>
    /// Any collider leaving hides the press button again and brings bookButton back.
    /// </summary>
    private void OnTriggerExit2D(Collider2D col)
    {
        bookButton.SetActive(true);
        pressButton1.interactable = false;
        pressButton1.image.raycastTarget = false;
        pressButton1.image.enabled = false;
    }
    public void pressFruit()
    {
        for (int x = 0; x < baybayinLetter.Length; x++)
        {
            if(x == currentStone1)
            {
                pushed++;
                solutionText.text = solutionText.text + baybayinLetter[x].name.ToString();
            }
            // Checked only on the iteration that appends, so reaching five calls checkSolution once.
            if(x == currentStone1 && pushed == 5)
            {
                checkSolution();
            }
        }
    }
    private void checkSolution()
    {
        // The five appended names must concatenate exactly to this target, with no separators
        // between them.
        if(solutionText.text == "DaLaNDaN")
        {
            StartCoroutine("victory");
            blockRock.SetActive(false);
        }
        if(solutionText.text != "DaLaNDaN" && solutionText.text != "Mahusay")
        {
            StartCoroutine("wrong");
        }
    }
    IEnumerator victory()
    {
        yield return new WaitForSeconds(0.5f);
        solutionText.color = Color.green;
        solutionText.text = "Mahusay";
        yield return new WaitForSeconds(0.5f);
        solutionText.color = Color.white;
        solutionText.text = "";
    }
    IEnumerator wrong()
    {
        // Failure timeline: red text after 0.5 seconds, then after another 0.5 the text clears and
        // the counter and button are restored.
        yield return new WaitForSeconds(0.5f);
        solutionText.color = Color.red;
        solutionText.text = "Mali";
        yield return new WaitForSeconds(0.5f);
        solutionText.color = Color.white;
        solutionText.text = "";
        pressButton1.interactable = true;
        pressButton1.image.raycastTarget = true;
        pushed = 0;
    }

}
