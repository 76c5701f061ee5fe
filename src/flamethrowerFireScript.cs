using UnityEngine;

public class flamethrowerFireScript : MonoBehaviour
{
	
	public GameObject flameThrowerPrefabGoesHere;

	// Use this for initialization
	void Start ()
	{

	}
	
	// Update is called once per frame
	void Update ()
	{
		// GetKey is true every frame while held, so one flame is spawned each frame.
		if(Input.GetKey("h"))
		{
		Instantiate(flameThrowerPrefabGoesHere, transform.position, Quaternion.identity);
		}
	}
}
