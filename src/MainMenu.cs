using UnityEngine;
using UnityEngine.SceneManagement;
public class MainMenu : MonoBehaviour
{
    public GameObject windowSettings;

    /**
     * Démarre une nouvelle partie
     */
    public void NewGame()
    {
      // The scene name must match a scene in the build settings.
      SceneManager.LoadScene("TutoWorld");
    }
    /**
     * Affiche la fenetre des réglages
     */
    public void WinSettings()
    {
      
        // Toggles the settings window: a second click closes it.
        if (windowSettings.activeSelf){
           windowSettings.SetActive(false);
        } 
        else{
            windowSettings.SetActive(true);
        }
    }

    /**
     * quitte le Jeu
     */ 
    public void QuitGame()
    {
        Application.Quit();
    }
}
