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

        public static void LoadScene(string sceneName)
        {
            LoadScene(sceneName, LoadSceneMode.Single);
        }

        /// <summary>
        /// Single destroys the objects of the scenes loaded (at the end of the frame), those kept by
        /// DontDestroyOnLoad excepted; Additive keeps them. Then it builds the scene; a scene not
        /// known is logged.
        /// </summary>
        public static void LoadScene(string sceneName, LoadSceneMode mode)
        {
            foreach (GameObject gameObject in EngineLoop.GameObjects())
            {
                if (mode == LoadSceneMode.Single && gameObject.transform.parent == null && !gameObject.keptOnLoad)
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
