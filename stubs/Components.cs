// stand-in for Unity's rendering, animation, audio and UI components: each keeps the state the
// scripts set (colours, materials, clips, sounds playing) and draws or plays nothing
namespace UnityEngine
{
    public class Material : Object
    {
        public Material(string name) => this.name = name;
    }

    public class Sprite : Object
    {
        public Sprite(string name) => this.name = name;
    }

    public class Renderer : Behaviour
    {
        public Material material;
    }

    public class MeshRenderer : Renderer { }

    public class TrailRenderer : Renderer { }

    public class Light : Behaviour
    {
        public Color color = Color.white;
    }

    public class Camera : Behaviour
    {
        public float fieldOfView = 60;
        public float orthographicSize = 5;
    }

    public class Canvas : Behaviour { }

    public class Animator : Behaviour
    {
        public string state;
        public void Play(string stateName) => state = stateName;
    }

    public class Animation : Behaviour
    {
        public string clip;
        public void Play(string animation) => clip = animation;
    }

    public class AudioSource : Behaviour
    {
        public bool isPlaying;
        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
    }

    public class Image : Behaviour
    {
        public Color color = Color.white;
        public Sprite sprite;
    }
}
