/*
 * Tracks the player's coin count and mirrors it into a text label found by the AccountCoin tag.
 * The count resets to 0 at Start, and AddCoin adds to it and refreshes the label.
 */
using UnityEngine;
using UnityEngine.UI;
public class InventoryPlayer : MonoBehaviour
{
    public int CoinAccount;
    
    public Text textCoin;
    
    public static InventoryPlayer instance;

    private void Awake()
    {
        if (instance != null)
        {
            Debug.LogWarning("Il y'a plus d'une instance InventoryPlayer dans la scene");
            return;
        }
        instance = this;

        textCoin = GameObject.FindGameObjectWithTag("AccountCoin").GetComponent<Text>();
    }

    private void Start()
    {

        CoinAccount = 0;
        textCoin.text = CoinAccount.ToString();
    }

    /**
    * Ajoute l'argent au joueur
    */
    public void AddCoin(int coinValue)
    {
        // A negative coinValue lowers the total.
        CoinAccount += coinValue;
        textCoin.text = CoinAccount.ToString() ;
    }
}
