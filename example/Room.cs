/*
 * Builds the whole scene in one constructor and wires each script's public fields to objects made
 * here. Frame turns one input line into Input values and a single Engine.Step, and Screen reads
 * the panels, texts, player and pair back as a fixed list of lines. The positions set here fix
 * every distance the host and tests rely on: pickups lie along the x and y axes, and the two
 * lovers stand to the left.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The host's part: builds the scene from the game's scripts, wired as their fields ask, turns a
/// line of input into a frame and tells what the screen shows.
/// </summary>
public class Room
{
    public readonly GameManager manager;
    public readonly GameObject player;
    public readonly LoverSmall loverSmall;
    public readonly LoverLong loverLong;
    public readonly GameObject SpeechPanel;
    public readonly GameObject PlayerPanel;
    public readonly GameObject bothLovers;
    private readonly GameObject[] slots;

    public Room()
    {
        // Engine state is static, so clearing it first lets each Room, such as each test's, start
        // from an empty scene with no held input or remembered overlaps.
        Engine.Clear();
        // Reset so an instance from an earlier Room does not carry over; the tests expect the
        // manager added next to be GameManager.Instance.
        GameManager.Instance = null;

        manager = new GameObject("GameManager").AddComponent<GameManager>();
        var inventory = new GameObject("Inventory");
        inventory.AddComponent<InventoryScript>().inventory = inventory.AddComponent<Canvas>();
        string[] names = { "SofaPanel", "FishPanel", "CatPanel", "PhonePanel", "PicturePanel", "PanPanel", "CrayonPanel" };
        slots = Array.ConvertAll(names, name => Make(name, inventory));
        foreach (var slot in slots)
        {
            // Each slot and its Done child start hidden; Screen reads child 0 as Done, so Done
            // must be parented before Item.
            slot.SetActive(false);
            Make(slot.name + "Done", slot).SetActive(false);
            Make(slot.name + "Item", slot);
        }
        manager.SofaPanel = slots[0];
        manager.FishPanel = slots[1];
        manager.CatPanel = slots[2];
        manager.PhonePanel = slots[3];
        manager.PicturePanel = slots[4];
        manager.PanPanel = slots[5];
        manager.CrayonPanel = slots[6];
        // The count text becomes the crayon slot's third child, so GetChild(0) still finds Done.
        manager.crayonText = Make("CrayonText", slots[6]).AddComponent<Text>();

        // The Rigidbody2D lets Engine.Step move the player and makes its 1 by 1 collider one that
        // triggers react to.
        player = Make("Player", null, 0, 0);
        player.tag = "Player";
        player.AddComponent<Rigidbody2D>();
        var playerCollider = player.AddComponent<Collider2D>();
        player.AddComponent<PlayerScript>().playerAnimator = player.AddComponent<Animator>();

        // Pickups are 2 apart along x and crayons 2 apart up y; with two 1 by 1 boxes, a trigger
        // is touched once the centres are less than 1 apart, so a player at x 1.5 already touches
        // the sofa at 2.
        Pickup<ItemSofa>("Sofa", 2, 0);
        Pickup<ItemCat>("Cat", 4, 0);
        Pickup<ItemPan>("Pan", 6, 0);
        Pickup<ItemPhone>("Phone", 8, 0);
        Pickup<ItemPicture>("Picture", 10, 0);
        for (int i = 1; i <= 5; i++)
        {
            Pickup<ItemCrayon>("Crayon" + i, 0, 2 * i);
        }

        // Both lovers share this panel and its CharacterText, which is why Screen reads the speech
        // from loverLong alone.
        SpeechPanel = Make("SpeechPanel");
        SpeechPanel.SetActive(false);
        var characterText = Make("CharacterText", SpeechPanel).AddComponent<Text>();
        PlayerPanel = Make("PlayerPanel");
        PlayerPanel.SetActive(false);
        bothLovers = Make("BothLovers", null, -6, 0);

        // Lover triggers are 2 by 2, so the player is in reach while less than 1.5 away on x: the
        // small one at -4 from x -3, the long one at -8 from x -7, never both at once.
        loverSmall = Lover<LoverSmall>("LoverSmall", -4);
        loverSmall.characterText = characterText;
        loverSmall.SpeechPanel = SpeechPanel;
        // GetComponent returns the first Collider2D, the trigger Lover added; LoversScript comes
        // earlier but is no collider.
        loverSmall.ReachCollider = loverSmall.GetComponent<Collider2D>();
        loverSmall.PlayerCollider = playerCollider;

        loverLong = Lover<LoverLong>("LoverLong", -8);
        loverLong.characterText = characterText;
        loverLong.SpeechPanel = SpeechPanel;
        loverLong.ReachCollider = loverLong.GetComponent<Collider2D>();
        loverLong.PlayerCollider = playerCollider;
        loverLong.PlayerPanel = PlayerPanel;
        loverLong.playerTextLeft = Make("PlayerTextLeft", PlayerPanel).AddComponent<Text>();
        loverLong.playerTextRight = Make("PlayerTextRight", PlayerPanel).AddComponent<Text>();
        loverLong.bothLovers = bothLovers;

        loverSmall.otherLover = loverLong;
        loverLong.otherLover = loverSmall;
    }

    /// <summary>
    /// The position is set before parenting, and SetParent only records the child, so children stay
    /// at the origin unless given x and y.
    /// </summary>
    private static GameObject Make(string name, GameObject parent = null, float x = 0, float y = 0)
    {
        var made = new GameObject(name);
        made.transform.position = new Vector2(x, y);
        if (parent != null)
        {
            made.transform.SetParent(parent.transform);
        }
        return made;
    }

    private static Collider2D Trigger(GameObject owner, float size)
    {
        var trigger = owner.AddComponent<Collider2D>();
        trigger.size = new Vector2(size, size);
        trigger.isTrigger = true;
        return trigger;
    }

    /// <summary>
    /// The item script shares its object with the trigger, so Engine.Step sends it OnTriggerEnter2D
    /// when a body's collider starts to overlap.
    /// </summary>
    private static void Pickup<T>(string name, float x, float y) where T : MonoBehaviour, new()
    {
        Trigger(Make(name, null, x, y), 1).gameObject.AddComponent<T>();
    }

    private static T Lover<T>(string name, float x) where T : MonoBehaviour, new()
    {
        var lover = Make(name, null, x, 0);
        lover.AddComponent<LoversScript>();
        Trigger(lover, 2);
        return lover.AddComponent<T>();
    }

    /// <summary>
    /// One frame: left, right, up and down hold that direction, space presses Space;
    /// "click left" and "click right" click the answer buttons while the PlayerPanel shows.
    /// </summary>
    public void Frame(string line)
    {
        // Input is reset each frame, so a word lasts only for its own line; with both left and
        // right, or up and down, the later word wins.
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        Input.horizontal = Input.vertical = 0;
        Input.space = false;
        // Only this exact two-word line is a click; its words are then dropped so they do not also
        // move the player, and a click while the answers are hidden does nothing.
        if (words.Length == 2 && words[0] == "click" && (words[1] == "left" || words[1] == "right"))
        {
            if (PlayerPanel.activeSelf)
            {
                GameManager.Instance.SetLeftAnswer(words[1] == "left");
            }
            words = new string[0];
        }
        foreach (string word in words)
        {
            switch (word)
            {
                case "left": Input.horizontal = -1; break;
                case "right": Input.horizontal = 1; break;
                case "up": Input.vertical = 1; break;
                case "down": Input.vertical = -1; break;
                case "space": Input.space = true; break;
                // Unknown words are logged and the frame still runs.
                default: Console.Error.WriteLine("unknown word: " + word); break;
            }
        }
        Engine.Step();
    }

    /// <summary>What the screen shows, a line for each part of it.</summary>
    public string[] Screen()
    {
        // Fixed layout: speech 0, answers 1, slots 2 to 8, player 9, pair 10; the host compares
        // lines by index.
        var lines = new List<string>
        {
            "speech: " + (SpeechPanel.activeSelf ? loverLong.characterText.text : "(closed)"),
            "answers: " + (PlayerPanel.activeSelf ? loverLong.playerTextLeft.text + " | " + loverLong.playerTextRight.text : "(hidden)"),
        };
        foreach (var slot in slots)
        {
            // Hidden if the slot is inactive, swapped if its Done child is active, else shown;
            // only the crayon slot adds a count, and TrimEnd drops the others' trailing space.
            string state = !slot.activeSelf ? "hidden" : slot.transform.GetChild(0).gameObject.activeSelf ? "swapped" : "shown";
            string count = slot == manager.CrayonPanel ? manager.crayonText.text : "";
            lines.Add($"{slot.name}: {state} {count}".TrimEnd());
        }
        var position = player.transform.position;
        // InvariantCulture keeps a dot as the decimal point, giving lines such as "player: (0.5,
        // 0) Right".
        lines.Add(string.Format(CultureInfo.InvariantCulture, "player: ({0}, {1}) {2}", position.x, position.y, player.GetComponent<Animator>().trigger));
        lines.Add("pair: " + (bothLovers.activeSelf ? "together" : "apart"));
        return lines.ToArray();
    }
}
