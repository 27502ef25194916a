/*
 * When a Player-tagged collider enters this trigger, marks the picture as held and removes the
 * pickup.
 */
using UnityEngine;

public class ItemPicture : MonoBehaviour
{
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.tag == "Player")
        {
            GameManager.Instance.SetHasPicture(true);
            Destroy(this.gameObject);
        }
    }
}
