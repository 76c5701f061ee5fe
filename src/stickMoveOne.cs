/*
 * Turns the object about Y to face the direction given by the Horizontal and Vertical input axes,
 * setting the rotation directly each frame.
 */
using UnityEngine;

public class stickMoveOne : MonoBehaviour
{

    private float amtToMoveH;
    private float amtToMoveV;
    private float tanSolv;
    private float angDiv;
    private Vector3 targetRot;
    private Quaternion rot; 
    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        amtToMoveH = Input.GetAxis("Horizontal");
        amtToMoveV = Input.GetAxis("Vertical");

        if(amtToMoveV > 0)
        {
            topArc();
        }
        else if(amtToMoveV < 0)
        {
            bottomArc();
        }
        else if(amtToMoveV == 0)
        {
            // With no vertical input, a non-negative H faces 0 and a negative H faces 180; zero
            // input on both axes also gives 0.
            if(amtToMoveH >= 0)
            {
                tanSolv = 0;
                makeAngle();
            }
            else
            {
                tanSolv = 180;
                makeAngle();
            }
        }
    }

    void bottomArc()
    {
        angDiv = amtToMoveH / amtToMoveV;
        // Atan gives radians, which are scaled to degrees; a negative V is offset by 90, so H 1
        // and V −1 give −45 + 90 = 45.
        tanSolv = Mathf.Atan(angDiv) * 57.2958f + 90;
        makeAngle();
    }

    void topArc()
    {
        angDiv = amtToMoveH / amtToMoveV;
        // A positive V is offset by 270: H 1 and V 1 give 45 + 270 = 315.
        tanSolv = Mathf.Atan(angDiv) * 57.2958f + 270;
        makeAngle();
    }

    void makeAngle()
    {
        // Turns the player about Y to the angle that the stick gives.
        targetRot = new Vector3(0, tanSolv, 0);
        rot = Quaternion.Euler(targetRot);
        transform.rotation = rot;
    }
}
