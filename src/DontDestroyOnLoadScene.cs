/*
 * Keeps every object in the objects array alive across scene loads; the first instance registers
 * them once in Awake. RemoveObjects moves them back into the active scene, so the next load
 * unloads them with it.
 */
using UnityEngine;

using UnityEngine.SceneManagement;
public class DontDestroyOnLoadScene : MonoBehaviour
{
    // liste les objet a ne pas detruire
   public GameObject[] objects;

   public static DontDestroyOnLoadScene instance;

   private void Awake()
   {
        if (instance != null)
        {
            Debug.LogWarning("Il y'a plus d'une instance de DontDestroyOnLoadScene dans la scène");
            return;
        }
        instance = this;

        foreach (GameObject gameObject in objects)
        {
            DontDestroyOnLoad(gameObject);
        }
   }

   public void RemoveObjects()
   {
        foreach (GameObject gameObject in objects)
        {
            // Moving an object into the active scene takes it out of the persistent scene that
            // DontDestroyOnLoad put it in.
            SceneManager.MoveGameObjectToScene(gameObject, SceneManager.GetActiveScene());
        }
 
   }
}
