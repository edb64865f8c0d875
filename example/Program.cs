/*
 * Runs the game as a console program. The two scene builders are registered with Engine.scenes,
 * Splash is loaded, and each line from standard input goes to Do. Do either prints the live
 * objects or fills Input for the coming frame and runs it through Engine.Frame. The builders place
 * objects in world coordinates through Add, attach sounds and box colliders, and fill the scripts'
 * public fields by hand. The six projectiles come from Shape as prefabs that never join
 * Engine.scene.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Plays the host's part: builds the two scenes as their scene files would hold them, starts the
/// first, then plays commands typed on standard input, one a line.
/// </summary>
public static class Game {

    public static void Main()
    {
        Start();
        string line;
        // Application.quit is tested before each read, so a frame that quits stops the loop
        // without consuming another line; the Trim lets a quit line with stray spaces end it too.
        while (!Application.quit && (line = Console.ReadLine()) != null && line.Trim() != "quit")
        {
            Do(line);
        }
    }

    public static void Start()
    {
        // Engine.Load looks the builder up by this key, so a scene must be registered before it is
        // loaded; a name with no entry makes the dictionary indexer throw KeyNotFoundException.
        Engine.scenes["Splash"] = Splash;
        Engine.scenes["GameJam2017"] = GameJam2017;
        Engine.Load("Splash");
    }

    /// <summary>
    /// Keys ("Q A") are held down for one frame, which then runs; "click NAME" clicks a button and
    /// runs a frame; "mouse 0" presses a mouse button for one frame; "wait N" runs N frames;
    /// "show" prints the screen.
    /// </summary>
    public static void Do(string line)
    {
        // Empty entries are dropped, so repeated spaces yield no empty words, and a blank line
        // returns here without running a frame.
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0)
        {
            return;
        }
        if (words[0] == "show")
        {
            Show();
            return;
        }
        if (words[0] == "wait")
        {
            // A count of zero or less runs no frame, and the loop stops as soon as a frame sets
            // Application.quit: with wait 100, a quit in frame 10 skips the other 90.
            for (int frames = int.Parse(words[1]); frames > 0 && !Application.quit; frames--)
            {
                Engine.Frame();
            }
            return;
        }
        if (words[0] == "click")
        {
            // Find matches only active objects of the live scene, by name or by a path such as
            // Menu/Play. A button under an inactive parent gives null here, as does a found object
            // with no Button.
            Button button = GameObject.Find(words[1])?.GetComponent<Button>();
            if (button == null)
            {
                Console.WriteLine("no button " + words[1]);
                return;
            }
            // The click is only queued: the Engine.Frame at the end of this method runs its
            // onClick listeners after the Starts and the physics step and before the Updates, then
            // clears the queue.
            Input.clicks.Add(button);
        }
        else if (words[0] == "mouse")
        {
            Input.mouseButtons.Add(int.Parse(words[1]));
        }
        else
        {
            // Every word must name a KeyCode. Enum.TryParse is case-sensitive here, so q is
            // refused, while a plain number is accepted as the enum member with that value.
            foreach (string word in words)
            {
                if (!Enum.TryParse(word, out KeyCode key))
                {
                    Console.WriteLine("no key " + word);
                    return;
                }
                Input.keys.Add(key);
            }
        }
        // Keys, mouse buttons and clicks count for this one frame only, because Engine.Frame
        // clears all three at its end; Q A therefore presses both keys in the same frame.
        Engine.Frame();
    }

    static void Show()
    {
        // Objects print in creation order, and prefabs never appear because they are not in
        // Engine.scene. Each parent's name is prepended, so Play under Menu prints as Menu/Play.
        foreach (GameObject shown in Engine.scene.Where(gameObject => gameObject.activeInHierarchy))
        {
            string path = shown.name;
            for (Transform parent = shown.transform.parent; parent != null; parent = parent.parent)
            {
                path = parent.gameObject.name + "/" + path;
            }
            string line = path + " [" + shown.tag + "] at " + shown.transform.position + " turned " + shown.transform.rotation.eulerAngles;
            if (shown.GetComponent<SpriteRenderer>() is SpriteRenderer sprite)
            {
                line += " colour " + sprite.color;
            }
            if (shown.GetComponent<Image>() is Image image)
            {
                line += " scale " + image.rectTransform.localScale;
            }
            // The offset appears only once a script has set the _MainTex offset on this renderer's
            // material, whose dictionary starts empty.
            if (shown.GetComponent<CanvasRenderer>() is CanvasRenderer canvas && canvas.GetMaterial().offsets.TryGetValue("_MainTex", out Vector2 offset))
            {
                line += " texture offset " + offset;
            }
            Console.WriteLine(line);
        }
    }

    /// <summary>
    /// The position is set before SetParent, which keeps the world position, so x, y and z are
    /// world coordinates and not offsets: Play at (0, 12, 0) under Menu at (0, 10, 0) stays at (0,
    /// 12, 0).
    /// </summary>
    static GameObject Add(string name, float x, float y, float z, GameObject parent = null)
    {
        var added = new GameObject(name);
        added.transform.position = new Vector3(x, y, z);
        added.transform.SetParent(parent?.transform);
        return added;
    }

    /// <summary>
    /// The length is in seconds, and AudioSource.Play turns it into frames at 60 a second, so a 0.5
    /// second clip plays for 30 frames and the 3 second theme for 180.
    /// </summary>
    static AudioSource Sound(GameObject gameObject, string name, float length)
    {
        AudioSource source = gameObject.AddComponent<AudioSource>();
        source.clip = new AudioClip(name, length);
        return source;
    }

    /// <summary>
    /// The size is the box's full extent about the object's centre. Two boxes overlap when their
    /// centres are closer than half the sum of their sizes on every axis: the 8 wide lane at x -10
    /// and a 2 wide shape overlap while |x + 10| &lt; 5.
    /// </summary>
    static void Box(GameObject gameObject, float x, float y, float z, bool isTrigger = false)
    {
        Collider box = gameObject.AddComponent<Collider>();
        box.size = new Vector3(x, y, z);
        box.isTrigger = isTrigger;
    }

    /// <summary>A projectile prefab: its script, the hit then the tie sound, a body and a box.</summary>
    static Rigidbody Shape<T>(string name, string tag) where T : MonoBehaviour, new()
    {
        // The prefab flag keeps this object out of Engine.scene, so it is never started, updated,
        // moved or collided; only its copies take part. The hit sound is added first, so
        // GetComponent<AudioSource> finds it.
        var shape = new GameObject(name, true) { tag = tag };
        shape.AddComponent<T>();
        Sound(shape, "hit", 0.5f);
        Sound(shape, "tie", 0.5f);
        Box(shape, 2, 2, 2);
        // A body is returned because the controller's fields hold bodies; Instantiate of a
        // component copies its whole object and returns the copy's body.
        return shape.AddComponent<Rigidbody>();
    }

    static void Splash()
    {
        new GameObject("Loader").AddComponent<LoadGame>();
        GameObject world = Add("World", 0, 0, 0);
        Add("Planet", 0, 0, 3, world);
        new GameObject("WorldSpinner").AddComponent<RotateWorld>().GameWorld = world;
    }

    static void GameJam2017()
    {
        // The menu is tilted so that its own up leans toward -z, where it flies off and rolls.
        GameObject menu = Add("Menu", 0, 10, 0);
        // Euler(280, 0, 0) turns about x alone, taking up (0, 1, 0) to about (0, 0.17, -0.98),
        // since cos 280° ≈ 0.17 and sin 280° ≈ -0.98.
        menu.transform.rotation = Quaternion.Euler(280, 0, 0);
        Menu menuScript = menu.AddComponent<Menu>();
        menuScript.theCanvasRenderer = menu.AddComponent<CanvasRenderer>();
        menuScript.Pivot = menuScript.Parent = menu.transform;
        menuScript.PlayButton = Add("Play", 0, 12, 0, menu).AddComponent<Button>();
        menuScript.InstructionsButton = Add("Instructions", 0, 8, 0, menu).AddComponent<Button>();

        // The page faces -z and is rolled 90°, so that turning about its own up lowers its x angle.
        GameObject page = Add("InstructionPage", 0, 10, 0);
        // With z applied first, the 90° roll takes up to (-1, 0, 0), and the 180° turn about y
        // takes it to (1, 0, 0), while forward ends at (0, 0, -1).
        page.transform.rotation = Quaternion.Euler(0, 180, 90);
        Instructions instructions = page.AddComponent<Instructions>();
        instructions.CanvasRenderer = page.AddComponent<CanvasRenderer>();
        instructions.Pivot = instructions.Parent = page.transform;
        instructions.ContinueButton = Add("Continue", 0, 6, 0, page).AddComponent<Button>();
        menuScript.InstructionPage = page;

        GameObject controller = Add("GameController", 0, 0, 0);
        Sound(controller, "theme", 3);
        GamePlayController game = controller.AddComponent<GamePlayController>();
        menuScript.PlayButton.onClick.AddListener(game.Playing);
        // The six points share the lanes' x values -10, 0 and 10, with player 1's at z 28 and
        // player 2's at z -28.
        game.P1a = Add("P1a", -10, 0, 28);
        game.P1b = Add("P1b", 0, 0, 28);
        game.P1c = Add("P1c", 10, 0, 28);
        game.P2a = Add("P2a", -10, 0, -28);
        game.P2b = Add("P2b", 0, 0, -28);
        game.P2c = Add("P2c", 10, 0, -28);
        game.CubeRig = Shape<CubeMechanics>("CubeRig", "P1Cube");
        game.CubeRig2 = Shape<CubeMechanics>("CubeRig2", "P2Cube");
        game.SphereRig = Shape<SphereMechanics>("SphereRig", "P1Sphere");
        game.SphereRig2 = Shape<SphereMechanics>("SphereRig2", "P2Sphere");
        game.PyramidRig = Shape<PyriamidMechanics>("PyramidRig", "P1Pyramid");
        game.PyramidRig2 = Shape<PyriamidMechanics>("PyramidRig2", "P2Pyramid");
        // Each shape's fields point at its kind's two prefabs.
        CubeMechanics cube1 = game.CubeRig.GetComponent<CubeMechanics>(), cube2 = game.CubeRig2.GetComponent<CubeMechanics>();
        // Instantiate replaces a field that points at the copied object with the copy. So in a
        // copy of CubeRig, CubeP1 refers to that copy itself, while CubeP2 still refers to the
        // CubeRig2 prefab.
        cube1.CubeP1 = cube2.CubeP1 = game.CubeRig.gameObject;
        cube1.CubeP2 = cube2.CubeP2 = game.CubeRig2.gameObject;
        SphereMechanics sphere1 = game.SphereRig.GetComponent<SphereMechanics>(), sphere2 = game.SphereRig2.GetComponent<SphereMechanics>();
        sphere1.SphereP1 = sphere2.SphereP1 = game.SphereRig.gameObject;
        sphere1.SphereP2 = sphere2.SphereP2 = game.SphereRig2.gameObject;
        PyriamidMechanics pyramid1 = game.PyramidRig.GetComponent<PyriamidMechanics>(), pyramid2 = game.PyramidRig2.GetComponent<PyriamidMechanics>();
        pyramid1.PyramidP1 = pyramid2.PyramidP1 = game.PyramidRig.gameObject;
        pyramid1.PyramidP2 = pyramid2.PyramidP2 = game.PyramidRig2.gameObject;
        game.CubeTrans = Add("CubeSpawn", 0, 2, 0).transform;
        game.CubeTransOpp = Add("CubeSpawnOpp", 0, 2, 0).transform;
        game.SphereTrans = Add("SphereSpawn", 0, 2, 0).transform;
        game.SphereTransOpp = Add("SphereSpawnOpp", 0, 2, 0).transform;
        game.PyramidTrans = Add("PyramidSpawn", 0, 2, 0).transform;
        game.PyramidTransOpp = Add("PyramidSpawnOpp", 0, 2, 0).transform;

        // Three lanes along z, 10 apart; each trigger faces +z and is pushed by its lane's light.
        GameObject field = Add("PlayingField", 0, 0, 0);
        var lanes = new GameObject[3];
        for (int lane = 0; lane < 3; lane++)
        {
            // Lane01 to Lane03 sit at x -10, 0 and 10. Each trigger box is 8 wide and reaches from
            // z -30 to 30, so a shape with a body anywhere along a lane calls OnTriggerStay on it
            // every step.
            lanes[lane] = Add("Lane0" + (lane + 1), lane * 10 - 10, 0, 0, field);
            lanes[lane].AddComponent<SpriteRenderer>();
            Box(lanes[lane], 8, 10, 60, true);
        }
        // The trigger scripts are not in lane order: LaneTrigger2 goes on the lane at x 10 and
        // LaneTrigger3 on the middle one.
        lanes[0].AddComponent<LaneTrigger1>();
        lanes[2].AddComponent<LaneTrigger2>();
        lanes[1].AddComponent<LaneTrigger3>();
        colorCycle lights = Add("LaneLights", 0, 0, 0).AddComponent<colorCycle>();
        // The colours are red, blue and green; lane1 to lane3 are the renderers at x -10, 0 and
        // 10.
        lights.colors = new[] { new Color(1, 0, 0), new Color(0, 0, 1), new Color(0, 1, 0) };
        lights.lane1 = lanes[0].GetComponent<SpriteRenderer>();
        lights.lane2 = lanes[1].GetComponent<SpriteRenderer>();
        lights.lane3 = lanes[2].GetComponent<SpriteRenderer>();

        GameObject board = Add("ScoreBoard", 0, 20, 0);
        ScoreBoard score = board.AddComponent<ScoreBoard>();
        score.Team1 = Add("Team1Bar", -5, 20, 0, board).AddComponent<Image>();
        score.Team2 = Add("Team2Bar", 5, 20, 0, board).AddComponent<Image>();
        GameObject winnerObject = Add("Winner", 0, 15, 0);
        Sound(winnerObject, "win", 2);
        score._Winner = winnerObject.AddComponent<Winner>();
        score._Winner.P1Win = Add("P1Win", 0, 15, 0, winnerObject);
        score._Winner.P2Win = Add("P2Win", 0, 15, 0, winnerObject);
        Add("ScoreTesting", 0, 0, 0).AddComponent<ScoreTesting>()._ScoreBoard = score;

        // Player 1's side closes the lanes at +z, player 2's at -z.
        GameObject sides = Add("PlayerSides", 0, 0, 0);
        // The sides are solid boxes 2 deep, without bodies, so only a moving shape can collide
        // with them; a 2 wide shape touches P1_side once its centre passes z 30.
        GameObject p1Side = Add("P1_side", 0, 0, 32, sides);
        GameObject p2Side = Add("P2_side", 0, 0, -32, sides);
        Box(p1Side, 40, 10, 2);
        Box(p2Side, 40, 10, 2);
        Player1Side player1 = p1Side.AddComponent<Player1Side>();
        player1._ScoreBoard = score;
        player1.CubeP2 = game.CubeRig2.gameObject;
        player1.SphereP2 = game.SphereRig2.gameObject;
        player1.PyramidP2 = game.PyramidRig2.gameObject;
        Player2Side player2 = p2Side.AddComponent<Player2Side>();
        player2._ScoreBoard = score;
        player2.CubeP1 = game.CubeRig.gameObject;
        player2.SphereP1 = game.SphereRig.gameObject;
        player2.PyramidP1 = game.PyramidRig.gameObject;
        for (int lane = 1; lane <= 3; lane++)
        {
            // The choice points use the lane x values -10, 0 and 10, at z 25 and 20 on player 1's
            // side and -25 and -20 on player 2's. Add keeps these world positions under the side
            // objects.
            Add("L" + lane + "Choice1", lane * 10 - 20, 0, 25, p1Side);
            Add("L" + lane + "Choice2", lane * 10 - 20, 0, 20, p1Side);
            Add("L" + lane + "Choice1_P2", lane * 10 - 20, 0, -25, p2Side);
            Add("L" + lane + "Choice2_P2", lane * 10 - 20, 0, -20, p2Side);
        }

        GameObject reset = Add("Reset", 0, -10, 0);
        ResetLevel resetLevel = reset.AddComponent<ResetLevel>();
        resetLevel.theResetButton = reset.AddComponent<Button>();
        resetLevel.MenuObject = menu;
        GameObject exit = Add("Exit", 0, -12, 0);
        exit.AddComponent<ExitGame>().Exitbutton = exit.AddComponent<Button>();
    }
}
