/*
 * When an object named exactly player enters this trigger, fires the PlayerCome! trigger on the
 * attached Animator. The name match is case-sensitive.
 */
using UnityEngine;

public class Grass : MonoBehaviour
{
    public GameObject player;
    Animator grassAnimator;

    void Start()
    {
        grassAnimator = GetComponent<Animator>(); 
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.name == "player")
        {
            grassAnimator.SetTrigger("PlayerCome!");
        }
    }
}
