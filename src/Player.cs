using UnityEngine;

public class Player : MonoBehaviour
{

    private CharacterController controller;
    private Animation anim;
    public static bool AxeCollidingWithVine = false;
    public static Collider lastKudzuCollided;

    // Use this for initialization

    void Start()
    {
        anim = GetComponentInChildren<Animation>();
        controller = GetComponent<CharacterController>();
        AnimationEvent evt = new AnimationEvent();
        evt.functionName = "Swung";
        // The swing event fires 1.1666 seconds into "hack"; AxeSwung.Swung does the kill check at
        // that point.
        evt.time = 1.1666f;
        anim["hack"].clip.AddEvent(evt);
    }

    void Update()
    {
	//Take my advice and do not use x and z unless necessary. Its really simple to misunderstand it and spend a long time trying to find a bug. 
        if (Mathf.Abs(controller.velocity.x) < 1)
        {
            if (Mathf.Abs(controller.velocity.z) < 1)
            {
                if (Input.GetButton("Fire1"))
                {
                    // Holding Fire1 only swings while standing still.
                    anim.CrossFade("hack");
                }
                else if (!anim.IsPlaying("idle"))
                {
                    anim.CrossFade("idle");
                }
            }
            else if (!anim.IsPlaying("run"))
            {
                anim.CrossFade("run");
            }
        }
        else if (!anim.IsPlaying("run"))
        {
            anim.CrossFade("run");
        }

    }
}
