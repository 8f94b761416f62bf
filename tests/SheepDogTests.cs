/*
 * Drives the sheep, pen, counter, bark, camera, shearing and horse scripts through scripted
 * frames, key presses, touches, axes and direct SendMessage trigger calls, then checks positions,
 * flags, materials, PlayerPrefs and Animator values. Sheep and Finish build the shared fixtures: a
 * sheep with its wander points, flee dots, outside points and run marker, and a finish point wired
 * to every object it shows or hides. Some checks read or set static fields such as
 * SheepCountDisplay.sheepCount, CameraMovement.cameraZoom and FinishPoint.canvasActive.
 */
using System.Linq;
using StandIn;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class SheepDogTests : SceneTest
{
    /// <summary>
    /// Builds a Sheep-tagged sheep at (x, 0, 0) tied to the given dog, with one wander point on its
    /// own spot, the given flee dots, four outside points and a runSheep marker 50 units up z.
    /// </summary>
    static SheepAInew Sheep(GameObject player, float x, params Transform[] dots)
    {
        SheepAInew sheep = Add<SheepAInew>("Sheep", "Sheep");
        sheep.transform.position = new Vector3(x, 0, 0);
        sheep.gameObject.AddComponent<Animation>();
        sheep.gameObject.AddComponent<MeshRenderer>();
        sheep.player = player;
        sheep.points = new[] { Point(x, 0) };
        // With no dots passed, the sheep gets a single dot where it stands.
        sheep.dot = dots.Length > 0 ? dots : new[] { Point(x, 0) };
        sheep.outsidePoints = Enumerable.Range(0, 4).Select(i => Make("Outside")).ToArray();
        sheep.runSheep = Make("RunSheep");
        sheep.runSheep.transform.position = new Vector3(x, 0, 50);
        return sheep;
    }

    [Fact]
    public void SheepWandersBetweenItsPoints()
    {
        SheepAInew sheep = Sheep(Make("Dog"), 0);
        // The dog is 100 units away, far from the sheep while it wanders.
        sheep.player.transform.position = new Vector3(0, 0, 100);
        sheep.points = new[] { Point(10, 0), Point(-10, 0) };
        // The sheep is expected at points[1], (-10, 0, 0), first, and back at points[0] by frame
        // 800.
        Host.Frames(200);
        Assert.True(Vector3.Distance(sheep.transform.position, sheep.points[1].position) < 1);
        Host.Frames(600);
        Assert.True(Vector3.Distance(sheep.transform.position, sheep.points[0].position) < 1);
    }

    [Fact]
    public void SheepFleesToItsDotsAndCanBeCaughtOnlyWhileResting()
    {
        // The dog is 6 units to the side, and the two dots lie at z 6 and z -6.
        SheepAInew sheep = Sheep(Make("Dog"), 0, Point(0, 6), Point(0, -6));
        sheep.player.transform.position = new Vector3(6, 0, 0);
        Host.Frames(5);
        // Pressing H while the sheep is still running off must not catch it.
        Host.Press(KeyCode.H);
        Host.Frame();
        Assert.False(sheep.isDestroyed);
        Host.Frames(50);
        Assert.True(Vector3.Distance(sheep.transform.position, sheep.dot[0].position) < 1);
        // A timeLeft of 1 must fall to between 0 and 0.5 within 40 frames while it rests at the
        // first dot.
        sheep.timeLeft = 1;
        Host.Frames(40);
        Assert.InRange(sheep.timeLeft, 0, 0.5f);
        // After its rest it runs on to the second dot, and there H does catch it.
        Host.Frames(260);
        Assert.True(Vector3.Distance(sheep.transform.position, sheep.dot[1].position) < 1);
        Host.Press(KeyCode.H);
        Host.Frame();
        Assert.True(sheep.isDestroyed);
        // A destroyed object compares equal to null, as in Unity.
        Assert.True(sheep.gameObject == null);
    }

    [Fact]
    public void TheLostSheepFollowsTheBarkInsideAndGoesBackOut()
    {
        SheepMove sheep = Add<SheepMove>("LostSheep");
        sheep.gameObject.AddComponent<Animation>();
        sheep.insidePoint = Point(0, 20).gameObject;
        sheep.outsidePoint = Point(0, -20).gameObject;
        sheep.player = Make("Dog");
        sheep.player.transform.position = new Vector3(2, 0, 0);
        // The Bark flag is set on an Animator on the dog, which stands 2 units from the sheep.
        sheep.anim = sheep.player.AddComponent<Animator>();
        sheep.anim.SetBool("Bark", true);
        // With the dog close and barking, by frame 205 the sheep must be inside, past z 0 and
        // playing run.
        Host.Frames(205);
        Assert.True(sheep.insideSheep);
        Assert.True(sheep.transform.position.z > 0);
        Assert.True(sheep.GetComponent<Animation>().IsPlaying("run"));
        // Moving the dog 100 units away sends the sheep back toward its outside point.
        sheep.player.transform.position = new Vector3(100, 0, 0);
        Host.Frames(160);
        Assert.False(sheep.insideSheep);
        Assert.Equal(sheep.outsidePoint.transform.position, sheep.GetComponent<NavMeshAgent>().destination);
    }

    [Fact]
    public void ThePenTimesTheSheepOutsideAndCountsThemIn()
    {
        GameObject dog = Make("Dog");
        // The dog is far off at z 500, and its SearchCoint holds the hidden dog camera that is
        // active again by the end of the exit checks.
        dog.transform.position = new Vector3(0, 0, 500);
        GameObject dogCamera = Make("DogCamera");
        dogCamera.SetActive(false);
        dog.AddComponent<SearchCoint>().dogCamera = dogCamera;
        SheepAInew[] sheeps = { Sheep(dog, 0), Sheep(dog, 30), Sheep(dog, 60) };
        SheepCountDisplay display = Add<SheepCountDisplay>("SheepCount");
        display.gameObject.AddComponent<Text>();
        AnimateCamera cinematic = Add<AnimateCamera>("CameraIns", "CameraIns");
        cinematic.gameObject.AddComponent<NavMeshAgent>();
        cinematic.pointGO = Make("CameraPoint");
        SheepOunt pen = Add<SheepOunt>("Pen");
        pen.textDisplay = Add<Animator>("TextDisplay").gameObject;
        pen.textSheep = Make("TextSheep");
        pen.sheepCountDisplay = display.gameObject;
        // Index 0 is the material a sheep wears in the pen and index 1 the one it wears outside,
        // as the later asserts show.
        pen.sheepOut = new[] { new Material { name = "wool" }, new Material { name = "out" } };
        pen.timerObject = Add<Text>("Timer").gameObject;
        pen.timer = pen.timerObject.AddComponent<TimerClass>();
        pen.timer.GOM = Make("GameOverMenu");
        pen.timer.MM = Make("MiniMap");
        // The first frame hides the timer until a sheep leaves.
        Host.Frame();
        Assert.False(pen.timerObject.activeSelf);
        // A sheep that enters without having left is not counted.
        pen.gameObject.SendMessage("OnTriggerEnter", sheeps[0].gameObject.AddComponent<Collider>());
        Assert.Equal(0, SheepCountDisplay.sheepCount);

        // Leaving shows and enables the timer at 60 and swaps the sheep to the outside material.
        pen.gameObject.SendMessage("OnTriggerExit", sheeps[0].GetComponent<Collider>());
        Assert.True(pen.timerObject.activeSelf && pen.timer.enabled);
        Assert.Equal(60, pen.timer.timer);
        Assert.Equal("out", sheeps[0].GetComponent<Renderer>().material.name);
        Host.Frames(155);
        Assert.False(sheeps[0].moveInside);
        // By frame 505 after the exit, the cinematic camera is destroyed and the dog camera is
        // active again.
        Host.Frames(350);
        Assert.True(cinematic == null && dogCamera.activeSelf);

        // Bringing the sheep back must add 10 credits, so 5 becomes 15.
        PlayerPrefs.SetInt("Credits", 5);
        // Re-entry hides and stops the timer, restores the wool material and counts the sheep.
        pen.gameObject.SendMessage("OnTriggerEnter", sheeps[0].GetComponent<Collider>());
        Assert.False(pen.timerObject.activeSelf || pen.timer.enabled);
        Assert.Equal("wool", sheeps[0].GetComponent<Renderer>().material.name);
        Assert.Equal(1, SheepCountDisplay.sheepCount);
        Assert.Equal(15, PlayerPrefs.GetInt("Credits"));
        Assert.False(sheeps[1].startWalk);
        Host.Frames(60);
        Assert.True(pen.textSheep.activeSelf);
        Assert.Contains("NullReferenceException", Log);

        // The second sheep leaves, and its timer is then cut to 0.01 so it runs out within the
        // next 3 frames.
        pen.gameObject.SendMessage("OnTriggerExit", sheeps[1].gameObject.AddComponent<Collider>());
        Host.Frame();
        pen.timer.timer = 0.01f;
        Host.Frames(3);
        Assert.Equal(2, display.totalSheeps);
        // One of its outside points must have moved to its runSheep spot at (30, 0, 50).
        Assert.Contains(sheeps[1].outsidePoints, point => point.transform.position == sheeps[1].runSheep.transform.position);
    }

    [Fact]
    public void TheSheepCountShowsAndClearsTheLevelWhenAllAreIn()
    {
        Make("Sheep", "Sheep");
        Make("Sheep", "Sheep");
        Text text = Add<Text>("SheepCount");
        text.gameObject.AddComponent<SheepCountDisplay>();
        Host.Frame();
        Assert.Equal("SHEEPS: 0/2", text.text);
        Assert.False(GameManager.LevelCleared);
        // sheepCount is static, so the display reads the class value on the next frame; reaching
        // the total of 2 clears the level.
        SheepCountDisplay.sheepCount = 2;
        Host.Frame();
        Assert.Equal("SHEEPS: 2/2", text.text);
        Assert.True(GameManager.LevelCleared);
    }

    [Fact]
    public void SheepDisableKeepsTheStoredNumberOfSheepActive()
    {
        SheepDisable keep = Add<SheepDisable>("Keep");
        keep.sheeps = new[] { Make("Sheep"), Make("Sheep"), Make("Sheep") };
        foreach (GameObject sheep in keep.sheeps) sheep.SetActive(false);
        // With 2 stored, the first two of the three sheep are switched on and the third stays off.
        PlayerPrefs.SetInt("TotalSheeps", 2);
        Host.Frame();
        Assert.True(keep.sheeps[0].activeSelf && keep.sheeps[1].activeSelf);
        Assert.False(keep.sheeps[2].activeSelf);
    }

    [Fact]
    public void TheDogBarksAtMostOnceInNinetyFiveHundredths()
    {
        GameSounds sounds = Add<AudioSource>("Dog").gameObject.AddComponent<GameSounds>();
        sounds.bark = new AudioClip { name = "bark" };
        Host.Frame();
        // Two calls in one frame and one after 40 frames must give a single bark; after 50 frames
        // a second one is allowed.
        sounds.Barking();
        sounds.Barking();
        Host.Frames(40);
        sounds.Barking();
        Assert.Single(sounds.GetComponent<AudioSource>().playedOneShots);
        Host.Frames(10);
        sounds.Barking();
        Assert.Equal(2, sounds.GetComponent<AudioSource>().playedOneShots.Count);
    }

    [Fact]
    public void TheCinematicCameraLooksAtTheSheepThenGivesTheViewBack()
    {
        SearchCoint dog = Add<SearchCoint>("Dog");
        dog.dogCamera = Make("DogCamera");
        dog.dogCamera.SetActive(false);
        AnimateCamera cinematic = Add<NavMeshAgent>("CameraIns").gameObject.AddComponent<AnimateCamera>();
        // The camera starts at the origin, its point is (0, 0, 5) and the target is (5, 0, 5).
        cinematic.pointGO = Point(0, 5).gameObject;
        cinematic.LookingAt(Point(5, 5).gameObject);
        // It holds still for the first 90 frames, then by frame 190 stands at its point.
        Host.Frames(90);
        Assert.Equal(Vector3.zero, cinematic.transform.position);
        Host.Frames(100);
        Assert.True(Vector3.Distance(cinematic.transform.position, cinematic.pointGO.transform.position) < 1);
        // From (0, 0, 5) the target lies straight along +x, which is a yaw of 90 degrees.
        Assert.Equal(90, cinematic.transform.eulerAngles.y, 0);
        Assert.False(dog.dogCamera.activeSelf);
        // By frame 550 it has given the view back to the dog camera and destroyed itself.
        Host.Frames(360);
        Assert.True(dog.dogCamera.activeSelf);
        Assert.True(cinematic == null);
    }

    [Fact]
    public void TheCameraDrivesToItsPointWhileZoomIsSet()
    {
        CameraMovement camera = Add<NavMeshAgent>("Camera").gameObject.AddComponent<CameraMovement>();
        camera.points = new[] { Point(0, 5).gameObject, Point(0, -5).gameObject };
        Host.Frames(10);
        Assert.Equal(Vector3.zero, camera.transform.position);
        // cameraZoom and counter are static, and counter 1 picks points[1] at (0, 0, -5).
        CameraMovement.cameraZoom = true;
        CameraMovement.counter = 1;
        Host.Frames(100);
        Assert.Equal(camera.points[1].transform.position, camera.transform.position);
    }
}

public class ShearingTests : SceneTest
{
    /// <summary>
    /// Builds a CheckPoint-tagged finish point wired to every object it shows or hides, plus a
    /// minimap item.
    /// </summary>
    static FinishPoint Finish()
    {
        FinishPoint finish = Add<MeshRenderer>("CheckPoint", "CheckPoint").gameObject.AddComponent<FinishPoint>();
        finish.truckButtons = Add<CanvasGroup>("TruckButtons").gameObject;
        finish.woolCamera = Make("WoolCamera");
        // This object is not assigned here, yet the test later reads finish.mainCamera, so it is
        // found through its MainCamera tag.
        Make("MainCamera", "MainCamera");
        finish.woolPackage = Make("WoolPackage");
        finish.sheeps = Make("Sheeps");
        finish.dogReady = Make("DogReady");
        finish.player = Make("Player");
        finish.playerCut = Make("PlayerCut");
        finish.playerCutCamera = Make("PlayerCutCamera");
        finish.rccCanvas = Add<CanvasGroup>("RCCCanvas").gameObject;
        finish.pac1 = Make("Pac1");
        finish.pac2 = Make("Pac2");
        finish.pac3 = Make("Pac3");
        finish.pac4 = Make("Pac4");
        finish.timerObject = Make("Timer");
        finish.miniMap = Make("MiniMap");
        finish.miniMapItem = Add<bl_MiniMapItem>("MiniMapItem").gameObject;
        return finish;
    }

    [Fact]
    public void TheLastSheepOpensTheShearingViewAndRestartAgainShowsTheResult()
    {
        FinishPoint finish = Finish();
        // The first frame hides the wool camera and the minimap item.
        Host.Frame();
        Assert.False(finish.woolCamera.activeSelf || finish.miniMapItem.GetComponent<bl_MiniMapItem>().visible);
        // A LastSheep-tagged collider reaching the finish hides the checkpoint, timer, main camera
        // and sheep, and opens the wool camera.
        finish.gameObject.SendMessage("OnTriggerEnter", Add<Collider>("LostSheep", "LastSheep"));
        Assert.False(finish.GetComponent<MeshRenderer>().enabled);
        Assert.False(finish.timerObject.activeSelf || finish.mainCamera.activeSelf || finish.sheeps.activeSelf);
        Assert.Equal(0, finish.truckButtons.GetComponent<CanvasGroup>().alpha);
        Assert.True(finish.woolCamera.activeSelf);

        finish.rccCanvas.GetComponent<CanvasGroup>().alpha = 0;
        // RestartAgain must add 5 credits, so 10 becomes 15, and bring back the canvas, packages,
        // cut player and minimap.
        PlayerPrefs.SetInt("Credits", 10);
        finish.RestartAgain();
        Assert.Equal(15, PlayerPrefs.GetInt("Credits"));
        Assert.Equal(1, finish.rccCanvas.GetComponent<CanvasGroup>().alpha);
        Assert.True(finish.pac1.activeSelf && finish.pac4.activeSelf && finish.playerCut.activeSelf && FinishPoint.canvasActive);
        Assert.False(finish.player.activeSelf || finish.woolCamera.activeSelf);
        Assert.True(finish.miniMap.activeSelf && finish.miniMapItem.GetComponent<bl_MiniMapItem>().visible);
        // With the game paused, the next frame hides the minimap again.
        GameManager.GamePaused = true;
        Host.Frame();
        Assert.False(finish.miniMap.activeSelf);
    }

    [Fact]
    public void AFingerHeldOnTheSheepShearsItUntilTheResultOpens()
    {
        FinishPoint finish = Finish();
        CuttingWool wool = Add<CuttingWool>("Wool");
        wool.transform.parent = finish.woolCamera.transform;
        wool.bar = Add<Image>("Bar").gameObject;
        wool.butcher = Add<Animator>("Butcher").gameObject;
        wool.cam = Add<Camera>("CutCamera");
        wool.cam.transform.position = new Vector3(0, 0, -10);
        wool.woolParticles = Make("WoolParticles");
        wool.emissionPoint = Make("Emission");
        wool.hand = Make("Hand");
        Add<Collider>("Sheep", "Sheep");
        Host.Frame();
        finish.gameObject.SendMessage("OnTriggerEnter", Add<Collider>("LostSheep", "LastSheep"));
        // A held touch at (10, 10) must not start the cutting.
        Host.SetTouches(new Touch { position = new Vector2(10, 10), phase = TouchPhase.Stationary, fingerId = 3 });
        Host.Frames(10);
        Assert.False(wool.butcher.GetComponent<Animator>().GetBool("StartCutting"));

        // The same finger held at (400, 240) fills the bar past half within 250 frames, starts the
        // butcher and destroys the hand.
        Host.SetTouches(new Touch { position = new Vector2(400, 240), phase = TouchPhase.Stationary, fingerId = 3 });
        Host.Frames(250);
        Assert.True(wool.bar.GetComponent<Image>().fillAmount > 0.5f);
        Assert.True(wool.butcher.GetComponent<Animator>().GetBool("StartCutting"));
        Assert.True(wool.hand == null);
        // Lifting the finger and then clearing all touches freezes the bar and stops the butcher
        // before the result opens.
        Host.SetTouches(new Touch { position = new Vector2(400, 240), phase = TouchPhase.Ended, fingerId = 3 });
        Host.Frames(2);
        Host.SetTouches();
        float cut = wool.bar.GetComponent<Image>().fillAmount;
        Host.Frames(10);
        Assert.Equal(cut, wool.bar.GetComponent<Image>().fillAmount);
        Assert.False(wool.butcher.GetComponent<Animator>().GetBool("StartCutting"));
        Assert.False(finish.pac1.activeSelf);

        // Calling CutWool directly resumes the cut; by frame 600 the bar is nearly full, the first
        // package shows, the wool camera closes and Credits reads 5.
        wool.CutWool();
        Host.Frames(600);
        Assert.True(wool.bar.GetComponent<Image>().fillAmount > 0.95f);
        Assert.True(finish.pac1.activeSelf);
        Assert.False(finish.woolCamera.activeSelf);
        Assert.Equal(5, PlayerPrefs.GetInt("Credits"));
    }

    [Fact]
    public void TheHandAndTheAnimalsStepThroughTheirStagesEveryTenSeconds()
    {
        Animator hand = Add<Animator>("Hand");
        hand.gameObject.AddComponent<DestroyHand>();
        Animator animal = Add<Animator>("Animal");
        animal.gameObject.AddComponent<anim_ai>();
        // Each run of 21 frames at 0.5 covers 10.5, so each check lands just after the next
        // ten-second step.
        Host.Frames(21, 0.5f);
        Assert.True(hand.GetBool("1") && animal.GetBool("1"));
        Assert.False(hand.GetBool("2") || animal.GetBool("2"));
        Host.Frames(21, 0.5f);
        Assert.True(hand.GetBool("2") && animal.GetBool("2"));
        Assert.False(hand.GetBool("3") || animal.GetBool("3"));
        Host.Frames(21, 0.5f);
        Assert.True(hand.GetBool("3") && animal.GetBool("3"));
    }

    [Fact]
    public void TheCarHittingASheepStopsItsAIAndPlaysDeath()
    {
        death hit = Add<Animation>("SheepBody").gameObject.AddComponent<death>();
        hit.needObject = Add<SheepAInew>("Sheep").gameObject;
        // A Player-tagged collider leaves the sheep's AI on, while a Car Collider-tagged one turns
        // it off and plays death.
        hit.gameObject.SendMessage("OnTriggerEnter", Add<Collider>("Dog", "Player"));
        Assert.True(hit.needObject.GetComponent<SheepAInew>().enabled);
        hit.gameObject.SendMessage("OnTriggerEnter", Add<Collider>("Car", "Car Collider"));
        Assert.False(hit.needObject.GetComponent<SheepAInew>().enabled);
        Assert.True(hit.GetComponent<Animation>().IsPlaying("death"));
    }

    [Fact]
    public void TheHorseIsControlledAndStopsOnTerrain()
    {
        changePlayer change = Add<changePlayer>("Change");
        HorseController horse = Add<HorseController>("Horse");
        horse.enabled = false;
        horse.gameObject.AddComponent<CheckTrigger>();
        change.player = horse.gameObject;
        change.car = Add<RCCCarControllerV2>("Car").gameObject;
        // On the first frame the changer enables the horse and disables the car.
        Host.Frame();
        Assert.True(horse.enabled);
        Assert.False(change.car.GetComponent<RCCCarControllerV2>().enabled);
        // Forward input moves the horse past z 4 in 50 frames, and sideways input then turns it
        // past 10 degrees.
        Host.SetAxis("Vertical", 1);
        Host.Frames(50);
        Assert.True(horse.transform.position.z > 4);
        Host.SetAxis("Horizontal", 1);
        Host.Frames(10);
        Assert.True(horse.transform.eulerAngles.y > 10);
        // A Terrain-tagged collision keeps the horse in place for the next 10 frames.
        horse.gameObject.SendMessage("OnCollisionEnter", new Collision { collider = Add<Collider>("Ground", "Terrain") });
        Vector3 stopped = horse.transform.position;
        Host.Frames(10);
        Assert.Equal(stopped, horse.transform.position);
        // An untagged collision lets it move again.
        horse.gameObject.SendMessage("OnCollisionEnter", new Collision { collider = Add<Collider>("Fence") });
        Host.Frames(10);
        Assert.NotEqual(stopped, horse.transform.position);
    }
}
