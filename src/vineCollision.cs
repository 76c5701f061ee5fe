using UnityEngine;

public class vineCollision : MonoBehaviour
{
    public GameObject swirlGoesHere;
    public static bool isSelected = false;
    // The vines the axe is in while one is selected.
    private static int vinesHoldingAxe;
    // Use this for initialization
    void Start()
    {

    }


    // Update is called once per frame
    void Update()
    {
    }

    /// <summary>
    /// The axe entering selects the vine and puts the ring at the vine's place.
    /// </summary>
    void OnTriggerEnter(Collider collisionObject)
    {
        if(collisionObject.tag == "axe")
        {
            vinesHoldingAxe = isSelected ? vinesHoldingAxe + 1 : 1;
            isSelected = true;
            Instantiate(swirlGoesHere, transform.position, Quaternion.identity);
        }
    }

    /// <summary>
    /// Selection clears when the axe leaves the last vine that holds it.
    /// </summary>
    void OnTriggerExit(Collider collisionObject)
    {
        if(collisionObject.tag == "axe")
        {
            isSelected = isSelected && --vinesHoldingAxe > 0;
        }
    }
}
