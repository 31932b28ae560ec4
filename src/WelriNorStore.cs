/*
 * An empty component with no state; its only method, Main, is empty.
 */
using UnityEngine;

[System.Serializable]
public class WelriNorStore : MonoBehaviour
{
    /////////////////////////////////////////////
    //main
    /////////////////////////////////////////////
    void Main()
    {
    }
}
