using UnityEngine;

public class Box : MonoBehaviour
{
    public GameObject player;
    
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Snaps the box onto the player and parents it, so it then moves with the player.
    /// </summary>
    private void OnMouseDown()
    {
        transform.position = player.transform.position; 
        transform.parent = player.transform;
    }
}
