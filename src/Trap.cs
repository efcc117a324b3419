/*
 * Clicking this object's collider activates box and destroys the playerBox object.
 */
using UnityEngine;

public class Trap : MonoBehaviour
{

    public GameObject box;
    public GameObject playerBox;
    void Start()
    {

    }


    void Update()
    {

    }
    private void OnMouseDown()
    {
        box.SetActive(true);
        Destroy(playerBox.gameObject);
        print("click!");

    }
}
