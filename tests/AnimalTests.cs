/*
 * Drives the animal AIs, their spawners, the counters, the catch icon and the car reset inside a
 * scripted scene, and checks the results frame by frame through Host. The constructor builds the
 * HUD and car that every test shares: two counters, the catch icon, a catch button registered on
 * the mobile buttons, and a car tagged "Car Collider". Animal then builds one animal around those
 * pieces. It writes the AI's fields by reflection, so one helper serves six AI types whose fields
 * differ. Tests advance the scene with Host.Frame or Host.Frames and read results from AI fields,
 * counters and scene lookups.
 */
using System;
using System.Linq;
using StandIn;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class AnimalTests : SceneTest
{
    /// <summary>
    /// Order matters: tests index this array alongside the per-animal expectation arrays and the
    /// spawner list, and Take(4) picks the sheep, zebra, lion and stag.
    /// </summary>
    static readonly Type[] Animals = { typeof(sheepAi), typeof(zebraAi), typeof(lionAi), typeof(StagAi), typeof(ElephantAi), typeof(BearAi) };
    readonly counter count;
    readonly counter2 count2;
    readonly Image catchIcon;
    readonly RCCUIController button;
    readonly GameObject car;

    public AnimalTests()
    {
        count = Add<Text>("Count").gameObject.AddComponent<counter>();
        // A maximum of 10 is above the six catches any test here makes, so the count never reaches
        // it during these tests.
        count.maxnum = 10;
        count.destination = Add<bl_MiniMapItem>("Destination").gameObject;
        count2 = Add<Text>("Count2").gameObject.AddComponent<counter2>();
        catchIcon = Add<Image>("catch");
        RCCCarControllerV2 controller = Add<RCCCarControllerV2>("Car", "Car Collider");
        controller.mobileController = true;
        car = controller.gameObject;
        button = Add<RCCUIController>("CatchButton");
        Add<RCCMobileButtons>("Buttons").catchButton = button.gameObject;
    }

    /// <summary>
    /// Writes a public instance field by name and skips any type that lacks it. This lets Animal
    /// push one fixed set of fields into every AI type, but a misspelt name is not reported.
    /// </summary>
    static void Set(object target, string field, object value)
    {
        System.Reflection.FieldInfo f = target.GetType().GetField(field);
        if (f != null) f.SetValue(target, value);
    }

    /// <summary>
    /// Unlike Set, this fails when the field is missing, because GetValue is called on the null
    /// FieldInfo; the cast also throws if the value is not a T.
    /// </summary>
    static T Get<T>(object target, string field) { return (T)target.GetType().GetField(field).GetValue(target); }

    /// <summary>An animal at x on the road, patrolling where it stands, with one flee dot at x = 5.</summary>
    Component Animal(Type type, float x, string name = null)
    {
        // The name defaults to the AI type's name; the elephant spawner test overrides it so the
        // animal matches a clone name.
        GameObject animal = Make(name ?? type.Name, "Animal");
        animal.transform.position = new Vector3(x, 0, 0);
        animal.AddComponent<NavMeshAgent>();
        animal.AddComponent<Animation>();
        animal.AddComponent<AudioSource>();
        animal.AddComponent<bl_MiniMapItem>();
        Component ai = animal.AddComponent(type);
        ActiveDeactiveScript stars = Add<ActiveDeactiveScript>("Stars");
        stars.expl = Make("Star1");
        stars.expl2 = Make("Star2");
        // The stars are deactivated before the AI receives them. Unity's GameObject.Find only
        // returns active objects, so the flee test's lookup of "Star1" shows whether that animal's
        // catch switched them on.
        stars.deactive();
        Set(ai, "car", car.GetComponent<RCCCarControllerV2>());
        Set(ai, "player", car);
        Set(ai, "lionref", animal);
        Set(ai, "points", new[] { Point(x, 0) });
        Set(ai, "dot", new[] { Point(5, 0) });
        Set(ai, "stars", stars.gameObject);
        return ai;
    }

    static string[] Children(Component parent)
    {
        // FindGameObjectsWithTag returns only active objects, so only active "Untagged" children
        // are listed; the spawner tests use this to find clones.
        return GameObject.FindGameObjectsWithTag("Untagged").Where(g => g.transform.parent == parent.transform).Select(g => g.name).ToArray();
    }

    /// <summary>
    /// Holds the button down for exactly one frame and then releases it, so each call makes a
    /// single catch attempt.
    /// </summary>
    void Catch()
    {
        button.pressing = true;
        Host.Frame();
        button.pressing = false;
    }

    [Fact]
    public void EveryAnimalFleesToItsDotAndIsCaughtWithTheCatchButton()
    {
        // Expectations follow Animals order: the sheep and the stag light no stars, and only the
        // stag stays visible on the minimap after it is caught.
        bool[] stars = { false, true, true, false, true, true };
        bool[] leavesTheMinimap = { true, true, true, false, true, true };
        for (int i = 0; i < Animals.Length; i++)
        {
            // Starting at x = 20, the animal is 15 units from its dot; the test expects that
            // within 100 frames it is within 2 units of the dot and catchable.
            Component ai = Animal(Animals[i], 20);
            Host.Frames(100);
            Assert.True(Get<bool>(ai, "canCatch"));
            Assert.True(Vector3.Distance(ai.transform.position, new Vector3(5, 0, 0)) < 2);
            Assert.True(catchIcon.enabled);
            Catch();
            Assert.True(Get<bool>(ai, "isDestroyed"));
            Assert.True(ai.gameObject == null);
            // The counters are not reset between iterations, so after catching animal i both
            // counters read i + 1.
            Assert.Equal(i + 1, count.animalCount);
            Assert.Equal(i + 1, count2.animalCount2);
            Assert.False(catchIcon.enabled);
            Assert.Equal(stars[i], GameObject.Find("Star1") != null);
            Assert.Equal(leavesTheMinimap[i], !ai.GetComponent<bl_MiniMapItem>().visible);
            Host.Frames(160);
        }
    }

    [Fact]
    public void NoAnimalIsCaughtBeforeItRestsAtItsDot()
    {
        // Three frames after spawning, none of the four animals rests at x = 5, so the press must
        // leave the count at zero.
        foreach (Type type in Animals.Take(4)) Animal(type, 20);
        Host.Frames(3);
        Catch();
        Assert.Equal(0, count.animalCount);
    }

    [Fact]
    public void AnAnimalRestingAtItsDotCountsItsRestOnce()
    {
        Component[] animals = Animals.Take(4).Select(type => Animal(type, 5.5f)).ToArray();
        Host.Frame();
        // At x = 5.5 each animal starts half a unit from its dot. Once timeLeft is primed to 1, 40
        // frames must leave it in [0, 0.5]: it has run down, and the continued rest has not reset
        // it to a fresh value.
        foreach (Component ai in animals) Set(ai, "timeLeft", 1f);
        Host.Frames(40);
        Assert.All(animals, ai => Assert.InRange(Get<float>(ai, "timeLeft"), 0, 0.5f));
    }

    [Fact]
    public void TheSheepAndTheZebraCanAlsoBeCaughtWithH()
    {
        // Only the sheep and the zebra are built, and a single H press followed by one frame must
        // catch both, bringing the count to 2.
        Animal(typeof(sheepAi), 20);
        Animal(typeof(zebraAi), 20);
        Host.Frames(100);
        Host.Press(KeyCode.H);
        Host.Frame();
        Assert.Equal(2, count.animalCount);
    }

    [Fact]
    public void TheZebraAndTheLionFleeFromFartherThanTheSheepAndTheStag()
    {
        // All four animals start 45 units from the dot. After 20 frames the zebra and the lion
        // have moved toward it, while the sheep and the stag are still exactly at x = 50.
        Component[] animals = Animals.Take(4).Select(type => Animal(type, 50)).ToArray();
        Host.Frames(20);
        Assert.Equal(50, animals[0].transform.position.x);
        Assert.True(animals[1].transform.position.x < 50);
        Assert.True(animals[2].transform.position.x < 50);
        Assert.Equal(50, animals[3].transform.position.x);
    }

    [Fact]
    public void TheCatchButtonCatchesTheLionInRange()
    {
        lionAi lion = (lionAi)Animal(typeof(lionAi), 20);
        // catchbtn is bound to the lion directly through L. A butn call after 3 frames fails, and
        // the same call succeeds after the lion has had 100 more frames to flee.
        catchbtn catcher = Add<AudioSource>("CatchBtn").gameObject.AddComponent<catchbtn>();
        catcher.L = lion;
        Host.Frames(3);
        catcher.butn();
        Assert.False(catcher.caught);
        Host.Frames(100);
        catcher.butn();
        Assert.True(catcher.caught && lion.isDestroyed);
        Assert.Equal(1, count.animalCount);
        Assert.Equal(1, count2.animalCount2);
        // The star explosion is active right after the catch, but the lion's GameObject only
        // disappears one frame later.
        Assert.True(lion.stars.GetComponent<ActiveDeactiveScript>().expl.activeSelf);
        Host.Frame();
        Assert.True(lion.gameObject == null);
    }

    [Fact]
    public void EachSpawnerReplacesItsCaughtAnimal()
    {
        // Same order as Animals, so spawners[i] replaces Animals[i].
        Type[] spawners = { typeof(instantiateSheep), typeof(instantiateZebra), typeof(instantiate), typeof(instantiateStag), typeof(instantiateElephant), typeof(instantiateBear) };
        for (int i = 0; i < spawners.Length; i++)
        {
            Component ai = Animal(Animals[i], 500);
            Component spawner = Make("Spawner").AddComponent(spawners[i]);
            // Every spawner type uses the same field names, sheep and SheepPrefab, which Set
            // writes by name.
            Set(spawner, "sheep", ai);
            Set(spawner, "SheepPrefab", Make(Animals[i].Name + " prefab"));
            Host.Frame();
            // The animal is marked caught directly. Two frames later the spawner must have cloned
            // the prefab as its only listed child and cleared isDestroyed on the same AI
            // component.
            Set(ai, "isDestroyed", true);
            Host.Frames(2);
            Assert.Equal(new[] { Animals[i].Name + " prefab(Clone)" }, Children(spawner));
            Assert.False(Get<bool>(ai, "isDestroyed"));
        }
    }

    [Fact]
    public void TheNewElephantSpawnerBindsToTheCloneAndOpensTheDoor()
    {
        // The name is the prefab's name plus Unity's "(Clone)" suffix. Within two frames the
        // spawner finds and binds this animal by itself, and both counters then read -1.
        ElephantAi elephant = (ElephantAi)Animal(typeof(ElephantAi), 500, "ELEPHANT (2)(Clone)");
        instantiatenewElephant spawner = Add<instantiatenewElephant>("Spawner");
        spawner.door = Add<Animation>("Door").gameObject;
        spawner.SheepPrefab = Make("ELEPHANT (2)");
        Host.Frames(2);
        Assert.Same(elephant, spawner.sheep);
        Assert.Equal(-1, count.animalCount);
        Assert.Equal(-1, count2.animalCount2);
        // Catching the bound elephant plays the door's "door2" animation and leaves one clone
        // under the spawner.
        elephant.isDestroyed = true;
        Host.Frame();
        Assert.True(spawner.door.GetComponent<Animation>().IsPlaying("door2"));
        Assert.Equal(new[] { "ELEPHANT (2)(Clone)" }, Children(spawner));
        Assert.False(elephant.isDestroyed);
    }

    [Fact]
    public void TheCountersShowTheCountsAndTheDestinationAppearsAtTheMaximum()
    {
        // With a maximum of 2, a count of 1 keeps the destination hidden. Once the count reaches
        // 2, the destination is still hidden after 45 frames and appears, visible on the minimap,
        // by 55 frames.
        count.maxnum = 2;
        count.tt = 1;
        count.animalCount = 1;
        count2.animalCount2 = 7;
        Host.Frame();
        Assert.Equal("1", count.GetComponent<Text>().text);
        Assert.Equal("7", count2.GetComponent<Text>().text);
        Assert.False(count.destination.activeSelf || count.destination.GetComponent<bl_MiniMapItem>().visible);
        count.animalCount = 2;
        Host.Frames(45);
        Assert.False(count.destination.activeSelf);
        Host.Frames(10);
        Assert.True(count.destination.activeSelf && count.destination.GetComponent<bl_MiniMapItem>().visible);
    }

    [Fact]
    public void TheCatchIconHidesWhenTheCarLeavesTheZebra()
    {
        zebraexclusive zone = Add<zebraexclusive>("ZebraZone");
        // A Player-tagged collider leaving the zone keeps the icon on; only the car's collider
        // leaving turns it off.
        zone.gameObject.SendMessage("OnTriggerExit", Add<Collider>("Dog", "Player"));
        Assert.True(catchIcon.enabled);
        zone.gameObject.SendMessage("OnTriggerExit", car.AddComponent<Collider>());
        Assert.False(catchIcon.enabled);
    }

    [Fact]
    public void OPutsTheCarAtTheNearestSafePoint()
    {
        carReset reset = car.AddComponent<carReset>();
        // The car at (1, 0, 1) is about 4.1 units from (-3, 0) and about 9.1 units from (10, 0).
        // Pressing O therefore moves it to (-3, 0, 0) and gives it that point's 90° yaw.
        reset.safePoints = new[] { Point(10, 0), Point(-3, 0) };
        reset.safePoints[1].rotation = Quaternion.Euler(0, 90, 0);
        car.transform.position = new Vector3(1, 0, 1);
        Host.Press(KeyCode.O);
        Host.Frame();
        Assert.Equal(new Vector3(-3, 0, 0), car.transform.position);
        Assert.Equal(90, car.transform.eulerAngles.y, 2);
    }
}
