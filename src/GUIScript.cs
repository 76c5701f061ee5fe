/*
 * Tracks quest progress in static fields shared with other scripts, and draws the quest text and
 * the root crown count. whichQuest goes from 1 to 2 here after four kills, from 2 to 3 when the
 * axe touches the Farmer, from 3 to 3.5 when the vines sprout, then from 3.5 to 4 here.
 */
using UnityEngine;

public class GUIScript : MonoBehaviour {

		
	public static int rootCrownTally = 0;
	public static float whichQuest = 1;
	public static float vineKillTally = 0;
	public Texture2D rootCrownIcon;
	public GUISkin dropGUIHere;
	public string questName;
	public string questStatus;
	public float questMaximum;
	
	// Use this for initialization
	void Start ()
	{
		questName = ("Help farmer Mark by chopping the kudzu vines that are attacking his corn.");
		questStatus = ("--Invasive kudzu killed: ");
		vineKillTally = 0;
		questMaximum = 4;
	}
	
	// Update is called once per frame
	void Update ()
	{
		if ((vineKillTally >= 4))
		{
			questFinished();
		}
		// This is checked every frame, but crownQuest sets the stage to 4, so it runs once.
		if (whichQuest == 3.5f)
		{
			crownQuest();
		}
	}
	
	void returnQuest()
	{
		questStatus = ("--Return to farmer Mark!");
		questMaximum = 0;
		vineKillTally = 0;
	}
	
	void crownQuest()
	{
		questName = ("Return to the farm and collect four rootcrowns for farmer Mark");
		questStatus = ("--Root Crowns obtained: ");
		vineKillTally = 0;
		questMaximum = 4;
		whichQuest = 4;
	}
	
	void questFinished()
	{
		if (whichQuest == 1)
		{
			whichQuest = 2;
			returnQuest();
		}
	}
	
	void OnGUI()
	{
		GUI.skin = dropGUIHere;
		Rect rootCrownIconImg = new Rect(Screen.width - 95, 5, 48, 48);
		GUI.Label(rootCrownIconImg, rootCrownIcon);
		
		Rect rootCrownTallyTxt = new Rect(Screen.width - 40, 12, 36, 36);
		GUI.Label(rootCrownTallyTxt, "" + rootCrownTally);
		
		// The text top sits at a share of the screen height: a 700-pixel screen puts it at 200.
		Rect questLabel = new Rect(10, Screen.height/3.5f, 300, 250);
		GUI.Label(questLabel, questName);
		
		// A zero maximum, as set by returnQuest, shows the status with no count.
		if (questMaximum != 0)
		{
			Rect questTxt = new Rect(50, Screen.height/3.5f + 50, 250, 48);
			GUI.Label(questTxt, questStatus + vineKillTally + "/" + questMaximum);
		} else {
			Rect questTxt = new Rect(50, Screen.height/3.5f + 50, 250, 48);
			GUI.Label(questTxt, questStatus);
		}
	}
}
