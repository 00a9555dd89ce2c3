/*
 * Singleton around the enemy panel object. The first instance hides the panel in Awake, so it
 * stays invisible until something activates it.
 */
using UnityEngine;

public class EnemyUI : MonoBehaviour
{
    public GameObject enemyUI;

    public static EnemyUI instance;

    private void Awake()
    {
        if(instance != null)
        {
            Debug.LogWarning("Il y'a plus d'une instance de EnemyUI");
            return;
        }
        instance = this;
        enemyUI.SetActive(false);
    }
}
