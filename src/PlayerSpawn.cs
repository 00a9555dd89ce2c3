/*
 * On Awake, moves the object tagged Player to this spawn point's position.
 */
using UnityEngine;

public class PlayerSpawn : MonoBehaviour
{
    private void Awake() {
        GameObject.FindGameObjectWithTag("Player").transform.position = transform.position;
    }
}
