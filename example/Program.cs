// Plays a short scene of one animal-catch level. The scene is built in code from the game's own
// scripts, as Unity would build it from the level's scene file, and run frame by frame on the
// engine stand-in: the truck drives up, the sheep flees to its dot, the catch button is held, the
// spawner puts a new sheep in, then Escape pauses the game and the pause ad is served.
using System;
using System.IO;
using System.Linq;
using StandIn;
using UnityEngine;
using UnityEngine.UI;

static class Program
{
    static GameObject Make(string name, string tag = "Untagged")
    {
        return new GameObject(name) { tag = tag };
    }

    /// <summary>
    /// Puts a single component on a fresh object named for it. A RequireComponent partner, such as
    /// Menu's CanvasGroup, comes along through AddComponent.
    /// </summary>
    static T Add<T>(string name, string tag = "Untagged") where T : Component
    {
        return Make(name, tag).AddComponent<T>();
    }

    /// <summary>
    /// Only z is set, so every point, the sheep at the origin and the truck all lie on one line
    /// along z.
    /// </summary>
    static Transform Point(string name, float z)
    {
        Transform point = Make(name).transform;
        point.position = new Vector3(0, 0, z);
        return point;
    }

    /// <summary>Runs frames and prints what the scripts logged, one line a frame, each run of the same frames once.</summary>
    static void Run(string step, int frames, Action eachFrame = null)
    {
        TextWriter console = Console.Out;
        console.WriteLine("== " + step);
        string last = null;
        int repeats = 0;
        // There is one more pass than there are frames. The last pass runs no frame and only
        // prints the run still held in last.
        for (int i = 0; i <= frames; i++)
        {
            string logged = null;
            if (i < frames)
            {
                // Debug.Log writes to Console.Out, so a StringWriter in its place catches what
                // this one frame logged. The real console is restored before anything is printed.
                StringWriter log = new StringWriter();
                Console.SetOut(log);
                if (eachFrame != null) eachFrame();
                Host.Frame();
                Console.SetOut(console);
                logged = string.Join(" | ", log.ToString().Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries));
                // A frame that logs the same as the one before only adds to the count.
                if (logged == last) { repeats++; continue; }
            }
            // The previous run is printed when a different frame or the end arrives. Frames
            // logging A, A, A, B give one line "A (3 frames)", then B with no count.
            if (last != null) console.WriteLine("   " + last + (repeats > 1 ? "   (" + repeats + " frames)" : ""));
            last = logged;
            repeats = 1;
        }
    }

    static void Main()
    {
        Host.Reset();

        DB db = Add<DB>("DB");
        db.DefaultPause = 3;
        Add<AdCallerScript>("AdCaller");

        GameManager game = Add<GameManager>("GameManager");
        game.canvas2 = Add<CanvasGroup>("canvas2").gameObject;
        game.Levelclear_menu = Add<Menu>("Level clear menu");
        game.Pause_Menu = Add<Menu>("Pause menu");
        game.GameOver_Menu = Add<Menu>("Game over menu");
        game.gameplaymenu = Add<Menu>("Gameplay menu");
        // The other three menus start closed. The gameplay menu keeps the CanvasGroup default
        // alpha of 1, so it counts as open.
        game.Levelclear_menu.isOpen = game.Pause_Menu.isOpen = game.GameOver_Menu.isOpen = false;
        game.Manager = game.gameObject.AddComponent<gamplaymanager>();
        game.Manager.CurrentMenu = game.gameplaymenu;

        counter count = Add<Text>("Count").gameObject.AddComponent<counter>();
        count.maxnum = 5;
        count.destination = Add<bl_MiniMapItem>("Destination").gameObject;
        counter2 count2 = Add<Text>("Count2").gameObject.AddComponent<counter2>();
        Add<Image>("catch");

        RCCCarControllerV2 truck = Add<RCCCarControllerV2>("Truck", "Car Collider");
        truck.mobileController = true;
        truck.transform.position = new Vector3(0, 0, -60);
        RCCUIController catchButton = Add<RCCUIController>("Catch button");
        Add<RCCMobileButtons>("Mobile buttons").catchButton = catchButton.gameObject;

        GameObject sheepBody = Make("Sheep", "Sheep");
        sheepBody.AddComponent<NavMeshAgent>();
        sheepBody.AddComponent<Animation>();
        sheepBody.AddComponent<AudioSource>();
        sheepBody.AddComponent<bl_MiniMapItem>();
        // sheepAi is added last. AddComponent passes each component to Host.Wake at once on an
        // active object, so the parts added above already exist when sheepAi is woken.
        sheepAi sheep = sheepBody.AddComponent<sheepAi>();
        sheep.car = truck;
        sheep.player = truck.gameObject;
        sheep.lionref = sheepBody;
        sheep.points = new[] { Point("Patrol A", 5), Point("Patrol B", -5) };
        sheep.dot = new[] { Point("Flee dot", -20) };

        instantiateSheep spawner = Add<instantiateSheep>("Sheep spawner");
        spawner.sheep = sheep;
        spawner.SheepPrefab = Make("Sheep prefab");

        Run("The level starts", 5);
        // The truck moves 0.3 units a frame from z -60 to -25. 35 / 0.3 is about 116.7, so it
        // arrives on frame 117 and stands still for the remaining 83.
        Run("The truck drives up to the sheep", 200, () =>
            truck.transform.position = Vector3.MoveTowards(truck.transform.position, new Vector3(0, 0, -25), 0.3f));
        Console.WriteLine("Sheep at " + sheepBody.transform.position + ", truck at " + truck.transform.position);
        // pressing stays true for exactly one frame.
        catchButton.pressing = true;
        Run("The catch button is held", 1);
        catchButton.pressing = false;
        Run("The spawner puts a new sheep in", 3);
        // Lists only objects tagged Untagged whose parent is the spawner, so a clone with another
        // tag or parent does not show.
        Console.WriteLine("New sheep: " + string.Join(", ", GameObject.FindGameObjectsWithTag("Untagged").Where(g => g.transform.parent == spawner.transform).Select(g => g.name)));
        Host.Press(KeyCode.Escape);
        Run("Escape pauses the game", 3);

        Console.WriteLine("Count: " + count.GetComponent<Text>().text + ", Count2: " + count2.GetComponent<Text>().text);
        // A menu counts as open when its CanvasGroup alpha is exactly 1, as Menu.isOpen reads it.
        Menu[] menus = { game.gameplaymenu, game.Pause_Menu, game.GameOver_Menu, game.Levelclear_menu };
        Console.WriteLine("Open menu: " + string.Join(", ", menus.Where(m => m.isOpen).Select(m => m.name)));
    }
}
