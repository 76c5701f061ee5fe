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
    /// Selection clears when the axe leaves. Nothing shown here sets it to true.
    /// </summary>
    void OnTriggerExit(Collider collisionObject)
    {
        if(collisionObject.tag == "axe")
        {
            isSelected = false;
        }
    }
}
