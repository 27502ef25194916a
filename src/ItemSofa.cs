/*
 * When a Player-tagged collider enters this trigger, marks the sofa as held and removes the
 * pickup.
 */
using UnityEngine;

public class ItemSofa : MonoBehaviour
{
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if(collision.tag == "Player")
        {
            GameManager.Instance.SetHasSofa(true);
            Destroy(this.gameObject);
        }
    }
}
