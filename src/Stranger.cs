using UnityEngine;

public class Stranger : MonoBehaviour
{

    private Animator strangerAnimator;

    public GameObject trap;
    // Start is called before the first frame update
    void Start()
    {
        strangerAnimator = GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {
        // Runs every frame while the trap's box is active, so the Run trigger is set again and
        // again.
        if (trap.GetComponent<Trap>().box.activeSelf == true)
        {
            strangerAnimator.SetTrigger("Run");
        }
    }
}
