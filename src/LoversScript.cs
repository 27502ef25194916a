using UnityEngine;

/// <summary>
/// Holds only the male flag for a lovers object.
/// </summary>
public class LoversScript : MonoBehaviour
{
    public bool male;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
