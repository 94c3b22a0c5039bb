// The engine's part: the game's two scenes, and frames, time and the mouse from typed commands.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>The objects, components and inspector values that the scripts look up. No art.</summary>
public static class Scenes
{
    /// <summary>The thirteen holes, in the order of CatDirector's slot list.</summary>
    public static readonly Vector3[] Holes =
    {
        new Vector3(5.5f, 2, 0), new Vector3(-5.5f, 2, 0), new Vector3(5.5f, -3, 0), new Vector3(-5.5f, -3, 0),
        new Vector3(0, -0.5f, 0), new Vector3(5.5f, -0.5f, 0), new Vector3(-5.5f, -0.5f, 0), new Vector3(0, 2, 0),
        new Vector3(2.75f, 0.75f, 0), new Vector3(-2.75f, 0.75f, 0), new Vector3(0, -3, 0),
        new Vector3(2.75f, -1.75f, 0), new Vector3(-2.75f, -1.75f, 0),
    };

    /// <summary>
    /// Each cat's name and tag; entry i is built over Holes[i], so this table must keep the same
    /// thirteen entries in the same order. A longer table makes the cat loop in Game index past the
    /// end of Holes and throw.
    /// </summary>
    static readonly (string name, string tag)[] cats =
    {
        ("sironeko", "Nomal"), ("sironeko1", "Nomal1"), ("kuroneko", "Low"), ("kuroneko1", "Low1"),
        ("mikeneko", "Hi"), ("mikeneko1", "Hi1"), ("mikeneko2", "Nomal2"), ("kurobuti", "Nomal3"),
        ("kurobuti1", "Nomal4"), ("kurobuti2", "Nomal5"), ("tyatora", "Nomal6"), ("tyatora1", "Nomal7"),
        ("tyatora2", "Nomal8"),
    };

    /// <summary>
    /// Must run before EngineHost.Load with either name, because the load looks the name up in the
    /// scene dictionary. Registering again replaces the builder, so repeated calls are harmless.
    /// </summary>
    public static void Register()
    {
        EngineHost.Register("TitleScene", Title);
        EngineHost.Register("GameScene", Game);
    }

    /// <summary>
    /// Objects at 2000, 2000 lie off the 1920 x 1080 screen, so the back button and the tutorial
    /// object start out of sight and out of reach of clicks.
    /// </summary>
    static void Title()
    {
        Image panel = Panel();
        Button start = MakeButton("start", 960, 230);
        SceneFadeOut fadeOut = start.gameObject.AddComponent<SceneFadeOut>();
        fadeOut.fadePanel = panel;
        fadeOut.sound1 = new AudioClip("kettei");
        // Button.onClick is a plain Action and is wired by hand. Step calls it only while no Image
        // is enabled, so clicks do nothing until the fade-in has disabled the panel.
        start.onClick = fadeOut.changeScene;
        Button tutorial = MakeButton("tutoreal", 960, 130);
        TutorealButton tutorealButton = tutorial.gameObject.AddComponent<TutorealButton>();
        tutorealButton.back = MakeButton("back", 2000, 2000);
        tutorealButton.start = start;
        tutorealButton.sound1 = new AudioClip("kettei");
        tutorial.onClick = tutorealButton.Tutoreal;
        tutorealButton.back.onClick = tutorealButton.Back;
        Make("nekonade tutoreal", 2000, 2000);
    }

    static void Game()
    {
        // The MainCamera tag is what Camera.main searches for. Placing the camera at the origin
        // makes ScreenPointToRay map pixel (960, 540) to world (0, 0).
        GameObject mainCamera = Make("Main Camera", 0, 0, "MainCamera");
        mainCamera.AddComponent<Camera>();
        mainCamera.AddComponent<AudioSource>();
        CatTouch catTouch = mainCamera.AddComponent<CatTouch>();
        catTouch.sound1 = new AudioClip("tataku");
        catTouch.sound2 = new AudioClip("shikaru");
        Image panel = Panel();
        GameSceneDirector director = Make("GameSceneDirector", 0, 0).AddComponent<GameSceneDirector>();
        // These texts are placed in screen pixels. The countdown and result score start at y 2000,
        // above the screen.
        director.leftTimeText = MakeText("time", 300, 1000, "じかん: 60");
        director.scoreText = MakeText("score", 1500, 1000, "こうふくど: 0");
        director.countDownText = MakeText("countdown", 0, 2000, "3");
        director.resultScoreText = MakeText("result score", 0, 2000, "0");
        // The result board starts 12 world units up, and the tests wait for its y to reach 0.
        Make("resultboard", 0, 12);
        director.restartButton = MakeButton("restart", 2000, 2000);
        ThissceneFade restart = director.restartButton.gameObject.AddComponent<ThissceneFade>();
        restart.fadePanel = panel;
        restart.sound1 = new AudioClip("kettei");
        director.restartButton.onClick = restart.changeScene;
        director.titleButton = MakeButton("title", 2000, 2000);
        NextTitleFadeOut toTitle = director.titleButton.gameObject.AddComponent<NextTitleFadeOut>();
        toTitle.fadePanel = panel;
        toTitle.sound1 = new AudioClip("kettei");
        director.titleButton.onClick = toTitle.changeScene;
        // Step starts behaviours in the order their objects were created, so CatDirector's Start
        // runs before any cat's Start in the first frame.
        Make("CatDirector", 0, 0).AddComponent<CatDirector>();
        for (int i = 0; i < cats.Length; i++)
        {
            // For example, i = 2 makes "nekonade kuroneko" at (5.5, -3) with the tag "Low".
            GameObject cat = Make("nekonade " + cats[i].name, Holes[i].x, Holes[i].y, cats[i].tag);
            cat.AddComponent<CatMove>();
            // A cat's collider is a 1 x 1 non-trigger box. Cats are created before the rims, so
            // Physics2D.Raycast finds a cat ahead of an overlapping rim.
            cat.AddComponent<Collider2D>();
            if (i == 0)
            {
                cat.AddComponent<CatHit>();
            }
            // TrimEnd strips the trailing 1 or 2, so "mikeneko2" matches "mikeneko". Both kuroneko
            // cats match no case and get no rotation component.
            switch (cats[i].name.TrimEnd('1', '2'))
            {
                case "sironeko": cat.AddComponent<CatRotationsiro>(); break;
                case "mikeneko": cat.AddComponent<CatRorationmike>(); break;
                case "kurobuti": cat.AddComponent<CatRotationbuti>(); break;
                case "tyatora": cat.AddComponent<CatRotationtya>(); break;
            }
        }
        // A thin trigger above each hole: only a risen cat reaches it.
        for (int i = 0; i < Holes.Length; i++)
        {
            // A rim's default width is 1 and its height is 0.2, so it overlaps a 1 x 1 cat only
            // when their centres differ by less than (1 + 0.2) / 2 = 0.6 in y. A sunk cat sits 1.4
            // below the rim. A cat risen one unit sits 0.4 below it, so it overlaps.
            Collider2D rim = Make("hole " + (i + 1), Holes[i].x, Holes[i].y + 1.4f).AddComponent<Collider2D>();
            rim.height = 0.2f;
            // SendTriggerMessages only reports pairs in which at least one collider is a trigger.
            // Enter and exit messages go to both objects.
            rim.isTrigger = true;
        }
    }

    /// <summary>The opaque black panel over the whole screen that fades in.</summary>
    static Image Panel()
    {
        // The panel covers the screen at full alpha, and while it stays enabled every button click
        // is ignored.
        GameObject panel = Make("Panel", 960, 540);
        Image image = panel.AddComponent<Image>();
        image.color = new Color(0, 0, 0, 1);
        panel.AddComponent<SceneFadeIn>().fadePanel = image;
        return image;
    }

    static Button MakeButton(string name, float x, float y)
    {
        // Button boxes are 300 x 60 pixels centred on (x, y), so a click at (960, 230) hits start
        // and one at (960, 130) misses it.
        GameObject button = Make(name, x, y);
        button.AddComponent<AudioSource>();
        return button.AddComponent<Button>();
    }

    static Text MakeText(string name, float x, float y, string text)
    {
        Text made = Make(name, x, y).AddComponent<Text>();
        made.text = text;
        return made;
    }

    static GameObject Make(string name, float x, float y, string tag = "Untagged")
    {
        // The GameObject constructor adds the object to the scene being built, so Make belongs
        // only inside scene builders.
        GameObject made = new GameObject(name) { tag = tag };
        made.transform.position = new Vector3(x, y, 0);
        return made;
    }
}

public static class Program
{
    /// <summary>
    /// Printed for any line that is unrecognised or has the wrong arguments.
    /// </summary>
    const string Commands = "commands: wait S | move X Y | click X Y | show | # comment";

    public static void Main()
    {
        // Makes float.TryParse accept "0.5" and Show print dots, whatever the machine's locale.
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        Scenes.Register();
        // Builds the title scene at once, but no frame runs until a wait or click command.
        EngineHost.Load("TitleScene");
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0 || words[0].StartsWith("#"))
            {
                continue;
            }
            // A word that fails to parse becomes NaN instead of being dropped, so "move 10 x"
            // gives [10, NaN] and Given rejects it.
            float[] numbers = words.Skip(1).Select(w => float.TryParse(w, out float n) ? n : float.NaN).ToArray();
            // The count must match exactly, so "wait" with no number or "show 1" prints the usage
            // text.
            bool Given(int count) => numbers.Length == count && !numbers.Any(float.IsNaN);
            if (words[0] == "wait" && Given(1))
            {
                Wait(numbers[0]);
            }
            else if (words[0] == "move" && Given(2))
            {
                EngineHost.MoveMouse(numbers[0], numbers[1]);
            }
            else if (words[0] == "click" && Given(2))
            {
                EngineHost.Click(numbers[0], numbers[1]);
            }
            else if (words[0] == "show" && Given(0))
            {
                Show();
            }
            else
            {
                Console.WriteLine(Commands);
            }
        }
    }

    /// <summary>Runs frames for that many seconds.</summary>
    public static void Wait(float seconds)
    {
        // Runs seconds / 0.02 frames, rounded: 1.1 gives 55 frames and 0.5 gives 25. Math.Round
        // rounds halves to even, so 0.01 gives 0 frames, and zero or negative seconds run none.
        for (int frame = 0; frame < Math.Round(seconds / Time.deltaTime); frame++)
        {
            EngineHost.Step();
        }
    }

    static void Show()
    {
        foreach (GameObject shown in EngineHost.Objects)
        {
            Vector3 p = shown.transform.position;
            // The position is printed to two decimals. Scale x prints as is, and the cats flip it
            // between 1 and -1.
            string line = $"{shown.name} [{shown.tag}] ({p.x:0.##}, {p.y:0.##}, {p.z:0.##}) scale x {shown.transform.localScale.x}";
            Text text = shown.GetComponent<Text>();
            if (text != null)
            {
                line += $" text \"{text.text}\"";
            }
            Image image = shown.GetComponent<Image>();
            if (image != null)
            {
                line += $" image enabled {image.enabled} alpha {image.color.a:0.##}";
            }
            Console.WriteLine(line);
        }
    }
}
