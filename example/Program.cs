/*
 * Drives the DomiD game from standard input instead of the engine. Main builds the scene and runs
 * a few frames, then reads one command per line until input ends or the game asks to quit. Run
 * turns each command into scene button clicks, typed text or the pointer, button and key state
 * that the scripts read. Frames then advances the player loop and prints only the texts and panels
 * that differ from what was last printed, using the two dictionaries below as memory. A failing
 * command prints its message and the loop goes on.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Mirror;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The start: the engine's part. It builds the DomiD scene, runs the player loop and reads the
/// player's input from standard input, one command a line; after each it prints the texts that
/// changed and the panels shown (+) or hidden (-).
/// </summary>
public static class Program
{
    static DomiScene scene;
    /// <summary>
    /// Last printed text per Text; a Text with no entry counts as "", so a new empty text is never
    /// printed.
    /// </summary>
    static Dictionary<Text, string> shownTexts = new Dictionary<Text, string>();
    /// <summary>
    /// Last printed state per panel; a panel with no entry counts as hidden.
    /// </summary>
    static Dictionary<GameObject, bool> shownPanels = new Dictionary<GameObject, bool>();

    public static void Main()
    {
        scene = new DomiScene();
        // The first frames let the scripts start, and their print lists the opening texts and
        // shown panels.
        Frames(5);
        string line;
        while (!Application.quitRequested && (line = Console.ReadLine()) != null)
        {
            try
            {
                Run(line.Trim());
            }
            catch (Exception e)
            {
                Console.WriteLine("error: " + e.Message);
            }
        }
        if (Application.quitRequested)
        {
            Console.WriteLine("quit");
        }
    }

    static void Run(string line)
    {
        // At most three words, so in "type name Ana Luz" the third word keeps its inner space as
        // "Ana Luz".
        string[] words = line.Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0)
        {
            return;
        }
        // Everything after the first space, so "mouse 10 20" gives "10 20" and "click host" gives
        // "host".
        string rest = words.Length > 1 ? line.Substring(line.IndexOf(' ') + 1).Trim() : "";
        switch (words[0])
        {
            case "type":
                string text = words.Length > 2 ? words[2] : "";
                // Any second word other than "name" types into the address field.
                if (words[1] == "name")
                {
                    scene.TypeName(text);
                }
                else
                {
                    scene.TypeAddress(text);
                }
                break;
            case "click":
                // A name missing from the scene's buttons throws, and Main prints it as an error.
                scene.Click(rest);
                break;
            case "point":
                // Find sees only active objects, so something on a hidden panel gives the message
                // below.
                GameObject target = GameObject.Find(rest);
                if (target == null)
                {
                    Console.WriteLine("nothing shown is called " + rest);
                    return;
                }
                // Projects the object's world position through the top-down camera, so the pointer
                // lands over it.
                Input.mousePosition = scene.camera.WorldToScreenPoint(target.transform.position);
                break;
            case "mouse":
                string[] xy = rest.Split(' ');
                Input.mousePosition = new Vector3(float.Parse(xy[0], CultureInfo.InvariantCulture), float.Parse(xy[1], CultureInfo.InvariantCulture), 0);
                break;
            case "down":
                // Only the state changes here; the frames after the command see the press and
                // release.
                Input.mouseButton = true;
                break;
            case "up":
                Input.mouseButton = false;
                break;
            case "key":
                // The key is held for five frames and released, then the shared five frames below
                // run as well.
                Input.keys.Add(rest);
                Frames(5);
                Input.keys.Remove(rest);
                break;
            case "wait":
                // Seconds become frames at the fixed frame time: with 0.02 s, "wait 1" runs 50
                // frames. The return skips the extra five frames.
                Frames((int)Math.Round(float.Parse(rest, CultureInfo.InvariantCulture) / Time.deltaTime));
                return;
            case "leave":
                // An unknown connection number throws and is printed as an error.
                NetworkServer.connections[int.Parse(rest)].Disconnect();
                break;
            case "show":
                Show();
                // Returns without frames, so showing never advances the game.
                return;
            default:
                Console.WriteLine("commands: type name|address TEXT, click host|join|solo|deal|pass|close, point OBJECT, mouse X Y, down, up, key NAME, wait SECONDS, leave N, show");
                return;
        }
        Frames(5);
    }

    // Runs frames, then prints what changed on the screen.
    static void Frames(int count)
    {
        // Stops early once the game has quit.
        for (int i = 0; i < count && !Application.quitRequested; i++)
        {
            PlayerLoop.Frame();
        }
        // Only texts on active objects are found. A hidden text keeps its last printed value, so
        // if it shows again unchanged, nothing is printed.
        foreach (Text t in UnityEngine.Object.FindObjectsOfType<Text>())
        {
            if ((shownTexts.TryGetValue(t, out string before) ? before : "") != t.text)
            {
                // Texts on a player copy carry its number, as in "PlayerNameText#2: ...".
                PlayerDomiD player = t.transform.parent.GetComponent<PlayerDomiD>();
                Console.WriteLine(t.name + (player != null ? "#" + player.playerNumber : "") + ": " + t.text);
                shownTexts[t] = t.text;
            }
        }
        foreach (GameObject panel in scene.panels)
        {
            // Uses activeInHierarchy, so a panel under a hidden parent counts as hidden.
            if ((shownPanels.TryGetValue(panel, out bool before) ? before : false) != panel.activeInHierarchy)
            {
                Console.WriteLine((panel.activeInHierarchy ? "+" : "-") + panel.name);
                shownPanels[panel] = panel.activeInHierarchy;
            }
        }
    }

    // The hand, the pile and the board, each tile with its superior/inferior shapes, and the
    // free slots on the board.
    static void Show()
    {
        GameD game = scene.gameD;
        Console.WriteLine("hand: " + Tiles(game.setPiecesMisFichas));
        Console.WriteLine("pile: " + Tiles(game.setPiecesRobarFichas));
        Console.WriteLine("board: " + Tiles(game.SetENJuego, true));
        // Before the game fills the list of slots, it counts as empty; a slot is free when it is
        // on the board and not used.
        IEnumerable<OpcionDestinoCollider> free = (game.TodosOpcionDestino ?? new GameObject[0])
            .Select(o => o.GetComponent<OpcionDestinoCollider>())
            .Where(o => o.enElJuego && !o.usado);
        Console.WriteLine("free slots: " + string.Join(", ", free.Select(o => o.transform.parent.name + "/" + o.name + " needs " + o.whoIneed + " type " + o.typeRequired)));
    }

    // Board tiles with where they lie on the table, which scrolls.
    static string Tiles(GameObject set, bool where = false)
    {
        List<string> tiles = new List<string>();
        // Only direct children; those without a PieceScript, such as the first board slot, are
        // skipped.
        foreach (Transform t in set.transform)
        {
            PieceScript piece = t.GetComponent<PieceScript>();
            if (piece != null)
            {
                tiles.Add(t.name + " " + piece.superior + "/" + piece.inferior + (where ? " at " + t.position : ""));
            }
        }
        return string.Join(", ", tiles);
    }
}
