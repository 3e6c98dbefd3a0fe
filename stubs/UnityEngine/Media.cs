// Stand-in for the Unity engine (not served by any registry): meshes, sound and sprites as plain
// data; nothing is drawn or heard.
namespace UnityEngine
{
    public class Mesh : Object
    {
        public Vector3[] vertices;
        public Vector2[] uv;
        public Vector4[] tangents;
        public int[] triangles;
        public Vector3[] normals;
    }

    public class MeshFilter : Component
    {
        public Mesh sharedMesh;
    }

    public class Sprite : Object { }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop;
        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
            Debug.Log("AudioSource plays " + (clip == null ? "nothing" : clip.name));
        }
    }
}
