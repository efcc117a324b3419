/*
 * Each frame, keeps the camera six units beside the player on x, keeping its own height and fixing
 * z at -10.
 */
using UnityEngine;

public class CameraController : MonoBehaviour
{
  public Transform player;
    Vector3 currentPlayerPosX;
    Vector3 newPlayerPosX;
    public Transform Target;
    public float FollowSpeed = 2;
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        transform.position = new Vector3(player.transform.position.x + 6, transform.position.y, -10);
        // Player.Flip sets facingright on leftward input, so the camera then sits at player x
        // minus 6.
        if (player.GetComponent<Player>().facingright)
        {
            transform.position = new Vector3(player.transform.position.x - 6, transform.position.y, -10);
               
        }
    }
}
