/*
 * Runs the small character's talk: on each frame that its reach trigger touches the player and
 * Space is pressed, Conversation shows the next line of one of three branches. The branch is
 * chosen on every press from HasMet, the manager's picture flag and the other lover's HasMet.
 * Opening a line freezes the player, and ConversationEnd closes the shared panel, rewinds the
 * index and lets the player move again.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Dialogue controller for the other character; LoverLong reads its HasMet and TalkedAboutPicture
/// and plays the endings for both.
/// </summary>
public class LoverSmall : MonoBehaviour
{
    public bool HasMet = false;
    public bool TalkedAboutPicture = false;
    /// <summary>
    /// Next line of the current branch, advanced once per press and reset to 0 by ConversationEnd.
    /// </summary>
    private int DialogueIndex = 0;

    public LoverLong otherLover;

    public Text characterText;
    public GameObject SpeechPanel;
    public Collider2D ReachCollider;
    public Collider2D PlayerCollider;

    private GameObject player;

    void Start()
    {
        // Start runs on the first frame, so the Player must exist and be active by then.
        player = GameObject.Find("Player");
    }

    void Update()
    {
        if (ReachCollider.IsTouching(PlayerCollider))
        {
            if (Input.GetKeyDown(KeyCode.Space))
            {
                Conversation();

                if (SpeechPanel.gameObject.active)
                {
                    DialogueIndex++;
                }
            }
        }
    }

    private void UpdateText(string newText)
    {
        characterText.text = newText;
    }

    private void Conversation()
    {
        SpeechPanel.gameObject.SetActive(true);
        // With its script disabled and velocity zeroed, the player stays put while a line shows,
        // even with a direction held.
        player.GetComponent<PlayerScript>().enabled = false;
        player.GetComponent<Rigidbody2D>().velocity = new Vector2(0, 0);

        // Branches: first meeting, picture talk once the other character is met, or the idle
        // fallback.
        if (!HasMet)
        {
            switch (DialogueIndex)
            {
                case 0:
                    UpdateText("Oh! Hi there.");
                    break;
                case 1:
                    UpdateText("I haven't seen you around here before.");
                    break;
                case 2:
                    UpdateText("Nice to meet you!");
                    break;
                default:
                    HasMet = true;
                    ConversationEnd();
                    break;
            }
        }
        else if (GameManager.Instance.hasPicture && otherLover.HasMet)
        {
            // Four lines, then the fifth press sets TalkedAboutPicture and closes.
            switch (DialogueIndex)
            {
                case 0:
                    UpdateText("Is that a picture?");
                    break;
                case 1:
                    UpdateText("Oh... That's them, over there.");
                    break;
                case 2:
                    UpdateText("They look so kind in it.");
                    break;
                case 3:
                    UpdateText("Please don't tell them I said that.");
                    break;
                default:
                    TalkedAboutPicture = true;
                    ConversationEnd();
                    break;
            }
        }
        else
        {
            // One greeting, and the next press closes.
            switch (DialogueIndex)
            {
                case 0:
                    UpdateText("Hi again!");
                    break;
                default:
                    ConversationEnd();
                    break;
            }
        }
    }

    void ConversationEnd()
    {
        SpeechPanel.gameObject.SetActive(false);
        DialogueIndex = 0;
        player.GetComponent<PlayerScript>().enabled = true;
        // Zeroed again so movement resumes from rest.
        player.GetComponent<Rigidbody2D>().velocity = new Vector2(0, 0);
    }
}
