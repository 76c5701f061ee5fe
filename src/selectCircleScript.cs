using UnityEngine;

public class selectCircleScript : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        // Spins at 450 degrees per second.
        transform.Rotate(Vector3.down * 450 * Time.deltaTime);

        if(!vineCollision.isSelected)
        {
            // The ring lives only while some vine is selected.
            Destroy(gameObject);
        }
    }
}
