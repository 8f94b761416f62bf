using StandIn;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class SmallBehaviourTests : SceneTest
{
    [Fact]
    public void ActiveDeactiveShowsTwoObjectsForThreeSeconds()
    {
        ActiveDeactiveScript show = Add<ActiveDeactiveScript>("Stars");
        show.expl = Make("Star1");
        show.expl2 = Make("Star2");
        // After deactive then activate, both stars are shown at frame 145 and hidden by frame 155,
        // bracketing the three seconds.
        show.deactive();
        show.activate();
        Host.Frames(145);
        Assert.True(show.expl.activeSelf && show.expl2.activeSelf);
        Host.Frames(10);
        Assert.False(show.expl.activeSelf || show.expl2.activeSelf);
    }

    [Fact]
    public void AddForcePushesAndTurnsItsRigidbodyWithinTheBounds()
    {
        AddForce push = Add<Rigidbody>("Crate").gameObject.AddComponent<AddForce>();
        push.Force = new Vector3(100, 0, 50);
        push.TurqueForce = new Vector3(10, 20, 30);
        push.RandomTurque = true;
        Add<AddForce>("Loose").RandomForce = true;
        Host.Frame();
        Rigidbody body = push.GetComponent<Rigidbody>();
        // The velocity is a fiftieth of Force, so (100, 0, 50) gives (2, 0, 1).
        Assert.Equal(new Vector3(2, 0, 1), body.velocity);
        Assert.NotEqual(Vector3.zero, body.angularVelocity);
        // The random spin stays within a fiftieth of TurqueForce on each axis, so 10 gives ±0.2
        // and 30 gives ±0.6.
        Assert.InRange(body.angularVelocity.x, -0.2f, 0.2f);
        Assert.InRange(body.angularVelocity.z, -0.6f, 0.6f);
    }

    [Fact]
    public void AnimationPlayingHoldsTymAtTwoThenZero()
    {
        AnimationPlaying playing = Add<Animator>("Intro").gameObject.AddComponent<AnimationPlaying>();
        playing.texttype = Add<Text>("Type").gameObject;
        // tym is 2 at frame 40 and 0 by frame 60.
        Host.Frames(40);
        Assert.Equal(2, playing.anime.GetFloat("tym"));
        Host.Frames(20);
        Assert.Equal(0, playing.anime.GetFloat("tym"));
    }

    [Fact]
    public void BlendIdlePicksAnIdleBetweenZeroAndFour()
    {
        Animator animator = Add<Animator>("Dog");
        new BlendIdle().OnStateEnter(animator, new AnimatorStateInfo(), 0);
        float first = animator.GetFloat("Idle");
        Assert.InRange(first, 0, 4);
        // A second pick must differ from the first.
        new BlendIdle().OnStateEnter(animator, new AnimatorStateInfo(), 0);
        Assert.NotEqual(first, animator.GetFloat("Idle"));
    }

    [Fact]
    public void LookRotateAndScrollBehavioursMoveAsSet()
    {
        LookAtBehaviour look = Add<LookAtBehaviour>("Look");
        LookAtBehaviour idle = Add<LookAtBehaviour>("Idle");
        idle.transform.rotation = Quaternion.Euler(0, 30, 0);
        look.Target = Point(5, 5);
        LookAtCameraBehaviour face = Add<LookAtCameraBehaviour>("Face");
        Host.Frame();
        // With no camera yet, the facing object keeps a yaw of 0.
        Assert.Equal(0, face.transform.eulerAngles.y);
        Add<Camera>("Camera").transform.position = new Vector3(10, 10, 0);
        RotateBehaviour spin = Add<RotateBehaviour>("Spin");
        spin.RotationAmount = new Vector3(0, 90, 0);
        ScrollBehaviour scroll = Add<MeshRenderer>("Water").gameObject.AddComponent<ScrollBehaviour>();
        scroll.GetComponent<Renderer>().materials = new[] { new Material() };
        Host.Frames(50);
        // From the origin the target (5, 0, 5) lies at a yaw of 45, while the untargeted object
        // keeps its 30.
        Assert.Equal(45, look.transform.eulerAngles.y, 2);
        Assert.Equal(30, idle.transform.eulerAngles.y, 2);
        // The camera at (10, 10, 0) lies along +x, so the face turns to a yaw of 90 with no pitch.
        Assert.Equal(90, face.transform.eulerAngles.y, 2);
        Assert.Equal(0, face.transform.eulerAngles.x, 2);
        Assert.Equal(90, spin.transform.eulerAngles.y, 1);
        // The texture offset reaches 1 by frame 50 and stays there while the renderer is disabled.
        Assert.Equal(1, scroll.GetComponent<Renderer>().materials[0].GetTextureOffset("_MainTex").x, 3);
        scroll.GetComponent<Renderer>().enabled = false;
        Host.Frames(50);
        Assert.Equal(1, scroll.GetComponent<Renderer>().materials[0].GetTextureOffset("_MainTex").x, 3);
    }

    [Fact]
    public void Audio5PlaysItsSoundEverySixToElevenSeconds()
    {
        AudioSource sound = Add<AudioSource>("Birds");
        sound.gameObject.AddComponent<audio5>();
        // The sound is silent at frame 290, playing by frame 600, and playing again within 600
        // frames of being stopped.
        Host.Frames(290);
        Assert.False(sound.isPlaying);
        Host.Frames(310);
        Assert.True(sound.isPlaying);
        sound.Stop();
        Host.Frames(600);
        Assert.True(sound.isPlaying);
    }
}
