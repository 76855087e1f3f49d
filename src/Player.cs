/*
 * Each frame a Space or Fire1 press pushes the player up and sets its tilt to 40 degrees;
 * otherwise the tilt drops 0.6 per frame until held at -90. The tilt is applied only while
 * isRotation is true.
 */
using UnityEngine;
using UnityEngine.Serialization;

public class Player : MonoBehaviour
{
    public float force = 400f;
    private float rotationZ;
    public int pointScore = 0;
    public int bestScore = 0;
    public bool isRotation = false;

    void Update()
    {
        // bestScore just mirrors the current score; EndGame compares it with the saved record.
        bestScore = pointScore;
        
        if ( (Input.GetKeyDown(KeyCode.Space)) || (Input.GetButtonDown("Fire1")) )
        {
            jump();
            rotationZ = 40;
            
        }
        else
        {
            if(rotationZ > -90)
            {
                rotationZ -= 0.6f;
            }else
            {
                rotationZ = -90;
            }
        }

        if (isRotation)
        {
            transform.rotation = Quaternion.Euler(0,0,rotationZ);

        }

    }

    void jump()
    {
        GetComponent<Rigidbody2D>().AddForce(Vector3.up * force);
    }
}
