// Part of the plain stand-in for the Unity engine: the UI, AI and scene parts that src/ calls.
// No rendering, no nav mesh; a loaded scene is empty, since scenes are not written.
namespace UnityEngine.UI
{
    /// <summary>
    /// value stays within minValue..maxValue.
    /// </summary>
    public class Slider : MonoBehaviour
    {
        public float minValue = 0;
        public float maxValue = 1;
        float current;

        public float value
        {
            get => current;
            set => current = Mathf.Clamp(value, minValue, maxValue);
        }
    }

    public class Text : MonoBehaviour
    {
        public string text;
    }
}

namespace UnityEngine.UIElements
{
    // Nothing here is called; StoreSystem only names the namespace.
    internal static class Placeholder { }
}

namespace UnityEngine.AI
{
    /// <summary>
    /// Walks its object straight towards the destination at speed, each frame.
    /// </summary>
    public class NavMeshAgent : Behaviour
    {
        public float speed = 3.5f;
        Vector3 destination;
        bool hasDestination;

        public bool SetDestination(Vector3 target)
        {
            destination = target;
            hasDestination = true;
            return true;
        }

        void Update()
        {
            if (!hasDestination) return;
            var way = destination - transform.position;
            float step = speed * Time.deltaTime;
            transform.position = way.magnitude <= step ? destination : transform.position + way.normalized * step;
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>
        /// Unloads the current scene's objects and records which scene is loaded.
        /// </summary>
        public static void LoadScene(string sceneName)
        {
            Host.objects.Clear();
            Host.loadedScene = sceneName;
        }
    }
}
