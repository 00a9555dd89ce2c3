/*
 * Runs the game as a text console: Main calls Start, which resets the engine, registers the scene
 * builders and runs one frame so that the queued main menu gets built. Each typed line then goes
 * to Execute, which turns it into engine frames, and Screen prints a summary after it. Execute and
 * Click advance time only through Engine.Frame, and Screen reads only the objects that are active
 * at that moment. The static quit flag, raised by the Application.quitting event, ends the loop.
 * lastKeys carries the keys of the previous key line, so that a key typed again is released for
 * one frame first.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Plays the engine's part: loads the main menu, runs frames for the typed lines and prints the screen.
/// </summary>
public static class Game
{
    /// <summary>
    /// Raised only by the quitting handler below; Start lowers it again.
    /// </summary>
    public static bool quit;
    /// <summary>
    /// Set at the end of each line that is not blank and not refused; it is empty after wait or
    /// click.
    /// </summary>
    private static KeyCode[] lastKeys = new KeyCode[0];

    static Game()
    {
        // A static constructor runs once per process, so a later Start adds no second handler.
        Application.quitting += () => quit = true;
    }

    public static void Main()
    {
        Start();
        Console.WriteLine(Screen());
        string line;
        // quit is tested before ReadLine, so no line is read once the game has quit; end of input
        // also stops the loop.
        while (!quit && (line = Console.ReadLine()) != null)
        {
            Execute(line);
            Console.WriteLine(quit ? "the game has quit" : Screen());
        }
    }

    /** Starts anew on the main menu. */
    public static void Start()
    {
        // Reset clears the scene table, so Register has to follow it, and LoadScene has to follow
        // Register or it only logs that MainMenu is not in the build settings.
        Engine.Reset();
        Scenes.Register();
        quit = false;
        lastKeys = new KeyCode[0];
        // LoadScene only queues the scene; the frame after it builds the menu, then runs Awake,
        // Start and a first Update of its scripts.
        SceneManager.LoadScene("MainMenu");
        Engine.Frame();
    }

    /** One typed line: KEY[+KEY] [frames], wait SECONDS or click METHOD. */
    public static void Execute(string line)
    {
        // Empty entries are dropped, so extra spaces do no harm; a blank line returns before
        // lastKeys is touched.
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0)
        {
            return;
        }
        KeyCode[] keys = new KeyCode[0];
        if (words[0] == "wait")
        {
            // A missing or unreadable number leaves seconds at 0, so no frame runs; at 0.02 s a
            // frame, wait 0.5 runs 25 frames and a negative time runs none.
            float.TryParse(words.ElementAtOrDefault(1), NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds);
            for (int i = 0; i < Math.Round(seconds / Time.deltaTime); i++)
            {
                Engine.Frame();
            }
        }
        else if (words[0] == "click")
        {
            // With no method name this passes null, which Click turns into a name that matches no
            // method.
            Click(words.ElementAtOrDefault(1));
        }
        else
        {
            string[] names = words[0].Split('+');
            // Every name must parse or the whole line is refused with no frame, so E+K holds both
            // keys while E+Q does nothing.
            if (!names.All(name => Enum.TryParse(name, out KeyCode _)))
            {
                Console.WriteLine("unknown key in " + words[0]);
                return;
            }
            keys = names.Select(Enum.Parse<KeyCode>).ToArray();
            // GetKeyDown compares with the previous frame's keys, so a key held on the last line
            // first gets one frame with no keys; typing E on two lines thus gives two presses, not
            // one long hold.
            if (keys.Intersect(lastKeys).Any())
            {
                Engine.Frame();
            }
            // The count defaults to 1 when it is missing or not an integer; 0 or a negative count
            // runs no frame but still records the keys.
            int frames = words.Length > 1 && int.TryParse(words[1], out int count) ? count : 1;
            for (int i = 0; i < frames; i++)
            {
                Engine.Frame(keys);
            }
        }
        // Wait and click leave keys empty, since their frames hold no key.
        lastKeys = keys;
    }

    /** Calls a public method on the active scripts, as a UI button does, then runs a frame. */
    private static void Click(string method)
    {
        bool found = false;
        foreach (MonoBehaviour script in Engine.Scripts())
        {
            // DeclaredOnly limits the search to public methods written on the script's own class;
            // only methods without parameters count, and every started script that has one is
            // called, in creation order.
            MethodInfo button = script.GetType().GetMethod(method ?? "", BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
            if (button != null && button.GetParameters().Length == 0)
            {
                found = true;
                button.Invoke(script, null);
            }
        }
        if (!found)
        {
            Console.WriteLine("no button calls " + method);
        }
        // The frame runs whether or not a button was found.
        Engine.Frame();
    }

    /// <summary>
    /// Invariant culture and two decimals keep the printout the same on any locale, for example
    /// (1.00, 0.00, -10.00).
    /// </summary>
    private static string Point(Vector3 v) => string.Format(CultureInfo.InvariantCulture, "({0:F2}, {1:F2}, {2:F2})", v.x, v.y, v.z);

    /// <summary>
    /// Reads the object's own flag, not whether a parent hides it.
    /// </summary>
    private static string Shown(GameObject gameObject) => gameObject.activeSelf ? "shown" : "hidden";

    /** What the screen shows. */
    public static string Screen()
    {
        string screen = "scene " + SceneManager.GetActiveScene().name;
        // Find sees only active objects, so each line appears only while its object exists and is
        // active.
        GameObject menu = GameObject.Find("MainMenu");
        if (menu != null)
        {
            screen += "\nmain menu, settings " + Shown(menu.GetComponent<MainMenu>().windowSettings);
        }
        GameObject music = GameObject.Find("AudioManager");
        if (music != null)
        {
            screen += "\nmusic " + (music.GetComponent<AudioSource>().isPlaying ? "playing" : "silent");
        }
        GameObject player = GameObject.Find("Player");
        // Past this point the HUD singletons, AttackSpot and PauseMenu are read without null
        // checks, on the basis that TutoWorld builds them together with Player.
        if (player == null)
        {
            return screen;
        }
        SpriteRenderer sprite = player.GetComponent<SpriteRenderer>();
        Animator walk = player.GetComponent<Animator>();
        Animator attack = GameObject.Find("AttackSpot").GetComponent<Animator>();
        Color colour = HealthBar.instance.image.color;
        DialogueManager dialogue = DialogueManager.instance;
        PauseMenu pause = GameObject.Find("PauseMenu").GetComponent<PauseMenu>();
        // Placeholders 0 to 30 follow the argument order below, and booleans print as True or
        // False.
        return screen + string.Format(CultureInfo.InvariantCulture,
            "\nplayer {0} order {1} flipX {2} alpha {3} | walk horizontal {4} top {5} down {6} | attack zone {7} | camera {8}" +
            "\nhealth {9} colour ({10:F2}, {11:F2}, {12:F2}) | mana {13} | exp {14}/{15} | level {16} | coins {17}" +
            "\nindicator \"{18}\" | dialogue {19}, name \"{20}\", text \"{21}\"" +
            "\nenemy panel {22}, health \"{23}\", level \"{24}\" | attack horizontal {25} vertical {26} flipX {27} flipY {28}" +
            "\npause menu {29}, settings {30}",
            Point(player.transform.position), sprite.sortingOrder, sprite.flipX, sprite.color.a,
            walk.GetBool("isVerticalMovement"), walk.GetBool("isTopMovement"), walk.GetBool("IsBothMovement"),
            Point(GameObject.Find("AttackSpot").transform.position), Point(GameObject.Find("Main Camera").transform.position),
            HealthBar.instance.healthPointsAccount.text, colour.r, colour.g, colour.b, ManaBar.instance.manaTextIndicator.text,
            ExperienceBar.instance.slider.value, ExperienceBar.instance.slider.maxValue, LevelIndicator.instance.lvlCount.text, InventoryPlayer.instance.textCoin.text,
            InteractWorld.instance.indicator.text, dialogue.dialogueUI.GetBool("isDialogue") ? "open" : "closed", dialogue.nCPName.text, dialogue.dialogueNCP.text,
            Shown(EnemyUI.instance.enemyUI), EnemyHealthBar.instance.healthPointsEnemy.text, EnemyLevelIndicator.instance.lvlEnemy.text,
            attack.GetBool("isAttackHorizontal"), attack.GetBool("isAttackVertical"), AttackPlayer.instance.spriteAttack.flipX, AttackPlayer.instance.spriteAttack.flipY,
            Shown(pause.menuPause), Shown(pause.winSetting));
    }
}
