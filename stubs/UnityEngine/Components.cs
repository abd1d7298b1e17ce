// Stand-in for Unity's UnityEngine (camera, rendering, sound and 2D physics components); not Unity's code.
// Written from what this project's scripts call: there is no renderer, sound device or physics engine.
using System;
using System.Linq;

namespace UnityEngine
{
    // Orthographic, at its transform's position, looking along +z.
    public class Camera : Component
    {
        public float orthographicSize = 5, aspect = 16f / 9;

        public static Camera main => GameObject.all.Where(g => g.tag == "MainCamera" && g.activeInHierarchy)
            .Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null);

        public Vector3 WorldToViewportPoint(Vector3 p)
        {
            Vector3 c = transform.position;
            return new Vector3((p.x - c.x) / (2 * orthographicSize * aspect) + 0.5f, (p.y - c.y) / (2 * orthographicSize) + 0.5f, p.z - c.z);
        }

        public Vector3 ViewportToWorldPoint(Vector3 v)
        {
            Vector3 c = transform.position;
            return new Vector3(c.x + (v.x - 0.5f) * 2 * orthographicSize * aspect, c.y + (v.y - 0.5f) * 2 * orthographicSize, c.z + v.z);
        }
    }

    public class Light : Component { public Color color = new Color(1, 1, 1); }

    public class SpriteRenderer : Component { public Color color = new Color(1, 1, 1); }

    public class TextMesh : Component
    {
        public string text;
        public Color color = new Color(1, 1, 1);
    }

    public class LineRenderer : Component
    {
        readonly Vector3[] positions = new Vector3[2];
        public void SetPosition(int index, Vector3 position) => positions[index] = position;
        public Vector3 GetPosition(int index) => positions[index];
    }

    public class Animator : Component
    {
        // The stand-in's own: the state last played.
        public string stateName;
        public void Play(string stateName) => this.stateName = stateName;
    }

    public enum FFTWindow { Rectangular }

    // Stands in for the sound device too: the host sets the spectrum that it hears.
    public class AudioSource : Component
    {
        public float pitch = 1;
        public Audio.AudioMixerGroup outputAudioMixerGroup;
        public float[] spectrum = new float[0];

        public void GetSpectrumData(float[] samples, int channel, FFTWindow window)
        {
            Array.Clear(samples, 0, samples.Length);
            Array.Copy(spectrum, samples, Math.Min(spectrum.Length, samples.Length));
        }
    }

    // The stand-in's plain geometry: a circle of radius (set by the host) round its transform's position.
    public class Collider2D : Component { public float radius = 0.5f; }

    public class EdgeCollider2D : Collider2D { public Vector2[] points; }

    public struct RaycastHit2D
    {
        public Collider2D collider;
        public Vector2 point;
    }

    public struct LayerMask
    {
        public int value;
        public static implicit operator int(LayerMask mask) => mask.value;
        public static implicit operator LayerMask(int value) => new LayerMask { value = value };
    }

    public static class Physics2D
    {
        // The nearest collider on a layer in the mask whose circle the ray meets within distance.
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance, int layerMask)
        {
            float length = (float)Math.Sqrt(direction.x * direction.x + direction.y * direction.y);
            float dx = direction.x / length, dy = direction.y / length;
            RaycastHit2D nearest = new RaycastHit2D();
            foreach (GameObject g in GameObject.all.Where(g => g.activeInHierarchy && (layerMask & 1 << g.layer) != 0))
                foreach (Collider2D c in g.components.OfType<Collider2D>())
                {
                    Vector3 center = c.transform.position;
                    float fx = origin.x - center.x, fy = origin.y - center.y;
                    float b = fx * dx + fy * dy, outside = fx * fx + fy * fy - c.radius * c.radius, disc = b * b - outside;
                    if (disc < 0) continue;
                    float t = outside <= 0 ? 0 : -b - (float)Math.Sqrt(disc);
                    if (t < 0 || t > distance) continue;
                    distance = t;
                    nearest = new RaycastHit2D { collider = c, point = new Vector2(origin.x + dx * t, origin.y + dy * t) };
                }
            return nearest;
        }
    }
}

namespace UnityEngine.Audio
{
    public class AudioMixer : Object
    {
        readonly System.Collections.Generic.Dictionary<string, float> values = new System.Collections.Generic.Dictionary<string, float>();

        public bool SetFloat(string name, float value)
        {
            values[name] = value;
            return true;
        }

        public bool GetFloat(string name, out float value) => values.TryGetValue(name, out value);
    }

    public class AudioMixerGroup : Object { public AudioMixer audioMixer; }
}
