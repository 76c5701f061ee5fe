/*
 * Called by the hack clip's animation event; plays the swing sound and, while the axe is in a
 * selected vine, makes that vine die.
 */
using UnityEngine;

public class AxeSwung : MonoBehaviour
    {

    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void Swung(AnimationEvent animationEvent)
    {
        audio.Play();
        if (Player.AxeCollidingWithVine && vineCollision.isSelected)
        {
            Player.lastKudzuCollided.SendMessageUpwards("Die");
        }
    }
}
