/*
 * Plays a vine's emerge and then loop animation. On Die it removes its collider, spawns a death
 * effect, clears the shared selection and destroys itself once the death clip ends.
 */
using UnityEngine;
using System.Collections;

public class Vine : MonoBehaviour
{

    private Animation anim;
    private BoxCollider box;
    public GameObject vineDeathPrefab;

    private bool isAlive = true;

    // Use this for initialization
    void Start()
    {
        anim = GetComponentInChildren<Animation>();
        box = GetComponentInChildren<BoxCollider>();

        Sprout();
    }

    // Update is called once per frame
    void Update()
    {

    }



    public void Sprout()
    {
        anim.Play("corn emerge");
        anim.PlayQueued("corn loop");
    }

    public void Die()
    {
        // This guards against repeat Die messages from later swings, so only the first one counts
        // toward the quest-1 tally.
        if (isAlive)
        {
            isAlive = false;
            if (GUIScript.whichQuest == 1)
            {
                GUIScript.vineKillTally++;
            }
            audio.Play();
            // Removing the box stops further axe triggers on this vine.
            Destroy(box);
            Instantiate(vineDeathPrefab, transform.position, transform.rotation);
            vineCollision.isSelected = false;
            anim.CrossFade("corn kudzu dies");
            StartCoroutine(WaitAndDestroy(anim["corn kudzu dies"].length));
        }
    }

    IEnumerator WaitAndDestroy(float time)
    {
        yield return new WaitForSeconds(time);
        Destroy(gameObject);

    }

}
