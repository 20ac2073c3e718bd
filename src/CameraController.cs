using UnityEngine;

public class CameraController : MonoBehaviour
{
    public Transform player;
    public float FollowSpeed = 2f;
   
    Vector3 currentPlayerPosX;
    Vector3 newPlayerPosX;

    // Start is called before the first frame update
    public Transform Target;
   
    void Start()
    {
      
    }

    // Update is called once per frame
    void Update()
    {
        // The camera sits 6 units ahead on x and keeps its own y; z stays at -10 so sprites at z 0
        // are in view.
        transform.position = new Vector3(player.transform.position.x+6, transform.position.y,-10);
        // When facingright is true the offset is mirrored to 6 units behind, taking the place of
        // the line above.
        if( player.GetComponent<Player>().facingright == true)
            transform.position = new Vector3(player.transform.position.x-6, transform.position.y, -10);
    }
}
