/*
 * Same shape as Boundary: serializable min and max 2D vectors, zeroed on construction.
 */
using UnityEngine;

[System.Serializable]
public class BoundaryX{
    
    public Vector2      min;
    public Vector2      max;

        public BoundaryX()
        {
                min=Vector2.zero;
                max=Vector2.zero;
        }

}
