/*
 * Each Player-tagged entry into this trigger adds one crayon to the tally and removes this pickup.
 */
using UnityEngine;

public class ItemCrayon : MonoBehaviour
{
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.tag == "Player")
        {
            GameManager.Instance.AddCrayon();
            Destroy(this.gameObject);
        }
    }
}
