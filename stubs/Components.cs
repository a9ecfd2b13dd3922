// Stand-in for Unity's built-in components and assets that src/ uses: Sprite, SpriteRenderer,
// MeshRenderer, LineRenderer, ParticleSystem, AudioSource, UI.Image and the EventSystems namespace.
// Nothing is drawn or heard; each keeps the state that the scripts set and read.
namespace UnityEngine
{
    /// <summary>A blank placeholder picture that has only a name.</summary>
    public sealed class Sprite : Object
    {
        public Sprite(string name) { this.name = name; }
    }

    public class Renderer : Component
    {
        public bool enabled = true;
    }

    public sealed class MeshRenderer : Renderer { }

    public sealed class SpriteRenderer : Renderer
    {
        public Sprite sprite;
    }

    public sealed class LineRenderer : Renderer
    {
        Vector3[] Points = new Vector3[0];
        public bool useWorldSpace = true;
        public int positionCount
        {
            get => Points.Length;
            set => System.Array.Resize(ref Points, value);
        }
        public void SetPosition(int index, Vector3 position) { Points[index] = position; }
    }

    public sealed class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }
        public void Play() { isPlaying = true; }
    }

    public sealed class AudioSource : Behaviour
    {
        public bool isPlaying { get; private set; }
        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }
    }
}

namespace UnityEngine.UI
{
    public sealed class Image : Behaviour
    {
        public Sprite sprite;
        public Color color = Color.white;
        public float fillAmount = 1;
    }
}

namespace UnityEngine.EventSystems
{
    public sealed class EventSystem : Behaviour { }
}
