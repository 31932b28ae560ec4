/*
 * An empty serializable MonoBehaviour that adds no fields or per-frame behaviour.
 */
using UnityEngine;

[System.Serializable]
public class PlayMovieTexture : MonoBehaviour
{
}
