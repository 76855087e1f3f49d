/*
 * Reads commands from standard input and answers each with a one-line text picture of the scene.
 * Each command is a verb with an optional object name, and it becomes simulated key presses,
 * messages and engine frames. Main loads the scene once and loops until input ends. Do looks up
 * the named object, its gap child and the Player collider before it picks the command, so these
 * lookups see the scene as it was before the frame runs. Screen finds objects by name, and only
 * active ones, so it reports 'hidden' for any player, start text, score or obstacle engine that is
 * inactive.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The host: loads SampleScene, turns each typed line into input and frames, and prints the screen.
/// </summary>
public static class Example
{
    public static void Main()
    {
        SampleScene.Load();
        Console.WriteLine(Screen());
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            Console.WriteLine(Do(line));
        }
    }

    public static string Do(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        // A name is taken only when there are exactly two words; 'wait 5' reads it as a frame
        // count. Any other word count leaves the name empty, and Find then gives null.
        string name = words.Length == 2 ? words[1] : "";
        GameObject target = GameObject.Find(name);
        Point gap = null;
        // The last child that carries a Point wins, and an earlier one is kept only when later
        // children have none; for a SampleScene obstacle root this is its Gap child.
        for (int i = 0; target != null && i < target.transform.childCount; i++)
        {
            gap = target.transform.GetChild(i).GetComponent<Point>() ?? gap;
        }
        Collider2D player = GameObject.Find("Player")?.GetComponent<Collider2D>();
        // A guarded case that fails its guard falls through to the plain cases below. So 'click',
        // 'pass' or 'hit' without a usable object return an error and run no frame, while inputs
        // such as 'space x' or 'wait -1' count as unknown.
        switch (words.Length > 0 ? words[0] : "")
        {
            case "space" when words.Length == 1:
                // The press lasts one frame, because the loop clears pressed keys at the end of
                // each frame.
                Input.Press("Space");
                PlayerLoop.Run();
                break;
            case "wait" when int.TryParse(name, out int frames) && frames >= 0:
                for (int i = 0; i < frames; i++)
                {
                    PlayerLoop.Run();
                }
                break;
            case "click" when target != null:
                Input.Press("Fire1");
                // OnMouseDown arrives inside the frame, after Start and before Update, and the
                // Fire1 press goes with it so Update also sees the button.
                PlayerLoop.Run(() => target.SendMessage("OnMouseDown"));
                break;
            case "pass" when gap != null:
                // The Player's collider is passed as the other party of the trigger; it is null
                // when Player is inactive.
                PlayerLoop.Run(() => gap.gameObject.SendMessage("OnTriggerEnter2D", player));
                break;
            // Only an object with an EndGame script can be hit, so the name must be an obstacle
            // root rather than one of its pipes.
            case "hit" when target?.GetComponent<EndGame>() != null:
                PlayerLoop.Run(() => target.SendMessage("OnTriggerEnter2D", player));
                break;
            case "click":
            case "pass":
            case "hit":
                return "no active object '" + name + "' for " + words[0];
            default:
                return "unknown command: " + line;
        }
        return Screen();
    }

    static string Screen()
    {
        GameObject player = GameObject.Find("Player");
        GameObject number = GameObject.Find("number");
        GameObject engine = GameObject.Find("PipeEngine");
        // The panel is looked up with no null check, so every report requires GameOvert to stay
        // active.
        Transform panel = GameObject.Find("GameOvert").transform;
        string pipes = engine == null ? " hidden" : "";
        for (int i = 0; engine != null && i < engine.transform.childCount; i++)
        {
            Transform pipe = engine.transform.GetChild(i);
            pipes += $" {pipe.gameObject.name} ({pipe.position.x:0.00}, {pipe.position.y:0.00})";
        }
        // Panel children are read by index: child 0 is shown as the score and child 1 as the best.
        return $"frame {Time.frameCount} | player "
            + (player == null ? "hidden" : $"y {player.transform.position.y:0.00} tilt {player.transform.rotation.eulerAngles.z:0.0}")
            + " | start " + (GameObject.Find("StartT") == null ? "hidden" : "shown")
            + " | score " + (number == null ? "hidden" : number.GetComponent<Text>().text)
            + " | obstacles" + pipes
            + $" | panel y {panel.position.y:0.00} score '{panel.GetChild(0).GetComponent<Text>().text}' best '{panel.GetChild(1).GetComponent<Text>().text}'";
    }
}
