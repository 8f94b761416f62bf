/*
 * Exercises the helicopter controller, its jet sounds and the flight effects inside a scripted
 * scene. The HeliTests constructor assembles one helicopter body with a rigidbody, sounds, damage
 * and a rotor animation. It links the particles, halos, rotor audio, throttle slider and two GUI
 * textures, sets the ceiling to 120, and runs one frame so the controller has started before any
 * test acts. HeliController.currentSpeed and angle are statics shared by every test, so tests set
 * them explicitly where they matter. FlightEffectsTests checks the chase camera, tilt calibration,
 * splash and fire light separately, each on its own object.
 */
using System.Linq;
using StandIn;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class HeliTests : SceneTest
{
    readonly HeliController heli;
    readonly Slider slider;
    readonly JetSounds jet;

    public HeliTests()
    {
        // JetSounds sits on "Main Camera" with its AudioSource, which is where the take-off test
        // expects the "jet" one-shot.
        jet = Add<AudioSource>("Main Camera").gameObject.AddComponent<JetSounds>();
        jet.jetSounds = new[] { new AudioClip { name = "jet" } };
        Add<Slider>("Slider2D");
        GameObject body = Make("Heli");
        body.AddComponent<Rigidbody>();
        body.AddComponent<AudioSource>();
        body.AddComponent<FlightOnHit>();
        body.AddComponent<DamageManager>();
        body.AddComponent<Animation>().clip = new AnimationClip { name = "rotor" };
        heli = body.AddComponent<HeliController>();
        heli.particleEffect = Make("Particles");
        heli.halos = Make("Halos");
        heli.myBody = Make("Body").transform;
        heli.heliAudio = Add<AudioSource>("Rotor");
        heli.sliderValues = slider = Add<Slider>("Throttle");
        heli.Forward = new Texture { name = "forward" };
        heli.Back = new Texture { name = "back" };
        heli.UpperY = 120;
        Host.Frame();
    }

    /// <summary>A touch on the GUI point (x, y), which counts y from the top.</summary>
    static void Touch(float x, float y, TouchPhase phase)
    {
        // Flips y into screen space and pins fingerId 1, so consecutive calls read as one
        // continuing finger; the touch is still set while the frame runs.
        Host.SetTouches(new Touch { position = new Vector2(x, Screen.height - y), phase = phase, fingerId = 1 });
        Host.Frame();
    }

    void Fly()
    {
        // The take-off test shows that 200 frames after the throttle passes two, the helicopter is
        // in flight at speed 12.
        heli.StartEngine();
        Host.Frame();
        slider.value = 3;
        Host.Frames(200);
    }

    [Fact]
    public void ATapOnTheStartButtonStartsTheEngineAndTheHalosBlink()
    {
        // The point (720, 430) in GUI coordinates hits the start button. The touches are cleared
        // after one frame so the tap is not held.
        Touch(720, 430, TouchPhase.Began);
        Host.SetTouches();
        Assert.True(heli.start);
        Assert.True(heli.GetComponent<Animation>().IsPlaying("rotor"));
        // Cumulative checks at frames 148, 153, 166 and 179 trace the blink cycle: off, on, off,
        // on.
        Host.Frames(148);
        Assert.False(heli.halos.activeSelf);
        Host.Frames(5);
        Assert.True(heli.halos.activeSelf);
        Host.Frames(13);
        Assert.False(heli.halos.activeSelf);
        Host.Frames(13);
        Assert.True(heli.halos.activeSelf);
    }

    [Fact]
    public void TheSliderPastTwoStartsTheTakeOffRunWhichEndsInFlight()
    {
        heli.StartEngine();
        Host.Frame();
        slider.value = 3;
        // Within 20 frames the slider jumps to 12 and is capped there, the particles and one "jet"
        // one-shot start, and the body moves forward in z. After 180 more frames the cap rises to
        // 18, LowerY is 2 and the static speed is 12.
        Host.Frames(20);
        Assert.Equal(12, slider.value);
        Assert.True(heli.particleEffect.activeSelf);
        Assert.Equal("jet", jet.GetComponent<AudioSource>().playedOneShots.Single().name);
        Assert.True(heli.transform.position.z > 0);
        Assert.Equal(12, slider.maxValue);
        Host.Frames(180);
        Assert.Equal(18, slider.maxValue);
        Assert.Equal(2, heli.LowerY);
        Assert.Equal(12, HeliController.currentSpeed);
    }

    [Fact]
    public void InFlightTheSliderSetsTheSpeedAndTheKeysOrTheTiltSteer()
    {
        Fly();
        slider.value = 18;
        Vector3 from = heli.transform.position;
        Host.Frames(50);
        Assert.Equal(18, HeliController.currentSpeed);
        // At speed 18, 50 frames must advance z by 36, compared to zero decimal places.
        Assert.Equal(36, heli.transform.position.z - from.z, 0);
        Host.SetAxis("Horizontal", 1);
        Host.Frames(50);
        float keyed = heli.transform.eulerAngles.y;
        Assert.True(keyed > 10);
        Host.SetAxis("Horizontal", 0);
        // Setting the platform to Android and adding the calibrator switches steering to tilt. An
        // x acceleration of -1 must turn the yaw more than 10 degrees back below the keyed
        // heading, and tiltInfo must read -1.
        Application.platform = RuntimePlatform.Android;
        Add<AccelerometerCalibrator>("Tilt");
        Host.SetAcceleration(new Vector3(-1, 0, 0));
        Host.Frames(50);
        Assert.True(heli.transform.eulerAngles.y < keyed - 10);
        Assert.Equal(-1, HeliController.tiltInfo);
    }

    [Fact]
    public void TheClimbAndDescendButtonsMoveWithinTheBounds()
    {
        Fly();
        slider.value = 18;
        heli.UpperY = 80;
        // (700, 240) is the climb button and (700, 330) is descend. Holding climb for 300 frames
        // with the ceiling lowered to 80 must stop the heli within about 0.2 of 80. Fifty frames
        // of descend must then bring it below 75.
        Touch(700, 240, TouchPhase.Began);
        for (int i = 0; i < 300; i++) Touch(700, 240, TouchPhase.Stationary);
        Assert.InRange(heli.transform.position.y, 79.8f, 80.3f);
        Touch(700, 330, TouchPhase.Began);
        for (int i = 0; i < 50; i++) Touch(700, 330, TouchPhase.Stationary);
        Assert.True(heli.transform.position.y < 75);
    }

    [Fact]
    public void ThrottleUnderOneAboveNinetyTwoStartsTheAutoDescent()
    {
        Fly();
        slider.value = 18;
        Host.Frames(5);
        // At y = 100 with the throttle at 0, 20 frames must bring it down by more than 3 units
        // with no other input.
        heli.transform.position = new Vector3(0, 100, 0);
        slider.value = 0;
        Host.Frames(20);
        Assert.True(heli.transform.position.y < 97);
    }

    [Fact]
    public void WithTheEngineOffTheRotorSpinsDownAndItsSoundStops()
    {
        // Without StartEngine, the rotor audio still plays, at a pitch between 0.2 and 0.9, and
        // the body is frozen in place. After 250 frames in all, the rotor animation speed must be
        // 0 and the sound stopped.
        Host.Frames(50);
        Assert.True(heli.heliAudio.isPlaying);
        Assert.True(heli.heliAudio.pitch < 0.9f && heli.heliAudio.pitch > 0.2f);
        Assert.Equal(RigidbodyConstraints.FreezePosition, heli.GetComponent<Rigidbody>().constraints);
        Host.Frames(200);
        Assert.Equal(0, heli.GetComponent<Animation>()["rotor"].speed);
        Assert.False(heli.heliAudio.isPlaying);
    }

    [Fact]
    public void ACrashAppliesDamageThatEndsTheGame()
    {
        // A "Landing" collider leaves HP at 1000 and plays nothing. A "Barrier" collider zeroes HP
        // and sets the static GameOver. An untagged rock hit at currentSpeed 9 plays exactly one
        // one-shot.
        heli.gameObject.SendMessage("OnCollisionEnter", new Collision { collider = Add<Collider>("Pad", "Landing") });
        Assert.Equal(1000, heli.GetComponent<DamageManager>().HP);
        Assert.Empty(heli.GetComponent<AudioSource>().playedOneShots);
        heli.gameObject.SendMessage("OnCollisionEnter", new Collision { collider = Add<Collider>("Wall", "Barrier") });
        Assert.Equal(0, heli.GetComponent<DamageManager>().HP);
        Assert.True(GameManager.GameOver);
        HeliController.currentSpeed = 9;
        heli.gameObject.SendMessage("OnCollisionEnter", new Collision { collider = Add<Collider>("Rock") });
        Assert.Single(heli.GetComponent<AudioSource>().playedOneShots);
    }

    [Fact]
    public void TheButtonsAreDrawnOnlyWhileTheGameRuns()
    {
        // The constructor's frame drew the forward and back textures in that order; with
        // GamePaused set, the next frame draws nothing.
        Assert.Equal(new[] { "forward", "back" }, Host.Drawn.Select(d => d.Value.name));
        GameManager.GamePaused = true;
        Host.Frame();
        Assert.Empty(Host.Drawn);
    }

    [Fact]
    public void JetSoundsRepeatsTheTakeOffSoundAndEasesThePitchUp()
    {
        AudioSource audio = jet.GetComponent<AudioSource>();
        jet.clearedSound = new AudioClip { name = "cleared" };
        // Two BeforeTakeOff calls still give one one-shot in the first 100 frames. The sound then
        // repeats, 2 by 200 frames and 3 by 400, while the pitch eases from between 0.3 and 0.7 up
        // to at least 0.7.
        jet.BeforeTakeOff();
        jet.BeforeTakeOff();
        Host.Frames(100);
        Assert.Single(audio.playedOneShots);
        Assert.True(audio.pitch > 0.3f && audio.pitch < 0.7f);
        Host.Frames(100);
        Assert.Equal(2, audio.playedOneShots.Count);
        Host.Frames(200);
        Assert.Equal(3, audio.playedOneShots.Count);
        Assert.True(audio.pitch >= 0.7f);
        jet.CheckPoints();
        Assert.Equal("cleared", audio.playedOneShots.Last().name);
    }
}

public class FlightEffectsTests : SceneTest
{
    [Fact]
    public void TheChaseCameraCyclesItsThreeViews()
    {
        // Both are statics shared with the helicopter tests, so they are zeroed before the camera
        // follows.
        HeliController.currentSpeed = HeliController.angle = 0;
        Transform target = Make("Heli").transform;
        SmoothFollowBB chase = Add<Camera>("Chase").gameObject.AddComponent<SmoothFollowBB>();
        chase.target = target;
        Host.Frames(300);
        // Each view is checked after 300 frames of settling. The cycle runs (0, 1, -7); C gives
        // (0, 0, 5); a touch ending at GUI point (70, 20) gives (0, 10, -10); C returns to (0, 1,
        // -7).
        Near(new Vector3(0, 1, -7), chase.transform.position);
        Host.Press(KeyCode.C);
        Host.Frames(300);
        Near(new Vector3(0, 0, 5), chase.transform.position);
        Host.SetTouches(new Touch { position = new Vector2(70, Screen.height - 20), phase = TouchPhase.Ended });
        Host.Frame();
        Host.SetTouches();
        Host.Frames(300);
        Near(new Vector3(0, 10, -10), chase.transform.position);
        Host.Press(KeyCode.C);
        Host.Frames(300);
        Near(new Vector3(0, 1, -7), chase.transform.position);
        // Destroying the target must also remove the camera component within two frames.
        Object.Destroy(target.gameObject);
        Host.Frames(2);
        Assert.True(chase == null);
    }

    [Fact]
    public void TheTiltIsReadRelativeToTheCalibration()
    {
        Add<AccelerometerCalibrator>("Tilt");
        Host.SetAcceleration(new Vector3(0.2f, -0.1f, -1));
        Host.Frame();
        // Before Calliberate, the reading equals the raw acceleration. Afterwards it is the
        // difference from the captured value: (0.5, -0.1, -1) - (0.2, -0.1, -1) = (0.3, 0, 0).
        Assert.Equal(new Vector3(0.2f, -0.1f, -1), AccelerometerCalibrator.CalliberatedInput);
        AccelerometerCalibrator.Calliberate();
        Host.SetAcceleration(new Vector3(0.5f, -0.1f, -1));
        Host.Frame();
        Assert.Equal(new Vector3(0.3f, 0, 0), AccelerometerCalibrator.CalliberatedInput);
    }

    [Fact]
    public void ASplashStopsTheTrailPlaysAndGoesAfterTwoSeconds()
    {
        FxSplash fx = Add<MeshRenderer>("Drop").gameObject.AddComponent<FxSplash>();
        fx.Ps_Splash = Add<ParticleSystem>("Splash");
        fx.Ps_Trail = Add<ParticleSystem>("Trail");
        fx.Ps_Trail.Play();
        Host.Frame();
        // The hit hides the drop's renderer, stops the trail and plays the splash. The object
        // survives 95 more frames and is gone by 105, which brackets its two-second life.
        fx.gameObject.SendMessage("OnCollisionEnter", new Collision { collider = Add<Collider>("Water") });
        Assert.False(fx.GetComponent<MeshRenderer>().enabled || fx.Ps_Trail.isPlaying);
        Assert.True(fx.Ps_Splash.isPlaying);
        Host.Frames(95);
        Assert.True(fx.gameObject != null);
        Host.Frames(10);
        Assert.True(fx.gameObject == null);
    }

    [Fact]
    public void TheFireLightFlickersWithinItsBounds()
    {
        FireLightScript fire = Add<Light>("Fire").gameObject.AddComponent<FireLightScript>();
        fire.fireLight = fire.GetComponent<Light>();
        // Samples the intensity once per frame for 50 frames. Every sample must lie in [0.25,
        // 0.5], and more than 10 distinct values show that it flickers.
        float[] seen = Enumerable.Range(0, 50).Select(i => { Host.Frame(); return fire.fireLight.intensity; }).ToArray();
        Assert.All(seen, intensity => Assert.InRange(intensity, 0.25f, 0.5f));
        Assert.True(seen.Distinct().Count() > 10);
    }
}
