/*
 * Advances a cutscene on each click, showing the next sprite and its narrative text and hiding the
 * previous text. After the last sprite, it loads the scene chosen by the active scene's name.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;


public class CutsceneButton : MonoBehaviour
{
    public Sprite[] cutscene;
    public GameObject image;
    public Text[] narrative;
    private int clicked;

 
    
       
   
    // Start is called before the first frame update
    public void Start()
    {
      
        
        // narrative needs at least as many entries as cutscene, since both use clicked as the
        // index.
        clicked = 0;
       
    }

    public void clickCutscene()
    {
        // With three sprites, clicks move 0→1→2, and the next click finds clicked == 2 and changes
        // scene.
        if (clicked != cutscene.Length - 1)
        {
            clicked++;

            image.GetComponent<SpriteRenderer>().sprite = cutscene[clicked];

            narrative[clicked].gameObject.SetActive(true);
            narrative[clicked - 1].gameObject.SetActive(false);
        }
        else
        {
            // A scene name not listed here loads nothing.
            if (SceneManager.GetActiveScene().name == "Cutscene 1")
            {
                SceneManager.LoadScene("Level 1");

            }
            if (SceneManager.GetActiveScene().name == "Cutscene 2")
            {
                SceneManager.LoadScene("Level 2");

            }
            if (SceneManager.GetActiveScene().name == "Cutscene 3")
            {
                SceneManager.LoadScene("Level 3");

            }
            if (SceneManager.GetActiveScene().name == "Cutscene End")
            {
                SceneManager.LoadScene("Main Menu");
            }
          


        }
    }
    

}
