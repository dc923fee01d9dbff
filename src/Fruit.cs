/*
 * Heals the player by half a point on touching this pickup while health is not exactly 3, then
 * hides the pickup; activated limits each contact to one heal.
 */
using UnityEngine;

public class Fruit : MonoBehaviour
{
    public PlayerHealth playHealth;
    bool activated;
    private void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.tag == "Player" && playHealth.health != 3 && !activated)
        {
            activated = true;
            playHealth.health += .5f;
            gameObject.SetActive(false);
        }
    }
    private void OnTriggerExit2D(Collider2D col)
    {
        activated = false;
    }
}
