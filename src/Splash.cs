using UnityEngine;

public class Splash : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
		// The one-second wait stops a key held over from before from skipping the title at once.
		if(Time.time > 1 && Input.anyKey) {
			Application.LoadLevel("level01");	
		}
    }
	
	void OnGUI()
	{
		int x = Screen.width / 2;
		int y = Screen.height / 2;
		
		Rect textLabel = new Rect(x, y, 300, 300);
		// Labels start at the screen centre, not centred on it.
		GUI.Label(textLabel, "DalbeLio Kudzu demo");
		
		Rect textLabel2 = new Rect(x, y + 50, 200, 200);
		GUI.Label(textLabel2, "press any key");
	}
}
