/*
 * Tests drive the game through text. Game.Execute runs typed commands such as key presses with a
 * step count, clicks on named buttons and timed waits, and Game.Screen returns a text snapshot
 * that the tests search for substrings. Test parallelization is switched off for the assembly
 * because every test works on the same static Game, Engine.scenes and component instance fields.
 * Most movement assertions follow from a step of 0.06 units per arrow press. For example,
 * RightArrow 10 moves the player to x 0.60.
 */
using UnityEngine;
using UnityEngine.Tilemaps;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The jobs, played through the example's scenes with its typed lines, then the rules they rest on.
/// </summary>
public class GameTests
{
    /// <summary>
    /// xUnit builds a new GameTests for every test, so Game.Start runs before each one.
    /// </summary>
    public GameTests()
    {
        Game.Start();
    }

    /// <summary>
    /// Runs the lines in order and returns only the screen after the last one, so intermediate
    /// states are never checked. With no lines it just returns the current screen.
    /// </summary>
    private static string Play(params string[] lines)
    {
        foreach (string line in lines)
        {
            Game.Execute(line);
        }
        return Game.Screen();
    }

    [Fact]
    public void MainMenuTogglesSettingsQuitsAndStartsANewGame()
    {
        // Clicking WinSettings twice shows the window and then hides it again.
        Assert.Contains("main menu, settings shown", Play("click WinSettings"));
        Assert.Contains("main menu, settings hidden", Play("click WinSettings"));
        Play("click QuitGame");
        // Quitting sets the Game.quit flag, which the test can read afterwards.
        Assert.True(Game.quit);
        Assert.StartsWith("scene TutoWorld", Play("click NewGame"));
    }

    [Fact]
    public void MusicPlaysAtStart()
    {
        Assert.Contains("music playing", Game.Screen());
    }

    [Fact]
    public void ArrowsWalkOneAxisAtATimeAndTurnTheAttackZone()
    {
        // Wraps the saved TutoWorld builder so the normal scene is built first and the West and
        // East points are then moved to opposite sides.
        System.Action build = Engine.scenes["TutoWorld"];
        Engine.scenes["TutoWorld"] = () =>
        {
            build();
            // The tag search may list the cardinal points in any order: here the east one comes first.
            GameObject.Find("West").transform.position = new Vector3(1, 0);
            GameObject.Find("East").transform.position = new Vector3(-1, 0);
        };
        Play("click NewGame");
        // 10 steps of 0.06 give x 0.60, and the attack zone sits one unit ahead at 1.60.
        Assert.Contains("player (0.60, 0.00, 0.00) order 50 flipX True alpha 1 | walk horizontal True top False down False | attack zone (1.60, 0.00, 0.00)", Play("RightArrow 10"));
        // With two arrows held the player does not move and is not walking horizontally.
        Assert.Contains("player (0.60, 0.00, 0.00) order 50 flipX False alpha 1 | walk horizontal False top False down False", Play("RightArrow+UpArrow 5"));
        // 0.60 minus 5 steps of 0.06 gives 0.30, and the zone one unit to the left is at -0.70.
        Assert.Contains("player (0.30, 0.00, 0.00) order 50 flipX False alpha 1 | walk horizontal True top False down False | attack zone (-0.70, 0.00, 0.00)", Play("LeftArrow 5"));
        Assert.Contains("player (0.30, 0.30, 0.00) order 50 flipX False alpha 1 | walk horizontal False top True down False | attack zone (0.30, 1.30, 0.00)", Play("UpArrow 5"));
        // Ten steps down from y 0.30 reach -0.30, with the zone at -1.30.
        Assert.Contains("player (0.30, -0.30, 0.00) order 50 flipX False alpha 1 | walk horizontal False top False down True | attack zone (0.30, -1.30, 0.00)", Play("DownArrow 10"));
    }

    [Fact]
    public void CameraFollowsThePlayerWithItsOffset()
    {
        // 20 steps up give y 1.20. The camera copies x and y and keeps z at -10.
        string screen = Play("click NewGame", "UpArrow 20");
        Assert.Contains("player (0.00, 1.20, 0.00)", screen);
        Assert.Contains("camera (0.00, 1.20, -10.00)", screen);
    }

    [Fact]
    public void HudStartsFull()
    {
        Assert.Contains("health 100/100 colour (0.00, 1.00, 0.00) | mana 10/10 | exp 0/1000 | level 1 | coins 0", Play("click NewGame"));
    }

    [Fact]
    public void DamageBlinksIsIgnoredForThreeSecondsAndStopsAtZero()
    {
        // One K press deals 20 damage. The colour then becomes (1 - 0.8, 0.8, 0), so at 0 health
        // it is pure red.
        string screen = Play("click NewGame", "K");
        Assert.Contains("alpha 0", screen);
        Assert.Contains("health 80/100 colour (0.20, 0.80, 0.00)", screen);
        Assert.Contains("alpha 1", Play("wait 0.2"));
        // A hit inside the 3 second invincibility window leaves health at 80.
        Assert.Contains("health 80/100", Play("K"));
        Assert.Contains("health 60/100", Play("wait 3", "K"));
        Play("wait 3");
        // 100 damage at 60 health stops at 0, not -40. The 0.02 wait lets the bar redraw.
        PlayerHealth.instance.TakeDamage(100);
        Assert.Contains("health 0/100 colour (1.00, 0.00, 0.00)", Play("wait 0.02"));
    }

    [Fact]
    public void HealIsAddedAndRemoved()
    {
        Play("click NewGame", "K");
        // The path ends at (2.16, 2.04), on the Heal pickup, which brings 80 back to 100.
        Assert.Contains("health 100/100", Play("UpArrow 34", "RightArrow 36"));
        Assert.Null(GameObject.Find("Heal"));
    }

    [Fact]
    public void CoinsAddTheirValueAndAreRemoved()
    {
        // The first coin at x 2.16 is worth 1 and the second at x 4.20 is worth 5, so the total is
        // 6.
        Assert.Contains("coins 1", Play("click NewGame", "RightArrow 36"));
        Assert.Contains("coins 6", Play("RightArrow 34"));
        Assert.Null(GameObject.Find("Coin"));
    }

    [Fact]
    public void DialogueTypesEachSentenceThenCloses()
    {
        // LeftArrow 40 reaches x -2.40, inside the NPC's talk range.
        Assert.Contains("indicator \"Appuyer sur \"E\" pour dialoguer\"", Play("click NewGame", "LeftArrow 40"));
        // Right after E only the first letter is typed, and after one second the whole sentence is
        // shown.
        Assert.Contains("dialogue open, name \"Gaston\", text \"B\"", Play("E"));
        Assert.Contains("dialogue open, name \"Gaston\", text \"Bienvenue !\"", Play("wait 1"));
        Assert.Contains("dialogue open, name \"Gaston\", text \"Bonne route.\"", Play("click DisplayNextSentense", "wait 1"));
        // Advancing past the last sentence closes the dialogue.
        Assert.Contains("dialogue closed", Play("click DisplayNextSentense"));
        Assert.Contains("indicator \"\"", Play("RightArrow 2"));
    }

    [Fact]
    public void EnemyPanelShowsWhileTheAttackZoneTouchesAnEnemy()
    {
        // 55 steps up put the player at y 3.30 and the attack zone at y 4.30, on the Slime.
        Assert.Contains("enemy panel shown, health \"30/30\", level \"2\"", Play("click NewGame", "UpArrow 55"));
        Assert.Equal("Slime", EnemyProfil.instance.enemyProfil.sprite.name);
        // Another collider leaving the enemy keeps it in range of the attack zone.
        GameObject stone = new GameObject("Stone");
        stone.transform.position = new Vector3(0, 5);
        stone.AddComponent<Collider2D>().isTrigger = true;
        Play("wait 0.02");
        Object.Destroy(stone);
        // After the stone's trigger leaves, the panel stays up and one R takes the Slime from 30
        // to 20.
        Assert.Contains("enemy panel shown, health \"20/30\"", Play("wait 0.02", "R"));
        Assert.Contains("enemy panel hidden", Play("DownArrow 2"));
        // From y 3.18, 106 steps down reach y -3.18, where the zone touches a 10/10 enemy.
        Assert.Contains("enemy panel shown, health \"10/10\"", Play("DownArrow 106"));
        // Back on the Slime, its 20/30 is kept, so health is per enemy.
        Assert.Contains("enemy panel shown, health \"20/30\"", Play("UpArrow 108"));
        Assert.Equal(20f / 30, EnemyHealthBar.instance.sliderHealh.normalizedValue, 3);
    }

    [Fact]
    public void AttackHitsWithBlinkAndTheLethalHitGivesExperience()
    {
        // Each R deals 10 damage. Attacking upward sets vertical True, and the hit turns the
        // Slime's alpha to 0.
        string screen = Play("click NewGame", "UpArrow 55", "R");
        Assert.Contains("health \"20/30\"", screen);
        Assert.Contains("attack horizontal False vertical True flipX False flipY False", screen);
        Assert.Equal(0, GameObject.Find("Slime").GetComponent<SpriteRenderer>().color.a);
        Play("R", "R");
        Assert.True(GameObject.Find("Slime").GetComponent<Animator>().GetBool("isDead"));
        // After three hits take 30 health to 0, the Slime is dead. The next R brings the
        // experience to 100.
        Assert.Contains("exp 100/1000", Play("R"));
        Assert.Contains("enemy panel hidden", Play("wait 1"));
        Assert.Null(GameObject.Find("Slime"));
        Play("LeftArrow", "wait 1");
        // After a step left, calling the attack directly switches it to horizontal with flipX
        // True.
        AttackPlayer.instance.AnimationAttack();
        Assert.Contains("attack horizontal True vertical False flipX True flipY False", Game.Screen());
    }

    [Fact]
    public void LevelUpRaisesTheStatsAndTheBarsFollow()
    {
        // Killing the 10/10 enemy below gives a level up. Max health goes from 100 to 150, mana
        // from 10 to 15, the exp cap from 1000 to 2000 and damage from 10 to 15. Current health
        // stays at 100.
        string screen = Play("click NewGame", "DownArrow 55", "R", "wait 0.02");
        Assert.Contains("health 100/150", screen);
        Assert.Contains("mana 15/15 | exp 0/2000 | level 2", screen);
        Assert.Contains("flipY True", screen);
        Assert.Equal(15, PlayerManager.instance.damagePlayer);
    }

    [Fact]
    public void ExitFadesThenLoadsTheSceneWithTheKeptObjectsAtTheSpawn()
    {
        // The path ends at (3.12, -2.04), on the exit.
        Play("click NewGame", "DownArrow 34", "RightArrow 52");
        Assert.True(GameObject.Find("TansitionScene").GetComponent<Animator>().GetBool("FadeIn"));
        // The scene is still TutoWorld at 0.9 seconds and is Village by 1.1 seconds.
        Assert.StartsWith("scene TutoWorld", Play("wait 0.9"));
        string screen = Play("wait 0.2");
        Assert.StartsWith("scene Village", screen);
        // In Village the player stands at the spawn point with the camera on it, and its health is
        // kept.
        Assert.Contains("player (-6.00, 0.00, 0.00)", screen);
        Assert.Contains("camera (-6.00, 0.00, -10.00)", screen);
        Assert.Contains("health 100/100", screen);
    }

    [Fact]
    public void HouseZoneDrawsThePlayerBehindAndOpensTheHouse()
    {
        Play("click NewGame", "UpArrow 34");
        TilemapCollider2D house = GameObject.Find("House").GetComponent<TilemapCollider2D>();
        // At x -2.70 inside the house zone the player is drawn at order -9, and the tilemap
        // collider becomes a trigger.
        Assert.Contains("order -9", Play("LeftArrow 45"));
        Assert.True(house.isTrigger);
        Assert.Contains("order 50", Play("RightArrow 10"));
        Assert.False(house.isTrigger);
    }

    [Fact]
    public void PauseMenuOpensResumesShowsSettingsAndLeaves()
    {
        Play("click NewGame");
        Assert.Contains("pause menu shown, settings hidden", Play("Escape"));
        Assert.Contains("pause menu shown, settings shown", Play("click WinSettingBtn"));
        // Escape closes the settings window first and leaves the pause menu open.
        Assert.Contains("pause menu shown, settings hidden", Play("Escape"));
        Assert.Contains("pause menu hidden", Play("click ResumeBtn"));
        Assert.StartsWith("scene MainMenu", Play("Escape", "click MainMenu"));
        Play("click QuitGame");
        Assert.True(Game.quit);
    }

    [Fact]
    public void ReplaceGameObjectHandsTheKeptObjectsBackOnlyInTheStartScene()
    {
        // Clicked in Village, ReplaceGameObject leaves the player to appear in the main menu.
        Assert.Contains("player (-6.00", Play("click NewGame", "DownArrow 34", "RightArrow 52", "wait 1.1", "click ReplaceGameObject", "Escape", "click MainMenu"));
        Game.Start();
        // Clicked in TutoWorld after a second Game.Start, it leaves no player in the main menu.
        Assert.DoesNotContain("player (", Play("click NewGame", "click ReplaceGameObject", "Escape", "click MainMenu"));
    }

    [Fact]
    public void EnemyHealthIsBaseTimesHalfTheLevelRoundedAsConvertDoes()
    {
        // At level 1, 25 × 0.5 = 12.5 becomes 12, and at level 3, 37.5 becomes 38. Both round half
        // to even, as Convert does.
        Enemi enemi = new Enemi { healthPointEnemiBase = 25, expGainBase = 20, enemiLvl = 1 };
        enemi.SetStat();
        Assert.Equal(12, enemi.healthPointEnemi);
        enemi.enemiLvl = 3;
        enemi.SetStat();
        Assert.Equal(38, enemi.healthPointEnemi);
        // The experience reward is 20 × 3.
        Assert.Equal(60, enemi.expGain);
    }

    [Fact]
    public void ExperienceBelowTheCapKeepsTheLevelAndPassingItLevelsUpOnce()
    {
        Play("click NewGame");
        ExperienceBar.instance.SetExp(999);
        Assert.Contains("exp 999/1000 | level 1", Game.Screen());
        // 5000 experience raises the level only once, to 2, and the bar restarts at 0/2000.
        ExperienceBar.instance.SetExp(5000);
        Assert.Contains("exp 0/2000 | level 2", Game.Screen());
    }
}
