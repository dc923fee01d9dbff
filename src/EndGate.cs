/*
 * Any collider entering this trigger loads the end cutscene, with no tag check.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class EndGate : MonoBehaviour
{
    void OnTriggerEnter2D(Collider2D col)
    {
        SceneManager.LoadScene("Cutscene End");
    }

}
