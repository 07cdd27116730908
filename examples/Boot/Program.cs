using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// The engine's part at start-up: the first scene's ApplicationStartup loads the Boot scene, whose
/// root object is the ApplicationRunner; then frames run (three seconds' worth). The engine's log
/// goes to the console. The Boot scene's screens are not written, so no view opens.
/// </summary>
public static class Program
{
    public static void Main()
    {
        SceneManager.scenes["Boot"] = () => new GameObject("ApplicationRunner").AddComponent<ApplicationRunner>();
        new GameObject("ApplicationStartup").AddComponent<ApplicationStartup>();
        for (int i = 0; i < 180; i++)
        {
            EngineLoop.Step();
        }
        ApplicationRunner runner = Object.FindObjectOfType<ApplicationRunner>();
        Debug.Log("After " + Time.frameCount + " frames: " + runner.currentState.GetType().Name);
    }
}
