/*
 * Button handlers for a two-page book. Opening hides the open button and left arrow and moves the
 * book to the camera. The arrows swap the page sprite and toggle each other. Going back puts the
 * book at (0, 50), restores every button and resets to the first page.
 */
using UnityEngine;

public class ActionButtons : MonoBehaviour
{
    public Camera cam;
    public GameObject book;
    public GameObject bookButton;
    public GameObject leftArrow;
    public GameObject rightArrow;
    public GameObject backArrow;

    public Sprite image1;
    public Sprite image2;
   
    public void bookButton1()
    {
        bookButton.SetActive(false);
        leftArrow.SetActive(false);

        // Only the camera's x and y are copied; the Vector2 converts with z of 0.
        book.transform.position = new Vector2(cam.transform.position.x, cam.transform.position.y);
    }

    public void leftArrow1()
    {
        leftArrow.SetActive(false);
        rightArrow.SetActive(true);
        book.GetComponent<SpriteRenderer>().sprite = image1;
    }

    public void rightArrow1()
    {
        leftArrow.SetActive(true);
        rightArrow.SetActive(false);
        book.GetComponent<SpriteRenderer>().sprite = image2;
    }
    public void backArrow1()
    {
        bookButton.SetActive(true);
        book.transform.position = new Vector2(0, 50);
        leftArrow.SetActive(true);
        rightArrow.SetActive(true);
        book.GetComponent<SpriteRenderer>().sprite = image1;
    }
  

  

}
