/*
 * Runs the museum screen, where the player browses artifacts one at a time with left and right
 * buttons and spends one coin to unlock each. Awake restores saved museum progress, then adds
 * coins banked in the level save while the transfer flag is still false, and writes a museum save
 * if none exists yet. FixedUpdate keeps the coin label, the arrow buttons and the unlock button's
 * face in step with the current index and unlock flags. zeroGold briefly takes over that face when
 * the player has no coins.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System.IO;

public class MuseumCoins : MonoBehaviour
{
    //COIN FUNCTION
    public int coinAmount;
    public Text coinText;
    public Text titleArtifact;
    public Image currentImage;
    public GameObject lockOutline;
    public Button returnButton;
    public Text[] artifactText;
    public Sprite[] image1;
    /// <summary>
    /// One flag per artifact index, parallel to image1 and artifactText; savePlayer1 persists it
    /// through the PlayerData museum constructor.
    /// </summary>
    public bool[] unlocked;
    public Button unlockButton;
    public Button leftButton;
    public Button rightButton;
    /// <summary>
    /// Transfer flag: once true, Awake no longer adds the level save's coin count, and it is saved
    /// and restored with the museum data.
    /// </summary>
    public bool coinObtained;
    /// <summary>
    /// True only while zeroGold runs, so FixedUpdate leaves that coroutine's message on the unlock
    /// button.
    /// </summary>
    bool noGold;
    /// <summary>
    /// Index of the shown artifact into image1, artifactText and unlocked.
    /// </summary>
    int arrayPosition = 0;

    public void Awake(){
        // Sized to the sprite list so every artifact index has a flag; a later museum load
        // replaces this array with the saved one, grown to fit.
        unlocked = new bool[image1.Length];
        unlockButton.onClick.AddListener(unlocking);
        leftButton.onClick.AddListener(previous);
        rightButton.onClick.AddListener(next);
        titleArtifact.text = artifactText[arrayPosition].text;
        currentImage.sprite = image1[arrayPosition];
        leftButton.interactable = false;
        leftButton.image.raycastTarget = false;

        // Order matters: the museum save loads first so its coinObtained flag decides whether
        // level coins are added next, and that addition builds on the loaded count instead of
        // being overwritten by it.
        if(File.Exists(Application.persistentDataPath + "/LevelCoins.epic1")){
            loadPlayer1();
        }
        if(File.Exists(Application.persistentDataPath + "/LevelCoins.epic") && !coinObtained){
            loadPlayer();
            coinObtained = true;
        }
        // On a first visit no museum save exists, so one is written with the fresh flags, any
        // transferred coins and the transfer flag set just above.
        if(!File.Exists(Application.persistentDataPath + "/LevelCoins.epic1")){
            savePlayer1();
        }
    }

    public void FixedUpdate()
    {    
        coinText.text = coinAmount.ToString();
        // This gating also bounds next and previous, which do no range check of their own: with
        // five sprites, index 0 disables left and index 4 disables right.
        if (arrayPosition == 0){
            leftButton.interactable = false;
            leftButton.image.raycastTarget = false;
        }else {
            leftButton.interactable = true;
            leftButton.image.raycastTarget = true;
        }
        if (arrayPosition == image1.Length - 1){
            rightButton.interactable = false;
            rightButton.image.raycastTarget = false;
        }else {
            rightButton.interactable = true;
            rightButton.image.raycastTarget = true;
        }

        // Skipped while zeroGold shows its message; otherwise the next physics step would replace
        // it.
        if(!noGold){
            if(unlocked[arrayPosition]){
                unlockButton.GetComponentInChildren<Text>().text = "Paglalarawan";
                unlockButton.GetComponentInChildren<Text>().alignment = TextAnchor.MiddleCenter;
                unlockButton.GetComponentInChildren<SpriteRenderer>().sortingOrder = -5;
                unlockButton.GetComponentInChildren<SpriteRenderer>().GetComponentInChildren<Text>().text = " ";
                lockOutline.SetActive(false);
            }

            if(!unlocked[arrayPosition]){
                unlockButton.GetComponentInChildren<Text>().text = "Ihayag";
                unlockButton.GetComponentInChildren<Text>().alignment = TextAnchor.MiddleLeft;
                unlockButton.GetComponentInChildren<SpriteRenderer>().sortingOrder = 0;
                unlockButton.GetComponentInChildren<SpriteRenderer>().GetComponentInChildren<Text>().text = "x 1";
                lockOutline.SetActive(true);
            }
        }
    }

    void unlocking(){
        // Neither branch runs for an artifact already unlocked, so a click on one changes nothing
        // here.
        if(coinAmount == 0 && !unlocked[arrayPosition]){
            StartCoroutine("zeroGold");
        }

        if(coinAmount > 0 && !unlocked[arrayPosition]){
            unlockButton.GetComponentInChildren<Text>().text = "Paglalarawan";
            unlockButton.GetComponentInChildren<Text>().alignment = TextAnchor.MiddleCenter;
            unlockButton.GetComponentInChildren<SpriteRenderer>().sortingOrder = -5;
            unlockButton.GetComponentInChildren<SpriteRenderer>().GetComponentInChildren<Text>().text = " ";
            // One coin per artifact; the save follows at once so the spent coin and the new flag
            // are written together.
            coinAmount--;
            unlocked[arrayPosition] = true;
            lockOutline.SetActive(false);
            savePlayer1();
        }
    }

    /// <summary>
    /// The index must be below image1.Length - 1 on entry; FixedUpdate disables this button at the
    /// last index.
    /// </summary>
    void next(){
        arrayPosition = arrayPosition + 1;
        titleArtifact.text = artifactText[arrayPosition].text;
        currentImage.sprite = image1[arrayPosition];
        leftButton.interactable = true;
        leftButton.image.raycastTarget = true;
        Debug.Log(arrayPosition);
    }

    void previous(){
        arrayPosition = arrayPosition - 1;
        titleArtifact.text = artifactText[arrayPosition].text;
        currentImage.sprite = image1[arrayPosition];
        rightButton.interactable = true;
        rightButton.image.raycastTarget = true;
        Debug.Log(arrayPosition);
    }

    IEnumerator zeroGold(){
        noGold = true;
        unlockButton.image.raycastTarget = false;
        // Disabling the Button components blocks navigation and leaving the screen until the
        // message clears.
        rightButton.enabled = false;
        leftButton.enabled = false;
        returnButton.enabled = false;
        unlockButton.GetComponentInChildren<Text>().text = "Kulang ginto mo";
        unlockButton.GetComponentInChildren<Text>().alignment = TextAnchor.MiddleCenter;
        unlockButton.GetComponentInChildren<SpriteRenderer>().sortingOrder = -5;
        unlockButton.GetComponentInChildren<SpriteRenderer>().GetComponentInChildren<Text>().text = " ";
        yield return new WaitForSeconds(.5f);
        noGold = false;
        unlockButton.image.raycastTarget = true;
        rightButton.enabled = true;
        leftButton.enabled = true;
        returnButton.enabled = true;
        // Restores the locked face, which fits because unlocking starts this coroutine only for a
        // locked artifact.
        unlockButton.GetComponentInChildren<Text>().text = "Ihayag";
        unlockButton.GetComponentInChildren<Text>().alignment = TextAnchor.MiddleLeft;
        unlockButton.GetComponentInChildren<SpriteRenderer>().sortingOrder = 0;
        unlockButton.GetComponentInChildren<SpriteRenderer>().GetComponentInChildren<Text>().text = "x 1";
    }

    /// <summary>
    /// Adds rather than replaces, so museum coins loaded earlier in Awake are kept. The level save
    /// keeps its coin flags but its count goes to 0, so a level run that writes no new count adds
    /// nothing.
    /// </summary>
    public void loadPlayer(){
        PlayerData data = SaveSystem.loadPlayer();
        coinAmount = coinAmount + data.coinLevel;
        data.coinLevel = 0;
        SaveSystem.SavePlayer(data);
        Debug.Log("load levelCoins to museumCoins");
    }

    public void savePlayer1(){
        SaveSystem.SavePlayerMuseum(this);
        Debug.Log("saved museumCoins");
    }

    /// <summary>
    /// Overwrites coins, the transfer flag and unlock flags with saved values; a saved array shorter
    /// than image1 grows to fit it.
    /// </summary>
    public void loadPlayer1(){
        PlayerData data = SaveSystem.loadPlayerMuseum();
        coinAmount = data.coinMuseum;
        coinObtained = data.coinObtained;
        unlocked = data.unlockedArtifacts;
        // Example: a save with three flags and five sprites grows to five, the two new flags
        // false; a longer saved array keeps its length.
        System.Array.Resize(ref unlocked, Mathf.Max(unlocked.Length, image1.Length));
        Debug.Log("load museumCoins");
    }
}
