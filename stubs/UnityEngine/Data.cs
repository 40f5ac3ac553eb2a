// Stand-in for the Unity engine's plain types and services that the scripts use: PlayerPrefs kept
// in a file, Debug to standard output, vectors, colours, audio, physics holders, attributes, the
// renderer's materials, and the Android Java bridge (AndroidJavaClass, AndroidJavaObject).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Kept in PlayerPrefs.txt beside the running program, read at first use and written on every
    /// change, one "key, type, value" line a key, tab-separated.
    /// </summary>
    public static class PlayerPrefs
    {
        static Dictionary<string, object> values;

        static string FilePath
        {
            get { return Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.txt"); }
        }

        static Dictionary<string, object> Values
        {
            get
            {
                if (values == null)
                {
                    values = new Dictionary<string, object>();
                    foreach (var line in File.Exists(FilePath) ? File.ReadAllLines(FilePath) : new string[0])
                    {
                        var parts = line.Split('\t');
                        values[parts[0]] = parts[1] == "int" ? int.Parse(parts[2]) : (object)parts[2];
                    }
                }
                return values;
            }
        }

        public static int GetInt(string key)
        {
            return Values.TryGetValue(key, out var value) && value is int i ? i : 0;
        }

        public static string GetString(string key)
        {
            return Values.TryGetValue(key, out var value) && value is string s ? s : "";
        }

        public static bool HasKey(string key)
        {
            return Values.ContainsKey(key);
        }

        public static void SetInt(string key, int value)
        {
            Set(key, value);
        }

        public static void SetString(string key, string value)
        {
            Set(key, value);
        }

        public static void DeleteAll()
        {
            Values.Clear();
            Save();
        }

        static void Set(string key, object value)
        {
            Values[key] = value;
            Save();
        }

        static void Save()
        {
            File.WriteAllLines(FilePath, values.Select(p => p.Key + "\t" + (p.Value is int ? "int" : "string") + "\t" + p.Value));
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }

        /// <summary>
        /// Writes to standard output exactly as Log does, while Unity marks it as an error in its
        /// log.
        /// </summary>
        public static void LogError(object message)
        {
            Console.WriteLine(message);
        }
    }

    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }
    }

    public struct Vector3
    {
        public float x, y, z;

        public static Vector3 zero
        {
            get { return new Vector3(0, 0, 0); }
        }

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 operator +(Vector3 a, Vector3 b)
        {
            return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        }

        public static Vector3 operator -(Vector3 a, Vector3 b)
        {
            return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        }
    }

    public struct Vector4
    {
        public float x, y, z, w;

        public Vector4(float x, float y, float z, float w)
        {
            this.x = x;
            this.y = y;
            this.z = z;
            this.w = w;
        }
    }

    public struct Quaternion
    {
        public float x, y, z, w;

        public static Quaternion identity
        {
            get { return new Quaternion(0, 0, 0, 1); }
        }

        public Quaternion(float x, float y, float z, float w)
        {
            this.x = x;
            this.y = y;
            this.z = z;
            this.w = w;
        }
    }

    public struct Color
    {
        public float r, g, b, a;

        public static Color white
        {
            get { return new Color(1, 1, 1, 1); }
        }

        public static Color yellow
        {
            get { return new Color(1, 0.92f, 0.016f, 1); }
        }

        public Color(float r, float g, float b, float a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }
    }

    public static class Mathf
    {
        public static float Abs(float f)
        {
            return Math.Abs(f);
        }

        public static float Clamp01(float value)
        {
            return Math.Clamp(value, 0, 1);
        }
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();

        /// <summary>
        /// max is exclusive.
        /// </summary>
        public static int Range(int min, int max)
        {
            return random.Next(min, max);
        }
    }

    public enum QualityLevel
    {
        Fastest, Fast, Simple, Good, Beautiful, Fantastic
    }

    public static class QualitySettings
    {
        public static QualityLevel currentLevel { get; set; }
    }

    public enum KeyCode
    {
        None, A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z, Space, Return, Escape
    }

    public class AudioClip : Object
    {
    }

    /// <summary>
    /// Plays nothing.
    /// </summary>
    public class AudioSource : Component
    {
        public AudioClip clip;

        public void Play()
        {
        }
    }

    public static class AudioListener
    {
        public static float volume = 1;
    }

    /// <summary>
    /// No physics runs: contacts come from the host through Engine.Contact.
    /// </summary>
    public class Rigidbody : Component
    {
        public bool isKinematic;
        public Vector3 velocity;
    }

    public class Collider : Component
    {
    }

    public class Collision
    {
        internal Collision(GameObject other)
        {
            gameObject = other;
        }

        public GameObject gameObject { get; }

        public Transform transform
        {
            get { return gameObject.transform; }
        }
    }

    public class Texture : Object
    {
    }

    /// <summary>
    /// Nothing is drawn: source and material tell what the last blit into it was.
    /// </summary>
    public class RenderTexture : Texture
    {
        public Texture source;
        public Material material;
    }

    public class Material : Object
    {
        readonly Dictionary<string, object> properties = new Dictionary<string, object>();

        public void SetFloat(string name, float value)
        {
            properties[name] = value;
        }

        /// <summary>
        /// A name that was never set throws KeyNotFoundException here; Unity's Material gives 0
        /// instead of throwing.
        /// </summary>
        public float GetFloat(string name)
        {
            return (float)properties[name];
        }

        public void SetVector(string name, Vector4 value)
        {
            properties[name] = value;
        }

        public Vector4 GetVector(string name)
        {
            return (Vector4)properties[name];
        }
    }

    public static class Graphics
    {
        public static void Blit(Texture source, RenderTexture dest, Material mat)
        {
            dest.source = source;
            dest.material = mat;
        }
    }

    public abstract class PropertyAttribute : Attribute
    {
    }

    public sealed class SerializeField : Attribute
    {
    }

    public sealed class HideInInspector : Attribute
    {
    }

    public sealed class ExecuteInEditMode : Attribute
    {
    }

    public sealed class ContextMenu : Attribute
    {
        public ContextMenu(string itemName)
        {
        }
    }

    public sealed class AddComponentMenu : Attribute
    {
        public AddComponentMenu(string menuName)
        {
        }
    }

    public sealed class RequireComponent : Attribute
    {
        /// <summary>
        /// The required type is not stored; Unity uses it to add that component along with this
        /// one.
        /// </summary>
        public RequireComponent(Type requiredComponent)
        {
        }
    }

    /// <summary>
    /// A Java object or class, stood in for by a class of that full name in this assembly: its
    /// public static fields and methods are reached by name.
    /// </summary>
    public class AndroidJavaObject
    {
        readonly Type type;

        /// <summary>
        /// args are ignored and no constructor runs: the object stands for the class itself, so
        /// only static members can be reached, unlike Unity, which builds a Java object with these
        /// arguments.
        /// </summary>
        public AndroidJavaObject(string className, params object[] args)
        {
            type = typeof(AndroidJavaObject).Assembly.GetType(className)
                ?? throw new Exception("java.lang.ClassNotFoundException: " + className);
        }

        public T GetStatic<T>(string fieldName)
        {
            return (T)type.GetField(fieldName, BindingFlags.Public | BindingFlags.Static).GetValue(null);
        }

        public void CallStatic(string methodName, params object[] args)
        {
            CallStatic<object>(methodName, args);
        }

        public ReturnType CallStatic<ReturnType>(string methodName, params object[] args)
        {
            var method = type.GetMethod(methodName, BindingFlags.Public | BindingFlags.Static)
                ?? throw new Exception("java.lang.NoSuchMethodError: " + methodName);
            return (ReturnType)method.Invoke(null, args);
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className)
        {
        }
    }
}
