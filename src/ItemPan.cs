/*
 * When a Player-tagged collider enters this trigger, marks the pan as held and removes the pickup.
 */
using UnityEngine;

public class ItemPan : MonoBehaviour
{
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.tag == "Player")
        {
            GameManager.Instance.SetHasPan(true);
            Destroy(this.gameObject);
        }
    }
}
