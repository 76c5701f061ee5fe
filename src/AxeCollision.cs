using UnityEngine;

public class AxeCollision : MonoBehaviour
{
    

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
            Player.AxeCollidingWithVine = false;
        }
    }
}
