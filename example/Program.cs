// The start: does Unity's part. Builds in code what a scene would hold, then reads the player's
// input and the passing of time from standard input, one command a line (see README.md).
using System;
using System.Linq;
using Lean;
using ObriRo;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

// Stored prefs, key=value, before the scene loads.
foreach (var pref in args)
{
    var kv = pref.Split('=');
    PlayerPrefs.SetInt(kv[0], int.Parse(kv[1]));
}

// Objects built inactive get their fields before Awake, as when a scene loads.
new GameObject("GameManager").AddComponent<GameManager>();

var arrow = new GameObject("Arrow").AddComponent<Arrow>();
Host.objects.Remove(arrow.gameObject); // a prefab is an asset, not in the scene
var firePosition = new GameObject("FirePosition").transform;

var player = new GameObject("Player");
player.SetActive(false);
player.AddComponent<SpriteRenderer>();
player.AddComponent<Animator>().SetBool("Ground", true);
player.AddComponent<AudioSource>();
var swipe = player.AddComponent<Player>();
swipe.playerSprites = new[] { new Sprite() }; // blank placeholder
swipe.arrow = arrow;
swipe.fireRate = 0.5f;
swipe.firePosition = firePosition;
var attack = player.AddComponent<PlayerAttack>();
attack.arrow = arrow;
attack.fireRate = 2f;
attack.firePosition = firePosition;
var health = player.AddComponent<PlayerHealth>();
player.SetActive(true);

var ready = new GameObject("Ready").AddComponent<Ready>();
var resume = new GameObject("Resume");
resume.AddComponent<Resume>();

var box = new GameObject("Tooltip").AddComponent<RectTransform>();
var button = new GameObject("Button");
button.SetActive(false);
button.AddComponent<Button>();
var tooltip = button.AddComponent<Tooltip>();
tooltip.tooltipCanvas = new GameObject("Canvas").AddComponent<Canvas>();
tooltip.info = "Swipe to shoot";
tooltip.tooltip = box;
button.SetActive(true);

const float frame = 1 / 30f;
Host.Frame(frame); // the first frame: Start

string line;
while ((line = Console.ReadLine()) != null)
{
    var word = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    if (word.Length == 0) continue;
    switch (word[0])
    {
        case "tap": ready.OnMouseDown(); break;
        case "swipe": LeanTouch.FingerUp(new LeanFinger { ScreenPosition = new Vector2(float.Parse(word[1]), float.Parse(word[2])) }); break;
        case "wait": for (var t = float.Parse(word[1]); t > 0; t -= frame) Host.Frame(frame); break;
        case "hit": health.SetDamage(int.Parse(word[1])); break;
        case "enter": button.GetComponent<IPointerEnterHandler>().OnPointerEnter(new PointerEventData()); break;
        case "exit": button.GetComponent<IPointerExitHandler>().OnPointerExit(new PointerEventData()); break;
        default: Console.WriteLine("unknown command: " + line); continue;
    }
    var game = GameManager.instance;
    Console.WriteLine($"{line}: state {game.gameState}, facing {game.faceState}, health {game.playerHealth}, live {game.isLive}, " +
        $"arrows {Host.objects.Count(o => o.GetComponent<Arrow>())}, tooltip {(box.gameObject.activeSelf ? "shown" : "hidden")}, " +
        $"resume screen {(Host.objects.Contains(resume) ? "there" : "gone")}");
}
