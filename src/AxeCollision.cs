using UnityEngine;
using System.Collections.Generic;

public class AxeCollision : MonoBehaviour
{
    
    // The vines the axe is in, the latest last.
    private List<Collider> vinesTouched = new List<Collider>();

    // Use this for initialization
    void Start()
    {
    }


    // Update is called once per frame
    void Update()
    {
    }

    /// <summary>
    /// Runs when the axe's trigger volume touches another collider; vine contact feeds the static
    /// flags that AxeSwung reads on the swing frame.
    /// </summary>
    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "kudzu")
        {
            vinesTouched.Add(other);
            Player.AxeCollidingWithVine = true;
            Player.lastKudzuCollided = other;
        }
        else if (other.name == "Farmer" && GUIScript.whichQuest == 2)
        {
            // Talking to the farmer only counts after all four vines are cut.
            GUIScript.whichQuest = 3;
        }
    }

    void OnTriggerExit(Collider other)
    {
        if (other.tag == "kudzu")
        {
            // Contact holds while the axe is in another vine; dead vines drop out.
            vinesTouched.RemoveAll(c => c == other || !c);
            Player.AxeCollidingWithVine = vinesTouched.Count > 0;
            if (Player.AxeCollidingWithVine)
            {
                Player.lastKudzuCollided = vinesTouched[vinesTouched.Count - 1];
            }
        }
    }
}
