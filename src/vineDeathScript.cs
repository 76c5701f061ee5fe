using UnityEngine;
using System.Collections;

public class vineDeathScript : MonoBehaviour
{
	
	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Update starts a new coroutine every frame; the first one to end destroys the object 5
		// seconds after spawn.
		StartCoroutine (sitOnAss());
	}
	
	IEnumerator sitOnAss()
	{
		yield return new WaitForSeconds(5);
		Destroy(this.gameObject);
	}
}
