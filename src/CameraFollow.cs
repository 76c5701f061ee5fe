/*
 * Moves the camera each LateUpdate toward a point above and beside a target, easing each axis on
 * its own. When the target has a CharacterController, each axis eases at a rate scaled by the
 * fastest speed seen on that axis since it last stopped; otherwise one fixed rate is used.
 * Following runs only while isOn, which TurnOnFollow and TurnOFfFollow switch.
 */
using UnityEngine;

public class CameraFollow : MonoBehaviour {

	
	public bool isOn = false;
	public Transform thingToFollow;
	public float height;
	public float xOffset;
	public float springiness = 1f;
	
	private CharacterController controller;
	private Vector3 velocity;
	private float currentSpringinessX;
	private float currentSpringinessZ;
	private float currentSpringinessY;
	private float lastVelX;
	private float lastVelZ;
	private float lastVelY;

	// Use this for initialization
	void Start ()
	{
		controller = thingToFollow.GetComponent<CharacterController>();
		currentSpringinessX = springiness;
		currentSpringinessZ = springiness;
		currentSpringinessY = springiness;
	}
	
	//Be sure this is LateUpdate or the player will be moving in the opposite direction and be very very dizzy. 
	void LateUpdate ()
	{
		if(isOn == true)
		{
			if(controller)
			{
				velocity = controller.velocity;
				Vector3 goalPos = getGoalPosition();
				float absVelX = Mathf.Abs(velocity.x);
				float absVelZ = Mathf.Abs(velocity.z);
				float absVelY = Mathf.Abs(velocity.y);
				
				//X springiness
				if(velocity.x != 0 && absVelX > lastVelX)
				{
					// The rate grows with speed: springiness 1 at an x speed of 20 gives 0.2, so
					// each frame the camera covers deltaTime × 0.2 of the gap.
					currentSpringinessX = springiness * (absVelX/100);
					lastVelX = absVelX;
				}
				// The peak resets only on an exact stop, so while the target slows down the rate
				// stays at the last peak.
				if(velocity.x == 0)
				{
					lastVelX = 0 ;
				}
				float smoothedX = Mathf.Lerp(transform.position.x, goalPos.x, Time.deltaTime * currentSpringinessX);
				
				//Z springiness
				if(velocity.z != 0 && absVelZ > lastVelZ)
				{
					// Z divides by 150, so the same speed gives a slower rate here than on X or Y.
					currentSpringinessZ = springiness * (absVelZ/150);
					lastVelZ = absVelZ;
				}
				if(velocity.z == 0)
				{
					lastVelZ = 0 ;
				}
				float smoothedZ = Mathf.Lerp(transform.position.z, goalPos.z, Time.deltaTime * currentSpringinessZ);
					
				//Y springiness
				if(velocity.y != 0 && absVelY > lastVelY)
				{
					currentSpringinessY = springiness * (absVelY/100);
					lastVelY = absVelY;
				}
				if(velocity.y == 0)
				{
					lastVelY = 0 ;
				}
				float smoothedY = Mathf.Lerp(transform.position.y, goalPos.y, Time.deltaTime * currentSpringinessY);
				
				transform.position = new Vector3(smoothedX, smoothedY, smoothedZ);
				
			} else {
				transform.position = Vector3.Lerp (transform.position, getGoalPosition(), Time.deltaTime * springiness);
			}
		}			
	}
	
	Vector3 getGoalPosition()
	{
		// With no target the goal is the camera's own spot, so it stays put.
		if (!thingToFollow)
			return transform.position;
		
		return new Vector3(thingToFollow.position.x + xOffset, thingToFollow.position.y + height, thingToFollow.position.z);
	}
	
	public void TurnOnFollow()
	{
		isOn = true;
	}
	
	public void TurnOFfFollow()
	{
		isOn = false;
	}

	
}
