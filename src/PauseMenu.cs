using UnityEngine;
using UnityEngine.SceneManagement;

public class PauseMenu : MonoBehaviour
{
    public GameObject menuPause;
    public GameObject winSetting;

    private void Update() 
    {
        // Escape always opens the pause menu and closes the settings window if it is showing, so
        // settings never stay over the game.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            menuPause.SetActive(true);
            if (winSetting.activeSelf == true)
            {
                winSetting.SetActive(false);
            }
        }
    }
    /**
     * Permet de quitter le jeu
     */
     public void QuitGame()
     {
        Application.Quit();
     }
     /**
      * permet de ce remetre dans le jeu
      */
     public void ResumeBtn()
     {
        menuPause.SetActive(false);
     }
     /**
      * affiche la fenetre de parametre
      */
     public void WinSettingBtn ()
     {
        winSetting.SetActive(true);
     }
    /**
     * charge la scene de menu principale
     */
    public void MainMenu()
    {
        // The scene name must match a scene in the build settings.
        SceneManager.LoadScene("MainMenu");
    }
}
