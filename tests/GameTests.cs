/*
 * xUnit tests run the game's components on the stub engine. Each test class derives from
 * SceneTest, whose constructor destroys what the previous test left in Host.objects and builds a
 * fresh GameManager and fire position. Tests build objects, set their fields and activate them.
 * They then advance time with Host.Frame and give input by calling LeanTouch.FingerUp, SetDamage,
 * OnMouseDown or the pointer handlers directly. Results are read from the GameManager's fields,
 * from Animator parameters and from the arrows found in the scene.
 */
using System.Linq;
using Lean;
using ObriRo;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;
using static GameManager;

// The scene and GameManager.instance are shared, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test builds what a scene would hold, after clearing the last test's scene.
public abstract class SceneTest
{
    protected readonly GameManager game;
    protected readonly Transform firePosition;

    protected SceneTest()
    {
        // Destroy deactivates each object, so its components get OnDisable and no more frames. The
        // new GameManager's Awake then reassigns GameManager.instance, running at once because the
        // object is active when the component is added.
        foreach (var o in Host.objects.ToArray()) Object.Destroy(o);
        game = new GameObject("game").AddComponent<GameManager>();
        firePosition = new GameObject("fire").transform;
        firePosition.position = new Vector3(1, 2, 0);
        // A rotation other than identity lets the tests tell the two shooters apart:
        // PlayerAttack's arrows are expected to carry this rotation, and Player's swipe arrows
        // identity.
        firePosition.rotation = new Quaternion { z = 0.6f, w = 0.8f };
    }

    protected static Arrow[] Arrows() =>
        Host.objects.Select(o => o.GetComponent<Arrow>()).Where(a => a != null).ToArray();

    /// <summary>
    /// Instantiate copies the prefab's components into a new scene object, so Arrows() counts only
    /// the shots fired.
    /// </summary>
    protected static Arrow Prefab()
    {
        var arrow = new GameObject("arrow").AddComponent<Arrow>();
        Host.objects.Remove(arrow.gameObject); // a prefab is an asset, not in the scene
        return arrow;
    }

    // The player, inactive so that its fields are set before Awake; the test activates it.
    protected GameObject PlayerObject()
    {
        var go = new GameObject("player");
        go.SetActive(false);
        go.AddComponent<SpriteRenderer>();
        go.AddComponent<Animator>().SetBool("Ground", true);
        go.AddComponent<AudioSource>();
        go.AddComponent<PlayerHealth>();
        var player = go.AddComponent<Player>();
        // Two distinct sprites give meaning to the check that the renderer shows playerSprites[0].
        player.playerSprites = new[] { new Sprite(), new Sprite() };
        player.arrow = Prefab();
        player.fireRate = 0.5f;
        player.firePosition = firePosition;
        return go;
    }
}

public class SwipeAttack : SceneTest
{
    /// <summary>
    /// StartScreenPosition stays at zero, so the lift position is the swipe delta itself:
    /// Swipe(-50, 10) is mostly leftward.
    /// </summary>
    static void Swipe(float dx, float dy) =>
        LeanTouch.FingerUp(new LeanFinger { ScreenPosition = new Vector2(dx, dy) });

    [Fact]
    public void EachSwipeFacesTriggersAndFiresOncePerCooldown()
    {
        var go = PlayerObject();
        go.SetActive(true);
        game.gameState = GameState.play;
        void Check(float dx, float dy, FaceState face, string trigger, int arrows)
        {
            Swipe(dx, dy);
            Assert.Equal(face, game.faceState);
            Assert.True(go.GetComponent<Animator>().GetBool(trigger));
            Assert.Equal(arrows, Arrows().Length);
        }

        // Each 0.6 frame is longer than the 0.5 fireRate, and this first frame runs Start. Facing
        // and the animator trigger are expected to change on every swipe, but a new arrow only
        // when a frame has passed since the last shot.
        Host.Frame(0.6f);
        Check(-50, 10, FaceState.left, "attack", 1);
        Check(50, 10, FaceState.right, "attack_right", 1); // inside the cooldown
        Host.Frame(0.6f);
        Check(10, -50, FaceState.down, "attack_down", 2);
        Host.Frame(0.6f);
        Check(10, 50, FaceState.up, "attack_up", 3);
        // Swipe arrows sit at the fire position but keep identity rotation, although the fire
        // position is rotated.
        Assert.Equal(firePosition.position, Arrows()[0].transform.position);
        Assert.Equal(Quaternion.identity, Arrows()[0].transform.rotation);
    }

    [Fact]
    public void SwipesBeforePlayAndAfterGameOverChangeNothing()
    {
        var go = PlayerObject();
        go.SetActive(true);
        Host.Frame(0.6f);
        // The game is still idle here, and after the hit of 100 it is over, so neither swipe may
        // act; facing stays at left, the enum's first value.
        Swipe(50, 0);

        game.gameState = GameState.play;
        go.GetComponent<PlayerHealth>().SetDamage(100);
        Swipe(0, 50);

        Assert.Equal(FaceState.left, game.faceState);
        Assert.False(go.GetComponent<Animator>().GetBool("attack_right"));
        Assert.False(go.GetComponent<Animator>().GetBool("attack_up"));
        Assert.Empty(Arrows());
    }
}

public class AutoAttack : SceneTest
{
    [Fact]
    public void FiresEveryFireRateAndTriggersOnlyOnGround()
    {
        var go = PlayerObject();
        // Added while the object is inactive, so its fields are set before Awake runs on
        // SetActive(true).
        var attack = go.AddComponent<PlayerAttack>();
        attack.arrow = Prefab();
        attack.fireRate = 1f;
        attack.firePosition = firePosition;
        var animator = go.GetComponent<Animator>();
        animator.SetBool("Ground", false);
        go.SetActive(true);

        // With fireRate 1 and 0.6 frames, time reaches 0.6 (no arrow), 1.2 (one), 1.8 (still one)
        // and 2.4 (two). The Attack trigger is expected only for the shot fired while Ground is
        // true.
        Host.Frame(0.6f);
        Assert.Empty(Arrows());
        Host.Frame(0.6f);
        var arrow = Assert.Single(Arrows());
        Assert.Equal(firePosition.position, arrow.transform.position);
        Assert.Equal(firePosition.rotation, arrow.transform.rotation);
        Assert.False(animator.GetBool("Attack"));

        animator.SetBool("Ground", true);
        Host.Frame(0.6f);
        Assert.Single(Arrows());
        Host.Frame(0.6f);
        Assert.Equal(2, Arrows().Length);
        Assert.True(animator.GetBool("Attack"));
    }
}

public class Damage : SceneTest
{
    [Fact]
    public void HitsLowerHealthUntilGameOverThenChangeNothing()
    {
        var go = PlayerObject();
        go.SetActive(true);
        var health = go.GetComponent<PlayerHealth>();

        // Health starts at 100: 100 - 30 = 70 leaves the player live, 70 - 70 = 0 ends the game,
        // and a further hit of 10 must leave health at 0.
        health.SetDamage(30);
        Assert.Equal(70f, game.playerHealth);
        Assert.True(go.GetComponent<AudioSource>().isPlaying);
        Assert.True(game.isLive);

        health.SetDamage(70);
        Assert.Equal(0f, game.playerHealth);
        Assert.False(game.isLive);

        health.SetDamage(10);
        Assert.Equal(0f, game.playerHealth);
    }
}

public class Screens : SceneTest
{
    [Fact]
    public void TapGetsReadyThenPlayOnTheNextFrame()
    {
        var ready = new GameObject("ready").AddComponent<Ready>();
        // With no tap, the frame leaves the game idle; the tap sets ready, and GameManager's next
        // Update turns it into play.
        Host.Frame(0.1f);
        Assert.Equal(GameState.idle, game.gameState);

        ready.OnMouseDown();
        Assert.Equal(GameState.ready, game.gameState);
        Host.Frame(0.1f);
        Assert.Equal(GameState.play, game.gameState);
    }

    [Fact]
    public void ResumeScreenIsKeptUntilViewed()
    {
        var kept = new GameObject("resume");
        kept.AddComponent<Resume>();
        Assert.Contains(kept, Host.objects);

        // PlayerPrefs is a static dictionary that SceneTest does not reset, so this key stays set
        // for any test run later in the process. Resume is expected to remove its object while it
        // is being added, since Awake and OnEnable run inside AddComponent on an active object.
        PlayerPrefs.SetInt("viewed", 1);
        var gone = new GameObject("resume");
        gone.AddComponent<Resume>();
        Assert.DoesNotContain(gone, Host.objects);
    }

    [Fact]
    public void TooltipShowsOnHoverAndPlayerShowsFirstSprite()
    {
        // The button object is active, so Tooltip's Awake and OnEnable run before its tooltip
        // field is set. The box is expected hidden only after the frame, which leaves the hiding
        // to Start or Update.
        var tooltip = new GameObject("button").AddComponent<Tooltip>();
        var box = tooltip.tooltip = new GameObject("box").AddComponent<RectTransform>();
        var player = PlayerObject();
        player.SetActive(true);

        Host.Frame(0.1f);
        Assert.False(box.gameObject.activeSelf);
        Assert.Same(player.GetComponent<Player>().playerSprites[0], player.GetComponent<SpriteRenderer>().sprite);

        tooltip.OnPointerEnter(new PointerEventData());
        Assert.True(box.gameObject.activeSelf);
        tooltip.OnPointerExit(new PointerEventData());
        Assert.False(box.gameObject.activeSelf);
    }
}
