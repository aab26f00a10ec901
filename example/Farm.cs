// The host's part, as the Unity scene and engine would do it: builds the farm in code
// on the stand-in (stubs/) and plays it from typed keys.
using System;
using UnityEngine;
using UnityEngine.UI;

public class Farm
{
    public GameObject dayText, hand, player, cameraObj, ruin, bed;
    public GameObject[] plots = new GameObject[3];
    /// <summary>
    /// Seconds the player's Animator has shown isDo, counted in 0.02 steps; any tick with isDo
    /// false resets it to 0.
    /// </summary>
    float clip;

    public Farm()
    {
        //a new game: Unity's destroyed singletons compare to null
        UnityStandIn.scene.Clear();
        // The scene, Time.time and the singletons are static and shared by every Farm, so each new
        // one (each test builds its own) resets them first.
        Time.time = 0;
        DayManager.instanceDay = null;
        PlantManager.instancePlant = null;

        dayText = new GameObject();
        dayText.AddComponent<Text>().text = "Day 1";
        // AddComponent runs Awake at once, before these fields are set; Start waits for the first
        // Frame, after the constructor has filled them.
        DayManager days = new GameObject().AddComponent<DayManager>();
        days.day = 1;
        days.timeNow = 360;
        days.timeInOneDay = 1440;
        days.timeInterval = 10;
        days.clockDay = dayText;
        hand = new GameObject();
        hand.AddComponent<RectTransform>();
        hand.AddComponent<ClockFollow>();

        for (int i = 0; i < plots.Length; i++)
        {
            // Plots at x 2, 4 and 6, one unit wide and tagged Plant; dayPlants gets one slot per
            // plot.
            plots[i] = Box("Plant", 2 + 2 * i, 1);
            plots[i].AddComponent<Animator>();
        }
        PlantManager plants = new GameObject().AddComponent<PlantManager>();
        plants.plants = plots;
        plants.dayPlants = new int[plots.Length];

        player = Box("Player", 0, 1);
        player.AddComponent<Rigidbody2D>();
        player.AddComponent<Animator>();
        player.AddComponent<PlayerController>().speed = 2;
        PlayerPlant pp = player.AddComponent<PlayerPlant>();
        pp.plants = plots;
        pp.player = player;

        cameraObj = new GameObject();
        CameraFollow cf = cameraObj.AddComponent<CameraFollow>();
        cf.player = player;
        cf.leftEdge = -2;
        cf.rightEdge = 8;

        ruin = Box("Untagged", -4, 2);
        ruin.AddComponent<Rigidbody2D>();
        ruin.AddComponent<SpriteRenderer>();
        RuinFollow rf = ruin.AddComponent<RuinFollow>();
        rf.player = player;
        rf.cameraPos = cameraObj;

        bed = Box("Untagged", 10, 1);
        bed.AddComponent<Bed>();
    }

    /// <summary>
    /// Two boxes overlap when their centres are closer than half their summed sizes on both axes,
    /// e.g. a player at 2 and a plot at 2.6: 0.6 × 2 = 1.2 &lt; 1 + 1.
    /// </summary>
    static GameObject Box(string tag, float x, float width)
    {
        GameObject go = new GameObject();
        go.tag = tag;
        go.transform.position = new Vector3(x, 0, 0);
        go.AddComponent<BoxCollider2D>().size = new Vector2(width, 1);
        return go;
    }

    //one frame; the action clip (isDo) ends after half a second with its animation event canMove
    void Tick()
    {
        // 50 frames of 0.02 s make the one second that a, d and w hold.
        UnityStandIn.Frame(0.02f);
        clip = player.GetComponent<Animator>().GetBool("isDo") ? clip + 0.02f : 0;
        // From about 25 frames of isDo on, canMove is called on each tick until isDo reads false
        // and clip resets.
        if (clip >= 0.5f)
        {
            player.GetComponent<PlayerController>().canMove();
        }
    }

    //a / d walk a second, w waits a second, space plants or harvests; false at q
    public bool Play(string line)
    {
        foreach (string key in line.Split(' ', StringSplitOptions.RemoveEmptyEntries))
        {
            if (key == "q")
            {
                return false;
            }
            if (key == "space")
            {
                // Frame clears keysDown at its end, so the press lasts exactly one frame.
                Input.keysDown.Add(KeyCode.Space);
                Tick();
            }
            else if (key == "a" || key == "d" || key == "w")
            {
                // w holds the axis at 0, so it only lets a second pass; resetting afterwards keeps
                // a later space from moving the player.
                Input.horizontal = key == "a" ? -1 : key == "d" ? 1 : 0;
                for (int f = 0; f < 50; f++)
                {
                    Tick();
                }
                Input.horizontal = 0;
            }
        }
        return true;
    }

    public string State()
    {
        string s = dayText.GetComponent<Text>().text + "  time " + DayManager.instanceDay.timeNow
            + "  hand " + hand.GetComponent<RectTransform>().localEulerAngles.z
            + $"  x: player {player.transform.position.x:0.##} camera {cameraObj.transform.position.x:0.##} ruin {ruin.transform.position.x:0.##}"
            + "  ruin alpha " + ruin.GetComponent<SpriteRenderer>().color.a + "  plots kind/time";
        foreach (GameObject plot in plots)
        {
            Animator anim = plot.GetComponent<Animator>();
            s += " " + anim.GetInteger("kind") + "/" + anim.GetInteger("time");
        }
        return s;
    }

    public static void Main()
    {
        Farm farm = new Farm();
        Console.WriteLine("keys, one or more a line: a / d walk, space plants or harvests, w waits, q quits");
        string line;
        // Ends at end of input or at q; no state prints after q.
        while ((line = Console.ReadLine()) != null && farm.Play(line))
        {
            Console.WriteLine(farm.State());
        }
    }
}
