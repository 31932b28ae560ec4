/*
 * Spins the object about its own position. It either turns continuously on all three world axes
 * or, when manual is set, follows the Horizontal and Vertical input axes.
 */
using UnityEngine;

[System.Serializable]
public class rotater : MonoBehaviour
{
    public float xSpeed;
    public float ySpeed;
    public float zSpeed;
    public bool manual;
    
    public rotater()
    {
        xSpeed = 1;
        ySpeed = 1;
        zSpeed = 1;
    }
    
    public void Update ()
    {
        if(!manual)
        {
            // The mapping is crossed: ySpeed drives rotation about world X and xSpeed about world
            // Y. RotateAround takes degrees, so a speed of 1 gives one degree per second.
            transform.RotateAround(this.transform.position, Vector3.right, ySpeed * Time.deltaTime);
            transform.RotateAround(this.transform.position, Vector3.up, xSpeed * Time.deltaTime);
            transform.RotateAround(this.transform.position, Vector3.forward, zSpeed * Time.deltaTime);
        }
        else
        {
            // Manual mode rotates only about Y and X, so zSpeed is not read here.
            if(Input.GetAxis("Horizontal")!=0)
            transform.RotateAround(this.transform.position, Vector3.up, Input.GetAxis("Horizontal") * xSpeed * Time.deltaTime);
            
            if(Input.GetAxis("Vertical")!=0)
        	transform.RotateAround(this.transform.position, Vector3.right, Input.GetAxis("Vertical") * ySpeed * Time.deltaTime);
        }
    }
}
