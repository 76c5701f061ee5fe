using UnityEngine;

public class Glow : MonoBehaviour
{
	
	public float timescale = .5f;

	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Wrapping at 2π keeps the sine input small as Time.time grows.
		float value = Mathf.Repeat(Time.time * timescale, 2 * Mathf.PI);
		float sineValue = Mathf.Sin(value);
		light.intensity = Mathf.Abs(sineValue * 6);
		// Intensity swings between 2 and 8.
		light.intensity += 2;
	}
}
