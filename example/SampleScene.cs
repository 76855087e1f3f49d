/*
 * Builds the sample scene by hand and wires it together. It makes a camera, a Player whose body
 * starts unsimulated, the start text, a Tap area and the score number. It also makes a GameOvert
 * panel holding score and best texts, the PipeEngine, an empty PipeContainer, and three obstacle
 * roots linked to those texts. Load registers Make with the scene manager, loads the scene and
 * runs one frame so that every script's Start has run before the first command.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Makes the objects of SampleScene with the values that the editor would have set.
/// </summary>
public static class SampleScene
{
    // Hands the scene to the engine, loads it and runs the frame that first shows it.
    public static void Load()
    {
        // Registration must come first, because LoadScene builds the scene by looking its name up
        // among the registered makers.
        SceneManager.Add("SampleScene", Make);
        SceneManager.LoadScene("SampleScene");
        PlayerLoop.Run();
    }

    static void Make()
    {
        new GameObject("Main Camera").AddComponent<Camera>().transform.position = new Vector3(0, 0, -10);
        GameObject player = new GameObject("Player");
        player.transform.position = new Vector3(-5, 0);
        player.AddComponent<Player>();
        // With simulation off, gravity does not act, so the Player stays at y 0 until something
        // turns it on.
        player.AddComponent<Rigidbody2D>().simulated = false;
        player.AddComponent<Animator>();
        player.AddComponent<Collider2D>();
        NewText("StartT", null, "Tap to start");
        GameObject tap = new GameObject("Tap");
        tap.AddComponent<Collider2D>();
        tap.AddComponent<Engine>();
        Text number = NewText("number", null, "0");
        GameObject panel = new GameObject("GameOvert");
        // At y 8 the panel sits above the camera's view, which reaches y 5 with the default size.
        panel.transform.position = new Vector3(0, 8);
        panel.AddComponent<ReStart>();
        // ScoreT is made before BestT, so the two become the panel's children 0 and 1, the order
        // Example reads them in.
        Text score = NewText("ScoreT", panel, "");
        Text best = NewText("BestT", panel, "");
        GameObject engine = new GameObject("PipeEngine");
        engine.AddComponent<PipeEngine>();
        new GameObject("PipeContainer");
        // Two tagged copies, Pipes0 and Pipes1, stay at the scene root outside the engine; Pipe0
        // is the only obstacle under PipeEngine at load.
        for (int i = 0; i < 2; i++)
        {
            NewPipe("Pipes" + i, number, panel, score, best).tag = "PipesTag";
        }
        NewPipe("Pipe0", number, panel, score, best).transform.parent = engine.transform;
    }

    static Text NewText(string name, GameObject parent, string text)
    {
        Text component = new GameObject(name).AddComponent<Text>();
        // A null parent leaves the text at the scene root.
        component.transform.parent = parent?.transform;
        component.text = text;
        return component;
    }

    // An obstacle: the upper and the lower pipe, blank placeholders, and the gap between them.
    static GameObject NewPipe(string name, Text number, GameObject panel, Text score, Text best)
    {
        GameObject root = new GameObject(name);
        EndGame endGame = root.AddComponent<EndGame>();
        endGame.reStart = panel;
        endGame.txtScore = score;
        endGame.txtBestScore = best;
        // y takes -3 and then 3, giving a Lower pipe below the root and an Upper pipe above it,
        // six units apart. The Gap is left at the root's own position between them.
        for (int y = -3; y <= 3; y += 6)
        {
            GameObject pipe = new GameObject(y > 0 ? "Upper" : "Lower");
            pipe.transform.parent = root.transform;
            pipe.transform.localPosition = new Vector3(0, y);
            pipe.AddComponent<Pipes>();
            // Each pipe's sprite bounds are set to one unit square.
            pipe.AddComponent<SpriteRenderer>().bounds.size = new Vector3(1, 1);
        }
        GameObject gap = new GameObject("Gap");
        gap.transform.parent = root.transform;
        gap.AddComponent<Point>().txtNumber = number;
        return root;
    }
}
