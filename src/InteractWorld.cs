/*
 * Singleton that finds the InteractIndication text object by name in Awake and exposes it as
 * indicator, so other scripts can write prompts into it. Its update and trigger handlers do
 * nothing.
 */
using UnityEngine;
using UnityEngine.UI;

public class InteractWorld : MonoBehaviour
{
   public Text indicator;
   public bool isClose = false;
   public static InteractWorld instance;

   private void Awake()
   {
         if (instance != null)
        {
            Debug.Log("Il y'a plus d'une instance de InteractWorld dans la scène");
            return;
        }
        instance = this;
        indicator = GameObject.Find("InteractIndication").GetComponent<Text>();
   }

    void Update()
    {
        
    }

    private void OnTriggerEnter2D(Collider2D other) 
    {
        
    }

    private void OnTriggerExit2D(Collider2D other) 
    {
       
    }
}
