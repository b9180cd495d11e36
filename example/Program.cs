// The start: plays the engine's part (creates the scene, calls Awake, Start and Update, sets the
// screen, the mouse and the game's state between frames) over one scene that holds every script.
using System;
using LibNoise.Unity;
using LibNoise.Unity.Operator;
using UnityEngine;

/// <summary>
/// Every script hangs under one root, so a single BroadcastMessage from the root reaches all of
/// them; the button, score and game statics are set before each broadcast because the scripts read
/// them during Update.
/// </summary>
public static class Program
{
    // The terrace's input: the x coordinate itself.
    public class InputX : ModuleBase
    {
        /// <summary>
        /// The terrace is given no source modules, so the base count is 0 and m_modules is empty.
        /// </summary>
        public InputX() : base(0) { }
        /// <summary>
        /// Ignoring y and z makes a terrace's output a plain function of x, so the printed values
        /// trace its curve directly.
        /// </summary>
        public override double GetValue(double x, double y, double z) { return x; }
    }

    public static GameObject Child(GameObject parent, string name)
    {
        GameObject child = new GameObject(name);
        // Setting parent adds the child to the parent's children list, which is how
        // BroadcastMessage and GetComponentsInChildren on the root find it.
        child.transform.parent = parent.transform;
        return child;
    }

    public static GUIScript Element(GameObject parent, string name, Texture2D texture, Vector2 position)
    {
        GameObject element = Child(parent, name);
        // Each element gets its own MeshRenderer and material, so enabling, hiding or swapping one
        // element's material touches no other.
        element.AddComponent<MeshRenderer>().sharedMaterial = new Material(Shader.Find("Unlit/Transparent"));
        GUIScript gui = element.AddComponent<GUIScript>();
        gui.texture = texture;
        gui.position = position;
        return gui;
    }

    // The Sounds object, with its AudioSource and a blank "MouseClick" clip.
    public static void SoundsObject(GameObject parent)
    {
        GameObject sounds = Child(parent, "Sounds");
        sounds.AddComponent<AudioSource>();
        // The clip's name must be exactly "MouseClick", because Sounds matches clips by name and
        // plays nothing for a name it lacks.
        sounds.AddComponent<Sounds>().clips = new[] { new AudioClip { name = "MouseClick" } };
    }

    public static void Frame(GameObject root, bool down, bool held, bool up)
    {
        // All three flags are rewritten every frame, so a press or release counts for this frame
        // only.
        Input.leftButtonDown = down;
        Input.leftButtonHeld = held;
        Input.leftButtonUp = up;
        root.BroadcastMessage("Update");
    }

    // Digit strip 16x320: digit d is filled with red = d, 0 at the top and 9 at the bottom.
    public static Texture2D DigitStrip()
    {
        // Texture row 0 is the bottom, so digit d fills rows (9 - d) * 32 upward: 9 sits at rows
        // 0..31 and 0 at rows 288..319.
        Texture2D strip = new Texture2D(16, 320);
        for (int d = 0; d < 10; d++)
            strip.SetPixels(0, (9 - d) * 32, 16, 32, Array.ConvertAll(new Color[16 * 32], c => new Color(d, 0, 0, 1)));
        return strip;
    }

    // A quad with a 0..1 UV square, drawn with a material that holds the texture.
    public static Mesh Quad(GameObject parent, string name, Texture2D texture)
    {
        GameObject quad = Child(parent, name);
        quad.AddComponent<MeshRenderer>().material = new Material(Shader.Find("Unlit/Transparent")) { mainTexture = texture };
        // The UVs go bottom-left, bottom-right, top-left, top-right, so uv[0] is the lowest corner
        // and uv[3] the highest.
        return quad.AddComponent<MeshFilter>().mesh = new Mesh { uv = new[] { Vector2.zero, new Vector2(1, 0), new Vector2(0, 1), Vector2.one } };
    }

    public static void Main()
    {
        Screen.width = 1024;
        Screen.height = 768;
        GameObject root = new GameObject("Scene");

        SoundsObject(root);

        GameObject menuObject = Child(root, "Menu");
        Menu menu = menuObject.AddComponent<Menu>();
        foreach (GUIScript button in new[] {
            Element(menuObject, "PlayButton", new Texture2D(128, 64), new Vector2(0, 0)),
            Element(menuObject, "CreditsButton", new Texture2D(128, 64), new Vector2(0, 100)) })
            button.onMouseClick = o => Console.WriteLine("Clicked: " + o.name);

        GUIScript scoreGui = Element(root, "ScoreBox", new Texture2D(64, 32), new Vector2(0, -300));
        LongNumberBox scoreBox = scoreGui.gameObject.AddComponent<LongNumberBox>();
        scoreBox.scoreTexture = DigitStrip();
        scoreBox.digitSize = new Vector2(16, 32);
        scoreBox.variable = "Score";

        Child(root, "Achievements").AddComponent<AchievementsControl>();

        GameObject atlasObject = Child(root, "Atlas");
        GUIoptimize atlas = atlasObject.AddComponent<GUIoptimize>();
        atlas.newMaterial = new Material(Shader.Find("Unlit/Transparent"));
        Mesh[] meshes = { Quad(atlasObject, "Quad0", new Texture2D(64, 64)), Quad(atlasObject, "Quad1", new Texture2D(32, 16)) };

        // Awake is broadcast to every behaviour before any Start, so Sounds.Instance is set by the
        // time a Start runs.
        root.BroadcastMessage("Awake");
        root.BroadcastMessage("Start");

        Console.WriteLine("Frames 1 and 2: the mouse presses on PlayButton, then lets go.");
        // (512, 384) is the centre of the 1024x768 screen; PlayButton at (0, 0) covers 448..576
        // across and 352..416 down, while CreditsButton lies lower, at 452..516.
        Input.mousePosition = new Vector3(512, 384, 0);
        // MouseTests expect the click, with its sound, on the press frame.
        Frame(root, true, true, false);
        Frame(root, false, false, true);

        Console.WriteLine("Frame 3: the game starts and runs up score, time and shots.");
        GameManager.GameState = GameStates.Game;
        // Score feeds the achievement thresholds, and GameSettings["Score"] is what the score box
        // reads through its variable "Score".
        GameManager.Score = 3000;
        GameManager.GameSettings["Score"] = 3000;
        GameManager.Timer = 130;
        GameManager.ShotCount = 120;
        Frame(root, false, false, false);
        Texture2D shown = scoreGui.texture;
        Console.Write("Score box shows:");
        // A 64-pixel box of 16-pixel digits shows four digits. Digit q starts at column q * 16,
        // and its red value is the digit drawn, so 3000 prints 3 0 0 0.
        for (int q = 0; q < scoreBox.digitsNumber; q++)
            Console.Write(" " + shown.GetPixels(q * 16, 0, 1, 1)[0].r);
        Console.WriteLine();

        Console.WriteLine("Frame 4: the menu is hidden and PlayButton pressed again.");
        // Hiding the menu disables the renderers of its buttons before this frame's press.
        menu.SetVisible(false);
        Frame(root, true, true, false);

        for (int q = 0; q < 2; q++)
            Console.WriteLine("Quad" + q + " UVs: " + string.Join(" ", Array.ConvertAll(meshes[q].uv, uv => "(" + uv.x + ", " + uv.y + ")")));

        Terrace terrace = new Terrace(false, new InputX());
        // Generate(5) gives the points -1, -0.5, 0, 0.5 and 1, so -1.5 and 1.5 give the end values
        // -1 and 1, and 0.25 gives 0.125.
        terrace.Generate(5);
        foreach (double x in new[] { -1.5, -0.75, 0.25, 0.9, 1.5 })
            Console.WriteLine("Terrace(" + x + ") = " + terrace.GetValue(x, 0, 0));
    }
}
