using UnityEngine;

/// <summary>
/// Holds a reference to the inventory canvas.
/// </summary>
public class InventoryScript : MonoBehaviour
{

    public Canvas inventory;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
