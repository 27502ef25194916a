/*
 * Runs a Space-driven conversation with one character and picks one of several scripted exchanges
 * from its own flags, a partner character's flags and GameManager state. Update advances through
 * the lines while the reach collider touches the player. Conversation shows the line for the
 * current index and freezes the player, and the default case of each exchange calls
 * ConversationEnd to hand control back and reset the index. Flags set at the end of one exchange
 * choose the next one: a first meeting, a catch-up about the partner, a picture exchange once
 * GameManager.hasPicture is set, and finally a confession whose last step replaces both characters
 * with the bothLovers object.
 */
using UnityEngine;
using UnityEngine.UI;

public class LoverLong : MonoBehaviour
{
    /// <summary>
    /// Set when a first-meeting exchange finishes, and from then on Conversation skips both
    /// first-meeting scripts.
    /// </summary>
    public bool HasMet = false;
    /// <summary>
    /// Index of the line the next Space press shows within the current exchange; Update raises it
    /// after each shown line and ConversationEnd puts it back to 0.
    /// </summary>
    private int DialogueIndex = 0;
    private float answer;
    private bool leftAnswer;
    private bool happy = false;

    /// <summary>
    /// The partner character, whose HasMet and TalkedAboutPicture flags decide which exchange this
    /// one plays.
    /// </summary>
    public LoverSmall otherLover;
    /// <summary>
    /// Object for the two characters together; it is hidden in Start and shown in place of both
    /// when the confession ends.
    /// </summary>
    public GameObject bothLovers;
    /// <summary>
    /// Set by this object at the end of the picture exchange, but the condition for that exchange
    /// reads the partner's flag, not this one.
    /// </summary>
    public bool TalkedAboutPicture = false;
    /// <summary>
    /// Set once this character has asked about the partner, which stops the catch-up exchange from
    /// replaying.
    /// </summary>
    public bool talkedAboutOtherLover = false;

    public Text characterText;
    public GameObject SpeechPanel;
    public GameObject PlayerPanel;
    /// <summary>
    /// Talking is only possible while this collider touches PlayerCollider, and Update checks this
    /// every frame.
    /// </summary>
    public Collider2D ReachCollider;
    public Collider2D PlayerCollider;
    public Text playerTextLeft;
    public Text playerTextRight;


    private GameObject player;

    // Use this for initialization
    void Start()
    {
        bothLovers.SetActive(false);
        // Looked up by name once; Conversation and ConversationEnd both need an object named
        // Player that carries PlayerScript and a Rigidbody2D.
        player = GameObject.Find("Player");
    }

    // Update is called once per frame
    void Update()
    {

        answer = Input.GetAxis("Horizontal");
        // Worked example for the first-meeting script: press 1 runs index 0 and shows "Hm?", then
        // the index becomes 1; press 7 shows index 6; press 8 reaches default, which ends the talk
        // and hides the panel, so the index stays at 0 for the next talk.
        if (ReachCollider.IsTouching(PlayerCollider))
        {
            if (Input.GetKeyDown(KeyCode.Space))
            {
                Debug.Log($"Space pressed.");
                Conversation();

                // Checked after Conversation, so the index only advances while a line is still on
                // screen; after an ending call the panel is hidden and the reset to 0 is kept.
                if (SpeechPanel.gameObject.active)
                {
                    DialogueIndex++;
                }
            }
        }
    }

    private void UpdateText(string newText)
    {
        Debug.Log($"TakeTwo");
        characterText.text = newText;
    }

    private void Conversation()
    {
        Debug.Log($"Having a conversation. Index: " + DialogueIndex);

        SpeechPanel.gameObject.SetActive(true);
        // PlayerScript sets the velocity from input every frame, so it is disabled and the
        // velocity is zeroed to hold the player still while the panel is up.
        player.GetComponent<PlayerScript>().enabled = false;
        player.GetComponent<Rigidbody2D>().velocity = new Vector2(0, 0);

        if (!HasMet)
        {
            // First meeting, whose script depends on whether the partner was met first.
            if (!otherLover.HasMet)
            {
                switch (DialogueIndex)
                {
                    case 0:
                        Debug.Log($"TakeOne");
                        UpdateText("Hm?");
                        break;
                    case 1:
                        UpdateText("Oh, you're new, aren't you?");
                        break;
                    case 2:
                        UpdateText("Hm...");
                        break;
                    case 3:
                        UpdateText("...");
                        break;
                    case 4:
                        UpdateText("... ...");
                        break;
                    case 5:
                        UpdateText("Hey sorry to say this");
                        break;
                    case 6:
                        UpdateText("But you're bothering me.");
                        break;
                    default:
                        HasMet = true;
                        ConversationEnd();
                        break;
                }
            }
            else
            {

                switch (DialogueIndex)
                {
                    case 0:
                        Debug.Log($"TakeOne");
                        UpdateText("You're the new one, right?");
                        break;
                    case 1:
                        UpdateText("Hey, I've seen you back there.");
                        break;
                    case 2:
                        UpdateText("With them, you know?");
                        break;
                    case 3:
                        UpdateText("What've you talked about?");
                        break;
                    case 4:
                        // Shows the player's two replies, which the next index hides again;
                        // nothing in this exchange reads which reply was picked.
                        PlayerPanel.gameObject.SetActive(true);
                        playerTextLeft.text = "Nothing interesting.";
                        playerTextRight.text = "I've introduced myself.";
                        break;
                    case 5:
                        PlayerPanel.gameObject.SetActive(false);
                        UpdateText("Hm...");
                        break;
                    case 6:
                        UpdateText("I see...");
                        break;
                    case 7:
                        UpdateText("That's okay, I guess.");
                        break;
                    default:
                        // Meeting this character after the partner already covers the catch-up, so
                        // both flags are set here.
                        HasMet = true;
                        talkedAboutOtherLover = true;
                        ConversationEnd();
                        break;
                }
            }
        }
        else
        {
            // Only reached by meeting this character first and the other one afterwards; it plays
            // once, as its end sets talkedAboutOtherLover.
            if (otherLover.HasMet && talkedAboutOtherLover == false)
            {
                // The same exchange as the met-the-partner-first script, starting at its second
                // line because the introduction has already happened.
                switch (DialogueIndex)
                {
                    case 0:                        
                        UpdateText("Hey, I've seen you back there.");
                        break;
                    case 1:
                        UpdateText("With them, you know?");
                        break;
                    case 2:
                        UpdateText("What've you talked about?");
                        break;
                    case 3:
                        PlayerPanel.gameObject.SetActive(true);
                        playerTextLeft.text = "Nothing interesting.";
                        playerTextRight.text = "I've introduced myself.";
                        break;
                    case 4:
                        PlayerPanel.gameObject.SetActive(false);
                        UpdateText("Hm...");
                        break;
                    case 5:
                        UpdateText("I see...");
                        break;
                    case 6:
                        UpdateText("That's okay, I guess.");
                        break;
                    default:
                        talkedAboutOtherLover = true;
                        ConversationEnd();
                        break;
                }
            }
            else
            {
                // The picture exchanges need both the picture and a met partner; otherwise the
                // short fallback at the bottom plays.
                if (GameManager.Instance.hasPicture && otherLover.HasMet)
                {
                    // Keyed on the partner's flag while the default below sets only this object's
                    // own TalkedAboutPicture, so this exchange replays on each talk until the
                    // partner's flag turns true.
                    if (otherLover.TalkedAboutPicture == false)
                    {
                        switch (DialogueIndex)
                        {
                            case 0:
                                UpdateText("Hm?");
                                break;
                            case 1:
                                UpdateText("What's that? A picture?");
                                break;
                            case 2:
                                UpdateText("Oh, it's them.");
                                break;
                            case 3:
                                UpdateText("They're beautiful, aren't they?");
                                break;
                            case 4:
                                UpdateText("...");
                                break;
                            case 5:
                                UpdateText("... ...");
                                break;
                            case 6:
                                UpdateText("I mean... You know...");
                                break;
                            case 7:
                                UpdateText("It's - It's nothing.");
                                break;
                            default:
                                TalkedAboutPicture = true;
                                ConversationEnd();
                                break;
                        }
                    }
                    else
                    {
                        switch (DialogueIndex)
                        {
                            case 0:
                                UpdateText("Oh, you again...");
                                break;
                            case 1:
                                UpdateText("Hey, uhm...");
                                break;
                            case 2:
                                UpdateText("...");
                                break;
                            case 3:
                                UpdateText("About them...");
                                break;
                            case 4:
                                UpdateText("You know...");
                                break;
                            case 5:
                                // The replies shown here resolve through GameManager.leftAnswer,
                                // which SetLeftAnswer sets; from index 6 on, each line reads that
                                // flag again when it is shown.
                                PlayerPanel.gameObject.SetActive(true);
                                playerTextLeft.text = "Why don't you talk to them?";
                                playerTextRight.text = "I think they like you.";
                                break;
                            case 6:
                                PlayerPanel.gameObject.SetActive(false);
                                if(GameManager.Instance.leftAnswer)
                                {
                                    UpdateText("What? talk to them?");
                                }
                                else
                                {
                                    UpdateText("Y-you think so?");
                                }
                                break;
                            case 7:
                                if(GameManager.Instance.leftAnswer)
                                {
                                    UpdateText("I... I don't know about what...");
                                }
                                else
                                {
                                    UpdateText("Um, I - I don't know...");
                                }
                                break;
                            case 8:
                                if (GameManager.Instance.leftAnswer)
                                {
                                    UpdateText("...");
                                }
                                else
                                {
                                    UpdateText("Hey, you're not just toying with me, right?");
                                }
                                break;
                            case 9:
                                if (GameManager.Instance.leftAnswer)
                                {
                                    UpdateText("... ...");
                                }
                                else
                                {
                                    UpdateText("Right...?");
                                }
                                break;
                            // With leftAnswer false the talk ends here at index 10:
                            // ConversationEnd restores the player, then both characters are hidden
                            // and bothLovers is shown. Deactivating this object stops its Update,
                            // so indices 11 and 12 are never reached on that branch.
                            case 10:
                                if (GameManager.Instance.leftAnswer)
                                {
                                    UpdateText("Maybe you're right...");
                                }
                                else
                                {
                                    happy = true;
                                    ConversationEnd();
                                    otherLover.gameObject.SetActive(false);
                                    gameObject.SetActive(false);
                                    bothLovers.SetActive(true);
                                }
                                break;

                            // Only the left answer gets here; its two extra lines put off the same
                            // ending, which runs at default on the next press, at index 13.
                            case 11:
                                if (GameManager.Instance.leftAnswer)
                                {
                                    UpdateText("Hey, um...");
                                }
                                else
                                {
                                    break;
                                }
                                break;
                            case 12:
                                if (GameManager.Instance.leftAnswer)
                                {
                                    UpdateText("Wish me luck, okay?");
                                }
                                else
                                {
                                    break;
                                }
                                break;
                            default:
                                happy = true;
                                ConversationEnd();
                                otherLover.gameObject.SetActive(false);
                                bothLovers.SetActive(true);
                                gameObject.SetActive(false);
                                break;
                        }
                    }
                }
                else
                {
                    // Fallback after the first meeting: three lines and no flag changes, so it
                    // repeats on every talk until one of the conditions above holds.
                    switch (DialogueIndex)
                    {
                        case 0:
                            UpdateText("Hm?");
                            break;
                        case 1:
                            UpdateText("Oh, you again...");
                            break;
                        case 2:
                            UpdateText("... ...");
                            break;
                        default:
                            ConversationEnd();
                            break;
                    }
                }
            }
            
        }
    }

    /// <summary>
    /// Undoes what Conversation set up: it hides the panel, resets the index for the next exchange
    /// and gives movement back to PlayerScript with a zeroed velocity.
    /// </summary>
    void ConversationEnd()
    {
        SpeechPanel.gameObject.SetActive(false);
        DialogueIndex = 0;
        player.GetComponent<PlayerScript>().enabled = true;
        player.GetComponent<Rigidbody2D>().velocity = new Vector2(0, 0);
    }
}
