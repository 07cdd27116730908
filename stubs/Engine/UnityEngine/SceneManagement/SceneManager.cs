// Stands in for UnityEngine.SceneManagement.SceneManager. The engine's scene files are not written:
// the host names what builds each scene's objects in scenes.
using System;
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>
        /// The host's part: what builds each scene, by name.
        /// </summary>
        public static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();

        /// <summary>
        /// Destroys the objects of the scenes loaded (at the end of the frame), those kept by
        /// DontDestroyOnLoad excepted, and builds the scene; a scene not known is logged.
        /// </summary>
        public static void LoadScene(string sceneName)
        {
            foreach (GameObject gameObject in EngineLoop.GameObjects())
            {
                if (gameObject.transform.parent == null && !gameObject.keptOnLoad)
                {
                    Object.Destroy(gameObject);
                }
            }
            Action build;
            if (scenes.TryGetValue(sceneName, out build))
            {
                build();
            }
            else
            {
                Debug.LogError("Scene '" + sceneName + "' is not known");
            }
        }
    }
}
