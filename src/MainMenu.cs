/*
 * Switches between menu panels held in baybayin, identified by GameObject name. Each public method
 * activates the panel with one name and deactivates all the others. Start only hides panels not
 * named "Main Menu" and does not activate that one, so it keeps its scene state. A panel whose
 * name matches none of the four stays hidden after any switch.
 */
using UnityEngine;

public class MainMenu : MonoBehaviour
{
    public GameObject[] baybayin;
    void Start()
    {
        for(int x = 0; x < baybayin.Length; x++)
        {
            if (baybayin[x].name != "Main Menu")
            {
                baybayin[x].SetActive(false);
            }
        }
    }
    
    public void lvlSelect()
    {
        for (int x = 0; x < baybayin.Length; x++)
        {
            if (baybayin[x].name != "Level Select")
            {
                baybayin[x].SetActive(false);
            }
            // The two checks are exclusive, so each panel ends either shown or hidden, never left
            // as it was.
            if (baybayin[x].name == "Level Select")
            {
                baybayin[x].SetActive(true);
            }
        }
    }
    public void option()
    {
        for (int x = 0; x < baybayin.Length; x++)
        {
            if (baybayin[x].name != "Option Menu")
            {
                baybayin[x].SetActive(false);
            }
            if (baybayin[x].name == "Option Menu")
            {
                baybayin[x].SetActive(true);
            }
        }
    }
    public void museum()
    {
        for (int x = 0; x < baybayin.Length; x++)
        {
            if (baybayin[x].name != "Museum Menu")
            {
                baybayin[x].SetActive(false);
            }
            if (baybayin[x].name == "Museum Menu")
            {
                baybayin[x].SetActive(true);
            }
        }
    }
    public void returnMenu()
    {
        for (int x = 0; x < baybayin.Length; x++)
        {
            if (baybayin[x].name == "Main Menu")
            {
                baybayin[x].SetActive(true);
            }
            else
            {
                baybayin[x].SetActive(false);
            }
        }
    }
}
