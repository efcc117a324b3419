/*
 * Clicking this object moves it to the player's position and makes it a child of the player, so it
 * travels along.
 */
using UnityEngine;

public class Box : MonoBehaviour
{

    public GameObject player;
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    private void OnMouseDown()
    {
        transform.position = player.transform.position;
        transform.parent = player.transform;
        
    }
}
