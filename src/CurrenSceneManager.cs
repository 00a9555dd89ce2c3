using UnityEngine;

public class CurrenSceneManager : MonoBehaviour
{
    public bool playerOnSceneDefault = false;
    
    public static CurrenSceneManager instance;

    private void Awake()
    {
        // A second instance keeps the first as the shared one and does nothing else.
        if (instance != null)
        {
            Debug.LogWarning("Il y'a plus d'une instance de CurrentSceneManager dans la scène");
            return;
        }
        instance = this; 
    }
    void Update()
    {
        
    }

    /**
    * si c'est la scene de départ le personnage peut etre enlever s in s'en va il est renvoyé vers cette scene
    */
    public void ReplaceGameObject()
    {
        // Only in the starting scene are the persistent objects moved back into the active scene,
        // so loading away from it again destroys them.
        if (playerOnSceneDefault == true)
        {
            DontDestroyOnLoadScene.instance.RemoveObjects();
        }
    }
}
