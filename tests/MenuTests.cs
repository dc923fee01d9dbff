/*
 * Drives the menu-scene scripts directly. Each test wires a component's fields to fresh objects
 * and calls its button methods. It then asserts on which objects are active, on mixer values, on
 * the active scene and on saves read back through SaveSystem. Museum builds the coin museum's UI,
 * and the museum tests chain saves: a level save feeds the museum, whose own save feeds the next
 * load.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

/// <summary>J1–J6: menus, volume, sounds, cutscenes and the coin museum.</summary>
public class MenuTests : Stage
{
    [Fact]
    public void MainMenuShowsOnePanelAtATime()
    {
        GameObject[] panels = Named("Main Menu", "Level Select", "Option Menu", "Museum Menu");
        MainMenu menu = Add<MainMenu>("Canvas");
        menu.baybayin = panels;
        // One step lets the menu start, which leaves only the first panel active. Each later call
        // shows its own panel and hides the other three.
        Host.Step(0.02f);
        Assert.Equal(new[] { true, false, false, false }, panels.Select(p => p.activeSelf));
        menu.lvlSelect();
        Assert.Equal(new[] { false, true, false, false }, panels.Select(p => p.activeSelf));
        menu.option();
        Assert.Equal(new[] { false, false, true, false }, panels.Select(p => p.activeSelf));
        menu.museum();
        Assert.Equal(new[] { false, false, false, true }, panels.Select(p => p.activeSelf));
        menu.returnMenu();
        Assert.Equal(new[] { true, false, false, false }, panels.Select(p => p.activeSelf));
    }

    [Fact]
    public void LoadLevelSavesTheMuseumThenLoadsAndExitQuits()
    {
        LoadScene load = Add<LoadScene>("Level Select");
        load.museumScript = Add<MuseumCoins>("Museum");
        load.museumScript.coinObtained = true;
        // loadLevel clears coinObtained and writes the museum save before loading, so the saved
        // flag is false too.
        load.loadLevel("Level 1");
        Assert.False(load.museumScript.coinObtained);
        Assert.False(SaveSystem.loadPlayerMuseum().coinObtained);
        Assert.Equal("Level 1", SceneManager.GetActiveScene().name);
        load.exitLevel();
        Assert.True(Host.QuitAsked);
    }

    [Fact]
    public void VolumeSlidersSetTheMixersInDecibels()
    {
        VolumePercentage volume = Add<VolumePercentage>("Options");
        volume.audioVolume = new AudioMixer();
        volume.audioEffects = new AudioMixer();
        // -6.02 is 20 × log10(0.5), so a slider value of 0.5 is expected to set about -6 dB on
        // each mixer.
        volume.setVolume(0.5f);
        volume.setEffects(0.5f);
        Assert.True(volume.audioVolume.GetFloat("Volume", out float music));
        Assert.True(volume.audioEffects.GetFloat("Sound Effects", out float effects));
        Assert.Equal(-6.02f, music, 0.01f);
        Assert.Equal(-6.02f, effects, 0.01f);
    }

    [Fact]
    public void PlayClipPlaysTheClipOnTheSource()
    {
        SoundEffects sound = Add<SoundEffects>("Button");
        sound.audioSource = sound.gameObject.AddComponent<AudioSource>();
        sound.audioClip = new AudioClip();
        sound.playClip();
        Assert.Same(sound.audioClip, sound.audioSource.clip);
        Assert.True(sound.audioSource.isPlaying);
    }

    [Fact]
    public void CutsceneClicksTurnPagesThenLoadTheLevel()
    {
        SceneManager.LoadScene("Cutscene 1");
        CutsceneButton cutscene = Add<CutsceneButton>("Cutscene Button");
        cutscene.cutscene = new[] { new Sprite(), new Sprite(), new Sprite() };
        cutscene.image = Add<SpriteRenderer>("Picture").gameObject;
        cutscene.narrative = new[] { Add<Text>("Narrative 1"), Add<Text>("Narrative 2"), Add<Text>("Narrative 3") };
        cutscene.narrative[1].gameObject.SetActive(false);
        cutscene.narrative[2].gameObject.SetActive(false);
        Host.Step(0.02f);
        cutscene.clickCutscene();
        Assert.Same(cutscene.cutscene[1], cutscene.image.GetComponent<SpriteRenderer>().sprite);
        Assert.True(cutscene.narrative[1].gameObject.activeSelf);
        Assert.False(cutscene.narrative[0].gameObject.activeSelf);
        // With three pages, the second click shows the last page and stays in the cutscene; the
        // third click loads Level 1.
        cutscene.clickCutscene();
        Assert.Equal("Cutscene 1", SceneManager.GetActiveScene().name);
        cutscene.clickCutscene();
        Assert.Equal("Level 1", SceneManager.GetActiveScene().name);
    }

    /// <summary>The museum as the menu scene holds it, with three artifacts.</summary>
    static MuseumCoins Museum()
    {
        MuseumCoins museum = Add<MuseumCoins>("Museum Menu");
        museum.coinText = Add<Text>("Coins");
        museum.titleArtifact = Add<Text>("Title");
        museum.currentImage = Add<Image>("Artifact");
        museum.lockOutline = Make("Lock");
        museum.returnButton = UIButton("Return");
        museum.unlockButton = UIButton("Unlock");
        museum.leftButton = UIButton("Left");
        museum.rightButton = UIButton("Right");
        museum.artifactText = new[] { Add<Text>("Title 1"), Add<Text>("Title 2"), Add<Text>("Title 3") };
        for (int x = 0; x < 3; x++)
        {
            museum.artifactText[x].text = "Artifact " + x;
        }
        museum.image1 = new[] { new Sprite(), new Sprite(), new Sprite() };
        // The Label text is parented before the coin icon, and Price sits one level deeper, so
        // Label() reads the label rather than the price.
        Add<Text>("Label").transform.parent = museum.unlockButton.transform;
        SpriteRenderer coin = Add<SpriteRenderer>("Coin Icon");
        coin.transform.parent = museum.unlockButton.transform;
        Add<Text>("Price").transform.parent = coin.transform;
        return museum;
    }

    static string Label(MuseumCoins museum)
    {
        return museum.unlockButton.GetComponentInChildren<Text>().text;
    }

    [Fact]
    public void WithNoSavesTheMuseumStartsEmptyAndWritesItsSave()
    {
        Assert.Null(SaveSystem.loadPlayer());
        Assert.Null(SaveSystem.loadPlayerMuseum());
        MuseumCoins museum = Museum();
        // With neither save present, the museum starts with no coins and writes a museum save with
        // one false flag per artifact.
        Host.Step(0.02f);
        Assert.Equal(0, museum.coinAmount);
        Assert.False(museum.coinObtained);
        Assert.Equal(new[] { false, false, false }, SaveSystem.loadPlayerMuseum().unlockedArtifacts);
    }

    [Fact]
    public void MuseumTakesLevelCoinsOnceAndSpendsThemOnArtifacts()
    {
        LevelCoins level = Add<LevelCoins>("Player");
        level.museumCoins = 2;
        level.savePlayer();
        SceneManager.LoadScene("Main Menu");
        MuseumCoins museum = Museum();
        // The museum takes the two coins from the level save, marks them obtained and writes
        // LevelCoins.epic1. Ihayag labels an artifact still locked.
        Host.Step(0.02f);
        Assert.Equal(2, museum.coinAmount);
        Assert.True(museum.coinObtained);
        Assert.True(File.Exists(saves + "/LevelCoins.epic1"));
        Assert.Equal("Ihayag", Label(museum));

        // One unlock spends a coin on artifact 0, changes the label to Paglalarawan and saves the
        // unlocked flag.
        museum.unlockButton.onClick.Invoke();
        Host.Step(0.02f);
        Assert.Equal(1, museum.coinAmount);
        Assert.Equal("Paglalarawan", Label(museum));
        Assert.Equal(new[] { true, false, false }, SaveSystem.loadPlayerMuseum().unlockedArtifacts);

        // Artifact 1 takes the last coin, and the view ends on artifact 2, the last, where right
        // is disabled. Two lefts then reach artifact 0, where left is disabled.
        museum.rightButton.onClick.Invoke();
        museum.unlockButton.onClick.Invoke();
        museum.rightButton.onClick.Invoke();
        Host.Step(0.02f);
        Assert.Equal("Artifact 2", museum.titleArtifact.text);
        Assert.Same(museum.image1[2], museum.currentImage.sprite);
        Assert.False(museum.rightButton.interactable);
        Assert.True(museum.leftButton.interactable);
        museum.leftButton.onClick.Invoke();
        museum.leftButton.onClick.Invoke();
        Host.Step(0.02f);
        Assert.Equal("Artifact 0", museum.titleArtifact.text);
        Assert.False(museum.leftButton.interactable);

        museum.rightButton.onClick.Invoke();
        museum.rightButton.onClick.Invoke();
        // Unlocking artifact 2 with no coins shows Kulang ginto mo for a while. It is still there
        // at 0.46 s and replaced by 0.52 s.
        museum.unlockButton.onClick.Invoke();
        Host.Step(0.46f);
        Assert.Equal(0, museum.coinAmount);
        Assert.Equal("Kulang ginto mo", Label(museum));
        Host.Step(0.06f);
        Assert.Equal("Ihayag", Label(museum));

        SceneManager.LoadScene("Main Menu");
        museum = Museum();
        // A reloaded museum keeps the spent total and the two unlocked artifacts, and doesn't take
        // the level's coins again.
        Host.Step(0.02f);
        Assert.Equal(0, museum.coinAmount);
        Assert.Equal(new[] { true, true, false }, museum.unlocked);

        // A level left with no new coin count, as when the player dies, adds nothing.
        LoadScene load = Add<LoadScene>("Level Select");
        load.museumScript = museum;
        load.loadLevel("Level 1");
        SceneManager.LoadScene("Main Menu");
        museum = Museum();
        Host.Step(0.02f);
        // loadLevel cleared coinObtained, yet the fresh museum still starts at zero.
        Assert.Equal(0, museum.coinAmount);
    }
}
