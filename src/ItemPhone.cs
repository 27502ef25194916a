/*
 * When a Player-tagged collider enters this trigger, marks the phone as held and removes the
 * pickup.
 */
using UnityEngine;

public class ItemPhone : MonoBehaviour
{
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.tag == "Player")
        {
            GameManager.Instance.SetHasPhone(true);
            Destroy(this.gameObject);
        }
    }
}
