/*
 * Holds inspector fields for hit text, angle, timeout, player and distance label; no behavior.
 */
using UnityEngine;

[System.Serializable]
public class PickFighter : MonoBehaviour
{
    public GUIText textHit;
    public string strHit;

    public float horAngle;
    public int horAngleToTime;

    public float timeOut;

    public Transform player;
    public GUIText distText;
}
