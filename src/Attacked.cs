using UnityEngine;
using UnityEngine.UI;

public class Attacked : MonoBehaviour
{
    private GameObject attack;
    public AttackPlayer attackPlayer;
    // Start is called before the first frame update
    void Start()
    {
       // Found by name, so the objects must be named exactly AttackSpot and Player.
       attack = GameObject.Find("AttackSpot");
        attackPlayer  = GameObject.Find("Player").GetComponent<AttackPlayer>();
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    
    /// <summary>
    /// Entering a trigger has no effect here.
    /// </summary>
    private void OnTriggerEnter2D(Collider2D other) 
    {
        
    }
}
