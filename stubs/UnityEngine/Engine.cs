// Stand-in for the Unity host: plays frames over the scene's objects, as the player loop does.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Engine
    {
        public static void PlayFrame()
        {
            foreach (MonoBehaviour behaviour in ActiveBehaviours())
            {
                if (!behaviour.started)
                {
                    behaviour.started = true;
                    behaviour.Call("Start");
                }
            }
            foreach (MonoBehaviour behaviour in ActiveBehaviours())
                behaviour.Call("Update");
        }

        // Destroys every object, as unloading the whole scene would.
        public static void Clear()
        {
            foreach (GameObject go in GameObject.scene.FindAll(go => go.transform.parent == null))
                Object.Destroy(go);
        }

        static List<MonoBehaviour> ActiveBehaviours()
        {
            List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
            foreach (GameObject go in GameObject.scene)
                if (go.activeInHierarchy)
                    foreach (Component component in go.components)
                        if (component is MonoBehaviour behaviour)
                            behaviours.Add(behaviour);
            return behaviours;
        }
    }
}
