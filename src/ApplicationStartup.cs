/*
 * When no ApplicationRunner exists in the loaded scenes, loads the "Boot" scene; either way, it
 * then removes its own game object.
 */
using UnityEngine;


public class ApplicationStartup : MonoBehaviour 
{
    private ApplicationRunner runner
    {
        get {return GameObject.FindObjectOfType(typeof(ApplicationRunner)) as ApplicationRunner;}
    }

    void Start()
    {
        if(runner == null)
        {
            UnityEngine.SceneManagement.SceneManager.LoadScene("Boot");
        }
        Dispose();
    }
	
    void Dispose()
    {
        Destroy(gameObject);
    }
}
