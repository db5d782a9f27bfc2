// Stand-in of the Unity engine: SceneManager. Scenes are built in code by the builder the host registers.
using System;

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    public static class SceneManager
    {
        // The host's scene builder: called with the scene's name to create its objects.
        public static Action<string> Builder;

        private static Scene activeScene;

        public static Scene GetActiveScene()
        {
            return activeScene;
        }

        // Destroys every root object of the current scene, then builds the named one; Awake and OnEnable
        // of the new scene's objects are called once the builder has returned, in creation order.
        public static void LoadScene(string sceneName)
        {
            if (Builder == null)
            {
                throw new InvalidOperationException("No scene builder registered (SceneManager.Builder).");
            }
            foreach (GameObject go in Engine.objects.ToArray())
            {
                if (!go.destroyed && (object)go.transform.parentTransform == null)
                {
                    Object.Destroy(go);
                }
            }
            activeScene.name = sceneName;
            Engine.deferring = true;
            try
            {
                Builder(sceneName);
            }
            finally
            {
                Engine.deferring = false;
            }
            Engine.WakeAll();
        }
    }
}
