// The start: plays the engine's part for the game's scripts. It registers the scenes as the editor
// holds them, loads the first one and passes typed commands on as frames and input.
using System;
using System.Collections;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public static class Program
{
    /// <summary>
    /// This text is printed for any line that matches no command, including a known command with
    /// the wrong number of words or an object name that finds nothing.
    /// </summary>
    const string Commands = "Commands: wait SECONDS | click OBJECT [METHOD] | key Escape | touch OBJECT [BY] | gizmos | show [OBJECT] | prefs";

    /// <summary>
    /// Registers the scenes in build order, with their objects and inspector values.
    /// </summary>
    public static void AddScenes()
    {
        // The order of these calls gives the build index, so Launcher is index 0 and is what Main
        // loads when no scene name is given.
        Engine.AddScene("Launcher", () => new GameObject("Launcher").AddComponent<Launcher>());
        Engine.AddScene("Main Menu", MainMenu);
        // Each level is built with the scene its exit leads to, the prefs key it marks and that
        // scene's number: Level 1 leads on to Level 2, and Level 2 to Game Over.
        Engine.AddScene("Level 1", () => Level("Level 2", "Level2", 2));
        Engine.AddScene("Level 2", () => Level("Game Over", "Level3", 3));
        // The name must be spelled exactly like this, because LoadLevel matches registered names
        // exactly and the death test expects this scene name.
        Engine.AddScene("Touch To Countinue", TouchToContinue);
        Engine.AddScene("Game Over", () => new GameObject("Game Over").AddComponent<GameOverScene>().levelToOpen = "Main Menu");
    }

    static void MainMenu()
    {
        var music = new GameObject("MainMusic");
        // Play is called before MusicPlayer is added, so the source is already playing when that
        // script first runs on the next frame.
        music.AddComponent<AudioSource>().Play();
        music.AddComponent<MusicPlayer>();

        var newGame = new GameObject("New Game").AddComponent<NewGameButton>();
        newGame.startLevel = "Level 1";
        newGame.playerLives = 3;
        newGame.playerHealth = 5;
        newGame.level1Tag = "Level1";

        ToggleButton<MuteSounds>("MutAllSounds");
        ToggleButton<MuteSpecificAudio>("MuteMusicLevel");
        new GameObject("Website").AddComponent<GoToUrl>().url = "https://example.com/";
        new GameObject("LevelScript").AddComponent<LevelScript>();
        new GameObject("MyGuiManager").AddComponent<MyGuiManager>().guiSkin = new GUISkin { name = "Menu Skin" };
    }

    /// <summary>
    /// T needs a parameterless constructor because AddComponent creates the component with new T().
    /// </summary>
    static void ToggleButton<T>(string name) where T : Component, new()
    {
        var button = new GameObject(name);
        button.AddComponent<SpriteRenderer>();
        var sprites = button.AddComponent<ButtonOnClick>();
        sprites.buttonDown = new Sprite { name = "button down" };
        sprites.buttonUp = new Sprite { name = "button up" };
        // The mute script goes on last, but every component added in a build is in place before
        // any Awake, since Engine sends Awake only from Frame.
        button.AddComponent<T>();
    }

    /// <summary>
    /// Level 1 and Level 2: the same layout, with the exit to the next level.
    /// </summary>
    static void Level(string nextLevel, string nextLevelTag, int nextLevelNum)
    {
        var player = Make("Player", 0, 0);
        // The respawn test expects the player to be moved to layer 15 and then put back on this
        // layer.
        player.layer = 9;
        player.AddComponent<Rigidbody2D>();
        player.AddComponent<Animator>();
        player.AddComponent<SpriteRenderer>();
        player.AddComponent<Collider2D>();
        // Grounded starts true, so the snail hurts the player from the start; the tests show that
        // snail contact hurts only while grounded.
        player.AddComponent<PlayerController>().grounded = true;
        new GameObject("Main Camera").AddComponent<CameraController2>();
        var music = new GameObject("LevelMusic").AddComponent<AudioSource>();
        music.Play();

        var levelManager = new GameObject("LevelManager").AddComponent<LevelManager>();
        levelManager.deathParticle = new GameObject("DeathParticle");
        levelManager.respawnParticle = new GameObject("RespawnParticle");
        levelManager.PlayerDeathSound = new GameObject("PlayerDeathSound").AddComponent<AudioSource>();
        levelManager.pointPenaltyOnDeath = 50;
        levelManager.respawnDelay = 1;
        // steveGameObject is given the level music's object, not the player.
        levelManager.steveGameObject = music.gameObject;
        new GameObject("HealthManager").AddComponent<HealthManager>();
        new GameObject("LifeManager").AddComponent<LifeManager>();
        // Text is added before each HUD script so that the script finds a Text on its own object.
        new GameObject("Coins").AddComponent<Text>().gameObject.AddComponent<GetDisplayCoins>();
        new GameObject("Lives").AddComponent<Text>().gameObject.AddComponent<GetPlayerLives>();
        new GameObject("Score").AddComponent<Text>().gameObject.AddComponent<GetScore>();

        Make("KillZone", 0, -10).AddComponent<KillPlayer>();
        Make("Spikes", 4, 0).AddComponent<HurtPlayerOnContact>().damageToGive = 1;
        var path = Make("SnailPath", 6, 0).AddComponent<PathDefinition>();
        // The snail starts on the first path point at x 6, so it heads for x 9 first and then
        // comes back.
        path.Points = new[] { Make("SnailPath Start", 6, 0).transform, Make("SnailPath End", 9, 0).transform };
        var snail = Make("snail 3 2", 6, 0);
        snail.AddComponent<Collider2D>();
        snail.AddComponent<HurtPlayerOnContact>().damageToGive = 1;
        snail.AddComponent<FollowPath>().Path = path;
        Make("HealthPickup", 12, 1).AddComponent<HealthPickup>().healthToGive = 1;
        Make("LifePickup", 14, 1).AddComponent<LifePickup>();
        new GameObject("JumpSoundEffect").AddComponent<AudioSource>();
        Make("JumperTie", 16, 0).AddComponent<JumperTie>();
        var body = Make("DeadBody", 18, 0);
        // Kinematic keeps the body still until JumpOnDeath releases it, about a second after the
        // level starts.
        body.AddComponent<Rigidbody2D>().isKinematic = true;
        body.AddComponent<JumpOnDeath>();
        var platform = Make("MovingPlatform", 20, 0).AddComponent<MovingPlatform>();
        // The platform field points at the script's own object, so the object carrying
        // MovingPlatform is the one that moves.
        platform.platform = platform.gameObject;
        platform.moveSpeed = 2;
        // The platform starts on the first of these three points; the test shows it visits them in
        // order and then wraps back to the first.
        platform.points = new[] { Make("Platform Point 1", 20, 0).transform, Make("Platform Point 2", 24, 0).transform, Make("Platform Point 3", 24, 3).transform };
        var cloud = Make("Cloud", 0, 8);
        // Gravity 0 keeps the cloud from falling; MoveClouds only sets its sideways speed and
        // leaves the vertical speed as it is.
        cloud.AddComponent<Rigidbody2D>().gravityScale = 0;
        cloud.AddComponent<MoveClouds>().moveSpeed = 0.5f;

        var exit = Make("Exit", 30, 0).AddComponent<LevelLoader>();
        exit.levelToLoad = nextLevel;
        // Both fields get the same scene name.
        exit.nextLevel = nextLevel;
        exit.levelTag = nextLevelTag;
        exit.nextLevelNum = nextLevelNum;
        exit.EndLevelSoundEffect = new GameObject("EndLevelSound").AddComponent<AudioSource>();
        // The exit is given the level music so that it can stop the music when the level ends.
        exit.LevelMusic = music;
    }

    static void TouchToContinue()
    {
        new GameObject("Touch To Countinue").AddComponent<OpenLevelInTouchToc>().levelToOpen2 = "Main Menu";
        // This object has to exist, because AdmobVNTIS_Interstitial._get finds the interstitial
        // with FindObjectOfType.
        new GameObject("Interstitial").AddComponent<AdmobVNTIS_Interstitial>();
    }

    static GameObject Make(string name, float x, float y)
    {
        var gameObject = new GameObject(name);
        gameObject.transform.position = new Vector3(x, y, 0);
        return gameObject;
    }

    static void Main(string[] args)
    {
        // The invariant culture makes "wait 0.5" parse with a dot and makes printed floats use
        // dots, whatever the system locale is.
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        AddScenes();
        // An unknown scene name only logs an error, so nothing is loaded and the loop then runs on
        // an empty world.
        if (args.Length > 0)
            Application.LoadLevel(args[0]);
        else
            Application.LoadLevel(0);
        // The first frame loads the scene, the second starts its scripts.
        Engine.Frame();
        Engine.Frame();

        string line;
        // The loop ends at the end of input or once Application.Quit sets HasQuit.
        while (!Engine.HasQuit && (line = Console.ReadLine()) != null)
        {
            // Runs of spaces are dropped, so a blank line is skipped.
            var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0)
                continue;
            string rest;
            // Matches the object name against the words after the command: "touch snail 3 2
            // Player" tries "snail 3 2 Player", finds "snail 3 2", and leaves rest as "Player".
            var target = Find(words.Skip(1).ToArray(), out rest);
            // When nothing follows the object name, the player is the one touching. When no object
            // matches, rest is null and nothing is found here either.
            var by = GameObject.Find(rest == "" ? "Player" : rest);
            float seconds;
            KeyCode key;
            // The wait is rounded to whole 0.02 s frames, so "wait 0.5" runs 25 frames.
            if (words[0] == "wait" && words.Length == 2 && float.TryParse(words[1], out seconds))
                Engine.Run(seconds);
            else if (words[0] == "click" && target != null)
                Engine.Click(target, rest == "" ? null : rest);
            else if (words[0] == "key" && words.Length == 2 && Enum.TryParse(words[1], out key))
                Engine.Key(key);
            else if (words[0] == "touch" && target != null && by != null)
                Engine.Touch(target, by);
            else if (words[0] == "gizmos" && words.Length == 1)
                Engine.DrawGizmos();
            else if (words[0] == "show" && words.Length == 1)
                Console.WriteLine("Scene " + Engine.SceneName + " (listener volume " + AudioListener.volume + "): " + string.Join(", ", Engine.Objects.Select(o => o.name)));
            else if (words[0] == "show" && target != null && rest == "")
                Show(target);
            else if (words[0] == "prefs" && words.Length == 1)
                Console.WriteLine(string.Join("\n", Engine.Prefs.OrderBy(p => p.Key).Select(p => p.Key + " = " + p.Value)));
            else
                Console.WriteLine(Commands);
        }
    }

    /// <summary>
    /// The longest run of leading words that names a live object; rest is the words after it.
    /// </summary>
    static GameObject Find(string[] words, out string rest)
    {
        // Tries the longest run of words first, so a name that contains spaces wins over a shorter
        // name that is its prefix. With no words, rest and the result are both null.
        for (var count = words.Length; count > 0; count--)
        {
            var found = GameObject.Find(string.Join(" ", words.Take(count)));
            if (found != null)
            {
                rest = string.Join(" ", words.Skip(count));
                return found;
            }
        }
        rest = null;
        return null;
    }

    static void Show(GameObject target)
    {
        Console.WriteLine(target.name + " (layer " + target.layer + ")");
        foreach (var component in Engine.ComponentsOf(target))
        {
            var type = component.GetType();
            var fields = type.GetFields().Select(f => f.Name + " = " + Format(f.GetValue(component)));
            // Properties declared on Component and Object (gameObject, transform, name) are
            // skipped, so only each script's own public members are listed.
            var properties = type.GetProperties().Where(p => p.DeclaringType != typeof(Component) && p.DeclaringType != typeof(Object))
                .Select(p => p.Name + " = " + Format(p.GetValue(component)));
            Console.WriteLine("  " + type.Name + ": " + string.Join(", ", fields.Concat(properties)));
        }
    }

    static string Format(object value)
    {
        if (value is Object)
            return (Object)value ? ((Object)value).name : "null";
        // Strings are excluded because they are also IEnumerable and would print as separate
        // characters; arrays such as path points print as [name, name].
        if (value is IEnumerable && !(value is string))
            return "[" + string.Join(", ", ((IEnumerable)value).Cast<object>().Select(Format)) + "]";
        return value == null ? "null" : value.ToString();
    }
}
