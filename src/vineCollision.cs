using UnityEngine;

public class vineCollision : MonoBehaviour
{
    public GameObject swirlGoesHere;
    private Vector3 placeSwirlVar;
    public static bool isSelected = false;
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
            isSelected = true;
            placeSwirlVar = transform.position;
            Instantiate(swirlGoesHere, placeSwirlVar, Quaternion.identity);
        }
    }

    /// <summary>
    /// Selection clears when the axe leaves.
    /// </summary>
    void OnTriggerExit(Collider collisionObject)
    {
        if(collisionObject.tag == "axe")
        {
            isSelected = false;
        }
    }
}
