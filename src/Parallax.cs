/*
 * Shifts a sprite's x by parallaxEffect times the camera's x, from its start; with 0.5 and the
 * camera at 10, it sits 5 units right.
 */
using UnityEngine;
using UnityEngine.UI;

public class Parallax : MonoBehaviour
{
    private float length, startPos;
    public GameObject cam;
    public float parallaxEffect;
    
    void Start()
    {
        startPos = transform.position.x;
        length = GetComponent<SpriteRenderer>().bounds.size.x;
    }

    void FixedUpdate()
    {
        float temp = (cam.transform.position.x * parallaxEffect);
        transform.position = new Vector3(startPos + temp, transform.position.y, transform.position.z);
    }
}
