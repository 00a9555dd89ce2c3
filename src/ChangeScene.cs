/*
 * On player contact, fires the FadeIn trigger on the transition animator, waits one second, then
 * loads the scene named in sceneName.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
public class ChangeScene : MonoBehaviour
{
    public string sceneName;

    public Animator transitorScene;
    private void Start() 
    {
        // Start replaces any inspector value with the animator on the object found by this exact
        // name.
        transitorScene = GameObject.Find("TansitionScene").GetComponent<Animator>();
    }

    private void OnTriggerEnter2D(Collider2D other) 
    {
        if(other.CompareTag("Player"))
        {
            Debug.Log("Je charge la scene " + sceneName);
            StartCoroutine(LoadNextScene());
        }
    }

    public IEnumerator LoadNextScene()
    {
        transitorScene.SetTrigger("FadeIn");
        // The one-second wait lets the fade play before the new scene replaces this one.
        yield return new WaitForSeconds(1);
        SceneManager.LoadScene(sceneName);  
    }
}
