/*
 * When a Player-tagged collider enters this trigger, marks the cat as held and removes the pickup.
 */
using UnityEngine;

public class ItemCat : MonoBehaviour
{
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.tag == "Player")
        {
            GameManager.Instance.SetHasCat(true);
            Destroy(this.gameObject);
        }
    }
}
