/*
 * Tests the word-puzzle scripts, each built from named stones, buttons and letter objects and
 * driven by contacts and simulated time. Numbered, Sprites, Presses and Walk build the pieces and
 * repeat the touch, click and part pattern most puzzles use. Most tests make one wrong attempt,
 * then check the failure text and the reset. They then enter the answer and check that the
 * blocking rock goes, with the success text after a delay.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

/// <summary>J20–J31: the word puzzles the player solves on stones, buttons, switches and walls.</summary>
public class PuzzleTests : Stage
{
    static string[] Numbered(string name, int count)
    {
        // Numbering starts at 1, so Numbered("Stone", 3) gives Stone (1), Stone (2) and Stone (3).
        return Enumerable.Range(1, count).Select(i => name + " (" + i + ")").ToArray();
    }

    /// <summary>Objects whose sprite renderer shows a sprite of the object's own name.</summary>
    static GameObject[] Sprites(params string[] names)
    {
        // Each sprite is named after its object, so a test can tell by reference which letter a
        // display copies.
        return names.Select(n => Add<SpriteRenderer>(n)).Select(r => { r.sprite = new Sprite { name = r.name }; return r.gameObject; }).ToArray();
    }

    /// <summary>Stands at each stone in turn and clicks the button shown there.</summary>
    static void Presses(Collider2D who, GameObject[] stones, Action click, params int[] order)
    {
        foreach (int i in order)
        {
            Host.Touch(who, stones[i].GetComponent<Collider2D>());
            // The click comes between the touch and the part, while the collider is still on
            // stones[i]. An index may repeat to press the same stone again.
            click();
            Host.Part(who, stones[i].GetComponent<Collider2D>());
        }
    }

    /// <summary>The ten stepping stones of the last level, walked in the given order.</summary>
    static Congratulations Walk(params int[] order)
    {
        BoxCollider2D player = Add<BoxCollider2D>("Player", "Player");
        Congratulations puzzle = player.gameObject.AddComponent<Congratulations>();
        puzzle.stones = Stones("Congratulations", Numbered("Stone", 10));
        puzzle.baybayin = Named("Sa", "La", "Ma", "T", "Sa", "Pa", "G", "La", "La", "Ro");
        // Sized to the ten stones, one flag each.
        puzzle.activated = new bool[10];
        puzzle.movement = new bool[10];
        puzzle.blockingRock = Make("Rock");
        puzzle.solutionText = Add<Text>("Solution");
        // One step lets the puzzle start before the first visit. Each stone is then visited 0.1 s
        // after the one before.
        Host.Step(0.02f);
        foreach (int i in order)
        {
            Visit(player, puzzle.stones[i]);
            Host.Step(0.1f);
        }
        return puzzle;
    }

    [Fact]
    public void CongratulationsStonesSpellTheThanksAndEachRisesOnce()
    {
        Congratulations wrong = Walk(9, 8, 7, 6, 5, 4, 3, 2, 1, 0);
        Host.Step(0.5f);
        // The reverse order fails, and 0.5 s after the last visit the failure text shows.
        Assert.Equal("Nagkamali ka pa rito???", wrong.solutionText.text);

        // A fresh scene; each stone is stepped 0.1 s after the one before, while that one still rises.
        Congratulations right = Walk(0, 1, 2, 3, 4, 5, 6, 7, 8, 9);
        Host.Step(0.5f);
        Assert.Equal("Mabuhay Kapatid", right.solutionText.text);
        Assert.Equal(Color.green, right.solutionText.color);
        Assert.False(right.blockingRock.activeSelf);
        // Each stone ends at y 0.4, so it rose once, though the next visit came while it was still
        // rising.
        Assert.All(right.stones, s => Assert.Equal(0.4f, s.transform.position.y, 0.01f));
    }

    [Fact]
    public void FruitPressesSpellDalandanAfterAWrongTry()
    {
        BoxCollider2D press = Add<BoxCollider2D>("Press Button (1)");
        FruitPuzzle fruit = press.gameObject.AddComponent<FruitPuzzle>();
        GameObject[] stones = Stones("Fruit Puzzle", Numbered("Fruit Stone", 4));
        fruit.stonePress = stones;
        fruit.baybayinLetter = Named("N", "Da", "Ma", "La");
        fruit.solutionText = Add<Text>("Solution");
        fruit.blockRock = Make("Rock");
        fruit.pressButton1 = UIButton("Press");
        fruit.bookButton = Make("Book");
        // Stone indices pick from N, Da, Ma, La. The order 3,1,0,1,0 gives La Da N Da N and fails.
        // The order 1,3,0,1,0 gives Da La N Da N and removes the rock at its last press.
        Presses(press, stones, fruit.pressFruit, 3, 1, 0, 1, 0);
        Host.Step(0.5f);
        Assert.Equal("Mali", fruit.solutionText.text);
        // Waits 0.5 s more for the failure text to clear before the second try.
        Host.Step(0.5f);
        Presses(press, stones, fruit.pressFruit, 1, 3, 0, 1, 0);
        Assert.False(fruit.blockRock.activeSelf);
        Host.Step(0.5f);
        Assert.Equal("Mahusay", fruit.solutionText.text);
    }

    /// <summary>
    /// Each row gives the puzzle type, its reset sign's name, the letters in button order and the
    /// exact text after all buttons. The first type puts a space after every letter; the other two
    /// join letters into words.
    /// </summary>
    [Theory]
    [InlineData(typeof(GroundButtonPuzzle), "Sign(puzzle1)", "E Ga Ha I La Ma Na", "E Ga Ha I La Ma Na ")]
    [InlineData(typeof(GroundButtonPuzzle2), "Sign(GroundButtonPuzzle)", "Lu Pa Ng Hi Ni Ra Ng", "LuPaNg HiNiRaNg")]
    [InlineData(typeof(GroundButtonPuzzle3), "Sign(GroundPuzzle)", "A Ng Pi Li Bu S Te Ro", "ANg PiLiBuSTeRo")]
    public void GroundButtonsSpellTheWordAfterTheSignStartsOver(Type type, string signName, string letters, string answer)
    {
        BoxCollider2D player = Add<BoxCollider2D>("Player", "Player");
        // The type is known only at run time, so AddComponent<T> is called by reflection. The
        // result is dynamic so that the shared field names below work for all three types.
        dynamic puzzle = typeof(GameObject).GetMethod("AddComponent").MakeGenericMethod(type).Invoke(player.gameObject, null);
        string[] names = letters.Split(' ');
        GameObject[] buttons = Stones("Ground Button", Numbered("Ground Button", names.Length));
        GameObject[] lights = Stones("Untagged", Numbered("Stone", names.Length));
        GameObject sign = Stones("Untagged", signName)[0];
        GameObject rock = Make("Rock");
        Text text = Add<Text>("Solution");
        puzzle.groundButton = buttons;
        puzzle.stoneActivate = lights;
        puzzle.baybayin = Named(names);
        puzzle.rockBlockage = rock;
        puzzle.solutionText = text;
        Host.Step(0.02f);
        Host.Touch(player, buttons[0].GetComponent<BoxCollider2D>());
        Host.Step(0.02f);
        // Still on the button just pressed, whose collider went off: the next one counts.
        Visit(player, buttons[1]);
        Host.Part(player, buttons[0].GetComponent<BoxCollider2D>());
        Host.Step(0.02f);
        Assert.Equal(Color.gray, Shade(lights[1]));
        // The sign shows Umulit. 0.5 s later the text is empty, every button collider is back on
        // and every light is white again.
        Visit(player, sign);
        Assert.Equal("Umulit", text.text);
        Host.Step(0.5f);
        Assert.Equal("", text.text);
        Assert.All(buttons, b => Assert.True(b.GetComponent<BoxCollider2D>().enabled));
        Assert.All(lights, l => Assert.Equal(Color.white, Shade(l)));

        foreach (GameObject button in buttons)
        {
            Visit(player, button);
        }
        // Pressing every button in order shows the answer and drops the rock at once. Within a
        // second the success text in green replaces it.
        Assert.Equal(answer, text.text);
        Assert.False(rock.activeSelf);
        Host.Step(1f);
        Assert.Equal("Mahusay", text.text);
        Assert.Equal(Color.green, text.color);
    }

    [Fact]
    public void MemorizePressesPickLettersFromTheRowsToSpellPilipinas()
    {
        BoxCollider2D press = Add<BoxCollider2D>("Press Button");
        MemorizePuzzle puzzle = press.gameObject.AddComponent<MemorizePuzzle>();
        GameObject[] stones = Stones("Stone Button", Numbered("Stone Button", 3));
        puzzle.stoneButton = stones;
        puzzle.numberStone = Sprites("1", "2", "3", "4", "5");
        puzzle.baybayinLetter1 = Sprites("Pi", "Ma", "Pi", "Ra", "S");
        puzzle.baybayinLetter2 = Sprites("Ka", "Li", "Ta", "Na", "Bo");
        puzzle.baybayinLetter3 = Sprites("Da", "Ya", "Lu", "Ga", "Ko");
        puzzle.number = Sprites("Number")[0];
        puzzle.baybayin1 = Sprites("Row 1")[0];
        puzzle.baybayin2 = Sprites("Row 2")[0];
        puzzle.baybayin3 = Sprites("Row 3")[0];
        puzzle.solutionText = Add<Text>("Solution");
        puzzle.pressButton = UIButton("Press");
        puzzle.bookButton = Make("Book");
        puzzle.blockingRock = Make("Rock");
        // Five presses on the third stone fail. 1.5 s after them, row 1 shows its first letter,
        // Pi, again.
        Presses(press, stones, puzzle.buttonPress, 2, 2, 2, 2, 2);
        Host.Step(0.5f);
        Assert.Equal("Mali", puzzle.solutionText.text);
        Host.Step(1f);
        Assert.Same(puzzle.baybayinLetter1[0].GetComponent<SpriteRenderer>().sprite, puzzle.baybayin1.GetComponent<SpriteRenderer>().sprite);
        // Alternating the first two stones five times solves it, and the rock goes at the last
        // press.
        Presses(press, stones, puzzle.buttonPress, 0, 1, 0, 1, 0);
        Assert.False(puzzle.blockingRock.activeSelf);
        Host.Step(0.5f);
        Assert.Equal("Mahusay", puzzle.solutionText.text);
    }

    [Fact]
    public void NumberStonesSpell1896AfterTheSignStartsOver()
    {
        BoxCollider2D player = Add<BoxCollider2D>("Player", "Player");
        NumberQuestion puzzle = player.gameObject.AddComponent<NumberQuestion>();
        GameObject[] stones = Stones("Number Question", Numbered("Number Stone", 4));
        puzzle.stones = stones;
        puzzle.numbers = Named("9", "1", "6", "8");
        puzzle.blockingRock = Make("Rock");
        puzzle.sign = Stones("Untagged", "Sign(NumberQuestion)")[0];
        puzzle.solutionText = Add<Text>("Solution");
        // Stones 1 and 3 carry 1 and 8, so the text reads 18 before the sign clears it.
        Visit(player, stones[1]);
        Visit(player, stones[3]);
        Assert.Equal("18", puzzle.solutionText.text);
        Visit(player, puzzle.sign);
        Assert.Equal("Umulit", puzzle.solutionText.text);
        Host.Step(0.5f);
        Assert.All(stones, s => Assert.Equal(Color.white, Shade(s)));

        // The order 1, 3, 0, 2 picks 1, 8, 9, 6, spelling 1896.
        foreach (int i in new[] { 1, 3, 0, 2 })
        {
            Visit(player, stones[i]);
        }
        Assert.False(puzzle.blockingRock.activeSelf);
        Host.Step(0.5f);
        Assert.Equal("Mahusay", puzzle.solutionText.text);
    }

    [Fact]
    public void PhraseStonesSayMagandangArawKapatidAfterAWrongTry()
    {
        BoxCollider2D player = Add<BoxCollider2D>("Player", "Player");
        PhrasePuzzle puzzle = player.gameObject.AddComponent<PhrasePuzzle>();
        GameObject[] stones = Stones("Number Stone", Numbered("Number Stone", 5));
        puzzle.numberStone = stones;
        // One ready flag per stone.
        puzzle.switchReady = new bool[5];
        puzzle.pressButton = UIButton("Press");
        puzzle.bookButton = Make("Book");
        puzzle.blockRock = Make("Rock");
        puzzle.solutionText = Add<Text>("Solution");
        // Pressing in stone order fails and keeps the rock. The order 1, 4, 3, 2, 0 then shows the
        // phrase and drops the rock at once.
        Presses(player, stones, puzzle.switchMode, 0, 1, 2, 3, 4);
        Host.Step(0.5f);
        Assert.Equal("Mali", puzzle.solutionText.text);
        Assert.True(puzzle.blockRock.activeSelf);
        Host.Step(1f);
        Presses(player, stones, puzzle.switchMode, 1, 4, 3, 2, 0);
        Assert.Equal("MAGANDANG ARAW KAPATID", puzzle.solutionText.text);
        Assert.False(puzzle.blockRock.activeSelf);
    }

    [Fact]
    public void StopSwitchesCatchKoLeHiYoAfterAWrongTry()
    {
        Button button = UIButton("Stop Button");
        StopGuessPuzzle puzzle = button.gameObject.AddComponent<StopGuessPuzzle>();
        BoxCollider2D hand = button.gameObject.AddComponent<BoxCollider2D>();
        GameObject[][] rows = { Named("Ba", "Ko", "Da"), Named("Le", "Ma", "Na"), Named("Pa", "Sa", "Hi"), Named("Ta", "Yo", "Wa") };
        puzzle.baybayin1 = rows[0];
        puzzle.baybayin2 = rows[1];
        puzzle.baybayin3 = rows[2];
        puzzle.baybayin4 = rows[3];
        puzzle.stones = Stones("Untagged", Numbered("Stone", 4));
        puzzle.switches = Stones("Stop Switch", Numbered("Switch", 4));
        puzzle.activated1 = new bool[3];
        puzzle.activated2 = new bool[3];
        puzzle.activated3 = new bool[3];
        puzzle.activated4 = new bool[3];
        puzzle.blockingRock = Make("Rock");
        puzzle.bookButton = Make("Book");
        puzzle.sign = Stones("Untagged", "Sign(StopGuessPuzzle)")[0];
        puzzle.solutionText = Add<Text>("Solution");
        // Stop checks that the wanted letter is showing in the row, then presses that row's
        // switch. Each stop then uses 0.1 s of the clock.
        void Stop(int row, int letter)
        {
            Assert.True(rows[row][letter].activeSelf);
            Presses(hand, puzzle.switches, puzzle.changeSwitch, row);
            Host.Step(0.1f);
        }

        // The rows start on their first letters at 0.02 s and move on every second together.
        Host.Step(0.5f);
        Stop(0, 0);
        Stop(1, 0);
        Stop(2, 0);
        Stop(3, 0);
        Host.Step(1f);
        Assert.Equal("Mali", puzzle.solutionText.text);
        // Only the fourth press checks, so wrong restarts the rows once, at 2.3 s.
        Host.Step(0.5f);
        Stop(1, 0);
        Host.Step(0.55f);
        Assert.True(rows[0][0].activeSelf);
        Host.Step(0.45f);
        // With Le kept from the stop after the restart, these stops catch Ko (row 0, letter 1), Yo
        // (row 3, letter 1) and Hi (row 2, letter 2), spelling Ko Le Hi Yo.
        Stop(0, 1);
        Stop(3, 1);
        Host.Step(1f);
        Stop(2, 2);
        Host.Step(1f);
        Assert.Equal("Mahusay", puzzle.solutionText.text);
        Assert.False(puzzle.blockingRock.activeSelf);
    }

    [Fact]
    public void SwitchesTwoAndFourOpenTheGateOnceAWrongOneIsFlippedBack()
    {
        Button button = UIButton("Switch Button");
        SwitchButton puzzle = button.gameObject.AddComponent<SwitchButton>();
        BoxCollider2D hand = button.gameObject.AddComponent<BoxCollider2D>();
        // puzzle.switches is never assigned here, so the puzzle fills it from these five objects
        // during the first step, before Presses reads it.
        Stones("Switches", "Switch (0)", "Switch (1)", "Switch (2)", "Switch (3)", "Switch (4)");
        puzzle.baybayinStone = Stones("Untagged", Numbered("Stone", 5));
        puzzle.baybayinLetters = Named("A", "Ba", "Ka", "Da", "E");
        puzzle.bookButton = Make("Book");
        puzzle.image1 = new Sprite();
        puzzle.gate = Stones("Untagged", "Gate")[0];
        puzzle.gate.GetComponent<BoxCollider2D>().enabled = false;
        puzzle.solutionText = Add<Text>("Solution");
        Host.Step(0.02f);
        // Flipping 0, 2 and 4 leaves number at 1 and the gate shut. Flipping 0 back makes it 2,
        // enables the gate's collider and puts image1 on the gate.
        Presses(hand, puzzle.switches, puzzle.switchControl, 0, 2, 4);
        Assert.Equal(1, puzzle.number);
        Assert.False(puzzle.gate.GetComponent<BoxCollider2D>().enabled);
        Presses(hand, puzzle.switches, puzzle.switchControl, 0);
        Assert.Equal(2, puzzle.number);
        Assert.True(puzzle.gate.GetComponent<BoxCollider2D>().enabled);
        Assert.Same(puzzle.image1, puzzle.gate.GetComponent<SpriteRenderer>().sprite);
        Host.Step(0.4f);
        Assert.Equal("Magaling", puzzle.solutionText.text);
    }

    [Fact]
    public void TimedPushesCatchKasaysayanAfterTheSignStartsOver()
    {
        Button button = UIButton("Guess Button");
        TimedGuessing puzzle = button.gameObject.AddComponent<TimedGuessing>();
        BoxCollider2D hand = button.gameObject.AddComponent<BoxCollider2D>();
        GameObject[] letters = Named("Ka", "Sa", "Y", "Sa", "Ya", "N");
        puzzle.baybayin = letters;
        puzzle.activated = new bool[6];
        puzzle.blockingRock = Make("Rock");
        puzzle.bookButton = Make("Book");
        puzzle.stone = Stones("Time Guess Button", "Time Guess Stone")[0];
        puzzle.sign = Stones("Untagged", "Sign(TimeGuessPuzzle)")[0];
        puzzle.solutionText = Add<Text>("Solution");
        GameObject[] stone = { puzzle.stone };
        // The letters start at 0.02 s and move on every second: Ka shows at 0.5 s and again at 6.5 s.
        Host.Step(0.5f);
        // Pushes at 0.5 s and 1.5 s catch Ka and Sa.
        Presses(hand, stone, puzzle.pushButton, 0);
        Host.Step(1f);
        Presses(hand, stone, puzzle.pushButton, 0);
        Assert.Equal("KaSa", puzzle.solutionText.text);
        Visit(hand, puzzle.sign);
        Assert.Equal("Umulit", puzzle.solutionText.text);
        // The text clears within 4 s. The loop's first step then lands at 6.5 s, on Ka again.
        Host.Step(4f);
        Assert.Equal("", puzzle.solutionText.text);

        foreach (GameObject letter in letters)
        {
            // Each letter is checked visible before its push, one second after the previous one.
            Host.Step(1f);
            Assert.True(letter.activeSelf);
            Presses(hand, stone, puzzle.pushButton, 0);
        }
        Assert.False(puzzle.blockingRock.activeSelf);
        Host.Step(0.5f);
        Assert.Equal("Mahusay", puzzle.solutionText.text);
    }

    [Fact]
    public void TouchingTheSecondAndThirdStonesWinsAndTheGateLeaves()
    {
        BoxCollider2D player = Add<BoxCollider2D>("Player", "Player");
        TouchWall wall = player.gameObject.AddComponent<TouchWall>();
        wall.boxCollide = player;
        GameObject[] touches = Stones("Touch", Numbered("Touch", 4));
        wall.baybayinLetters = Named("Ka", "Sa", "Ma", "Ya");
        wall.rockBlockage = Make("Rock");
        wall.solutionText = Add<Text>("Solution");
        wall.gate = Stones("Untagged", "Gate")[0];
        Host.Step(0.02f);
        Visit(player, touches[0]);
        Assert.Equal(Color.gray, Shade(touches[0]));
        // A second visit turns the same stone from gray back to white, so touching toggles it.
        Visit(player, touches[0]);
        Assert.Equal(Color.white, Shade(touches[0]));
        // Touching the second and third stones drops the rock after one step, and Magaling shows
        // within 1.1 s. The gate then loads Main Menu on contact.
        Visit(player, touches[1]);
        Visit(player, touches[2]);
        Host.Step(0.02f);
        Assert.False(wall.rockBlockage.activeSelf);
        Host.Step(1.1f);
        Assert.Equal("Magaling", wall.solutionText.text);
        Visit(player, wall.gate);
        Assert.Equal("Main Menu", SceneManager.GetActiveScene().name);
    }
}
