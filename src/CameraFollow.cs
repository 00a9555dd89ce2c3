/*
 * Each frame eases the camera toward the player's position plus posOffset with SmoothDamp, taking
 * about timeOffset seconds.
 */
using UnityEngine;

public class CameraFollow : MonoBehaviour
{
    public GameObject player;
    public float timeOffset;
    public Vector3 posOffset;
    /// <summary>
    /// SmoothDamp reads and updates this velocity between frames.
    /// </summary>
    private Vector3 velocity;
    
    private void Update()
    {
        transform.position = Vector3.SmoothDamp(transform.position, player.transform.position + posOffset , ref velocity , timeOffset);
    }

}
