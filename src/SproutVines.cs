/*
 * Once the quest stage reaches 3, spawns vine prefabs at four marker transforms, each after its
 * own short delay.
 */
using UnityEngine;
using System.Collections;

public class SproutVines : MonoBehaviour
{

    public Object vinePrefab;
    public Transform vine1;
    public Transform vine2;
    public Transform vine3;
    public Transform vine4;
    public Transform vine5;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (GUIScript.whichQuest == 3f)
        {
            DoTheSprout();
            // Moving to 3.5 keeps the next frame from sprouting again and lets GUIScript start the
            // crown quest.
            GUIScript.whichQuest = 3.5f;
        }

    }
    public void DoTheSprout()
    {
        StartCoroutine(WaitAndSprout(.1f, vine1));
        StartCoroutine(WaitAndSprout(.2f, vine2));
        StartCoroutine(WaitAndSprout(.3f, vine3));
        StartCoroutine(WaitAndSprout(.4f, vine4));
    }


    IEnumerator WaitAndSprout(float time, Transform vine)
    {
        // Delays of 0.1 to 0.4 seconds stagger the four spawns.
        yield return new WaitForSeconds(time);
        Instantiate(vinePrefab, vine.position, vine.rotation);
    }
}
