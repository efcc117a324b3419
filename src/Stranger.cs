/*
 * Each frame, once the trap's box is active, sets the Run trigger on this Animator. trap needs a
 * Trap component.
 */
using UnityEngine;

public class Stranger : MonoBehaviour
{
    Animator strangerAnimator;
    public GameObject  trap;
    void Start()
    {
        strangerAnimator = GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {
        if (trap.GetComponent<Trap>().box.activeSelf)
        {
            strangerAnimator.SetTrigger("Run");
        }
    }
}
