// Headless stand-in of the Unity engine: assets (TextAsset, Texture, Texture2D, Sprite, Mesh, Material,
// Shader, AssetBundle) and Resources.Load from src/Resources. Art the project doesn't ship loads as a
// blank placeholder.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace UnityEngine
{
    public enum TextureFormat
    {
        Alpha8 = 1,
        RGB24 = 3,
        RGBA32 = 4,
        ARGB32 = 5
    }

    public enum FilterMode
    {
        Point = 0,
        Bilinear = 1,
        Trilinear = 2
    }

    public class TextAsset : Object
    {
        private readonly byte[] _bytes;

        public TextAsset() : this("") { }

        public TextAsset(string text) { _bytes = Encoding.UTF8.GetBytes(text ?? ""); }

        internal TextAsset(byte[] bytes) { _bytes = bytes ?? new byte[0]; }

        public string text
        {
            get
            {
                // a UTF-8 byte order mark is not part of the text
                if (_bytes.Length >= 3 && _bytes[0] == 0xEF && _bytes[1] == 0xBB && _bytes[2] == 0xBF)
                    return Encoding.UTF8.GetString(_bytes, 3, _bytes.Length - 3);
                return Encoding.UTF8.GetString(_bytes);
            }
        }

        public byte[] bytes { get { return _bytes; } }

        public override string ToString() { return text; }
    }

    public class Texture : Object
    {
        public virtual int width { get; set; }
        public virtual int height { get; set; }
        public FilterMode filterMode { get; set; } = FilterMode.Bilinear;
    }

    public sealed class Texture2D : Texture
    {
        private Color[] pixels;
        private int w, h;

        public Texture2D(int width, int height) : this(width, height, TextureFormat.RGBA32, true) { }

        public Texture2D(int width, int height, TextureFormat format, bool mipmap)
        {
            w = Math.Max(0, width);
            h = Math.Max(0, height);
            this.format = format;
            pixels = new Color[w * h];
        }

        public override int width { get { return w; } set { } }
        public override int height { get { return h; } set { } }
        public TextureFormat format { get; private set; }

        public Color GetPixel(int x, int y)
        {
            if (w == 0 || h == 0) return Color.clear;
            // Out-of-range coordinates are always clamped to the edge in this stub, while Unity
            // clamps or repeats them according to the texture's wrap mode, which is Repeat by
            // default; a zero-sized texture gives Color.clear.
            x = Mathf.Clamp(x, 0, w - 1);
            y = Mathf.Clamp(y, 0, h - 1);
            return pixels[y * w + x];
        }

        public void SetPixel(int x, int y, Color color)
        {
            if (x < 0 || y < 0 || x >= w || y >= h) return;
            pixels[y * w + x] = color;
        }

        public Color[] GetPixels() { return (Color[])pixels.Clone(); }

        public Color[] GetPixels(int x, int y, int blockWidth, int blockHeight)
        {
            if (x < 0 || y < 0 || blockWidth < 0 || blockHeight < 0 || x + blockWidth > w || y + blockHeight > h)
                throw new UnityException("Texture rectangle is out of bounds (" + x + " + " + blockWidth + " > " + w + ")");
            Color[] block = new Color[blockWidth * blockHeight];
            for (int j = 0; j < blockHeight; j++)
                Array.Copy(pixels, (y + j) * w + x, block, j * blockWidth, blockWidth);
            return block;
        }

        public void SetPixels(Color[] colors)
        {
            if (colors == null || colors.Length != pixels.Length) throw new ArgumentException("Array size must be at least width*height");
            Array.Copy(colors, pixels, pixels.Length);
        }

        /// <summary>
        /// This is an empty body in this stub: Unity uploads the pixel changes to the GPU here,
        /// while headless the pixel array is already the only copy.
        /// </summary>
        public void Apply() { }

        public void Apply(bool updateMipmaps) { }

        public bool Resize(int width, int height)
        {
            w = width;
            h = height;
            pixels = new Color[w * h];
            return true;
        }

        // Reads the size of a PNG or JPEG; the pixels stay blank (nothing is drawn headless).
        public bool LoadImage(byte[] data)
        {
            int iw, ih;
            if (!ImageSize(data, out iw, out ih)) return false;
            Resize(iw, ih);
            return true;
        }

        internal static bool ImageSize(byte[] d, out int width, out int height)
        {
            width = height = 0;
            if (d == null || d.Length < 24) return false;
            if (d[0] == 0x89 && d[1] == 'P' && d[2] == 'N' && d[3] == 'G')
            {
                width = (d[16] << 24) | (d[17] << 16) | (d[18] << 8) | d[19];
                height = (d[20] << 24) | (d[21] << 16) | (d[22] << 8) | d[23];
                return true;
            }
            if (d[0] == 0xFF && d[1] == 0xD8)
            {
                int i = 2;
                while (i + 9 < d.Length)
                {
                    if (d[i] != 0xFF) { i++; continue; }
                    byte marker = d[i + 1];
                    int len = (d[i + 2] << 8) | d[i + 3];
                    if (marker >= 0xC0 && marker <= 0xCF && marker != 0xC4 && marker != 0xC8 && marker != 0xCC)
                    {
                        height = (d[i + 5] << 8) | d[i + 6];
                        width = (d[i + 7] << 8) | d[i + 8];
                        return true;
                    }
                    i += 2 + len;
                }
            }
            return false;
        }
    }

    public sealed class Sprite : Object
    {
        public Texture2D texture { get; private set; }
        public Rect rect { get; private set; }
        public Rect textureRect { get; private set; }
        public Vector2 pivot { get; private set; }
        /// <summary>
        /// Bounds here are in pixels and centred on the origin, ignoring the pivot and pixels per
        /// unit; Unity's bounds are in world units, the rect divided by pixelsPerUnit (100 by
        /// default for Sprite.Create) and placed relative to the pivot.
        /// </summary>
        public Bounds bounds { get { return new Bounds(Vector3.zero, new Vector3(rect.width, rect.height, 0f)); } }

        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
        {
            if (texture == null) throw new ArgumentNullException("texture");
            if (rect.x < 0 || rect.y < 0 || rect.xMax > texture.width || rect.yMax > texture.height)
                throw new ArgumentException("Could not create sprite: the rectangle is outside the texture.");
            return new Sprite { texture = texture, rect = rect, textureRect = rect, pivot = pivot };
        }
    }

    public sealed class Mesh : Object
    {
        public Bounds bounds { get; set; }
    }

    public sealed class Shader : Object
    {
        private static readonly Dictionary<string, Shader> shaders = new Dictionary<string, Shader>();

        public static Shader Find(string name)
        {
            Shader s;
            // Any name gives a shader in this stub, made and cached on first request, unlike
            // Unity, where Shader.Find returns null for a shader it doesn't know.
            if (!shaders.TryGetValue(name, out s) || s == null)
            {
                s = new Shader();
                s.name = name;
                shaders[name] = s;
            }
            return s;
        }
    }

    public class Material : Object
    {
        public Material(Shader shader) { this.shader = shader; }

        public Material(Material source)
        {
            if (source == null) return;
            shader = source.shader;
            mainTexture = source.mainTexture;
            color = source.color;
            name = source.RawName;
        }

        internal Material() { }

        public Shader shader { get; set; }
        public Texture mainTexture { get; set; }
        public Color color { get; set; } = Color.white;
        public int renderQueue { get; set; } = 3000;

        private readonly Dictionary<string, Texture> textures = new Dictionary<string, Texture>();
        private readonly Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();

        public void SetTexture(string name, Texture value)
        {
            if (name == "_MainTex") mainTexture = value;
            else textures[name] = value;
        }

        public Texture GetTexture(string name)
        {
            Texture t;
            return name == "_MainTex" ? mainTexture : textures.TryGetValue(name, out t) ? t : null;
        }

        public void SetTextureOffset(string name, Vector2 value) { offsets[name] = value; }

        public Vector2 GetTextureOffset(string name)
        {
            Vector2 v;
            return offsets.TryGetValue(name, out v) ? v : Vector2.zero;
        }
    }

    public sealed class AssetBundle : Object
    {
        private readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();

        public Object LoadAsset(string name)
        {
            return LoadAsset(name, typeof(Object));
        }

        public Object LoadAsset(string name, Type type)
        {
            Object o;
            // Nothing in this stub adds to assets, so every lookup gives null, unlike Unity, which
            // reads the named asset from the bundle's contents.
            return name != null && assets.TryGetValue(name, out o) && type.IsInstanceOfType(o) ? o : null;
        }

        public T LoadAsset<T>(string name) where T : Object
        {
            return LoadAsset(name, typeof(T)) as T;
        }

        public void Unload(bool unloadAllLoadedObjects)
        {
            if (unloadAllLoadedObjects)
                foreach (Object o in assets.Values) Object.DestroyImmediate(o);
            assets.Clear();
            isDestroyed = true;
        }
    }

    public static class Resources
    {
        private static readonly Dictionary<string, Object> cache = new Dictionary<string, Object>();
        private static string _path;

        private static readonly string[] textExtensions = { ".txt", ".json", ".xml", ".csv", ".plist", ".bytes", ".html", ".htm", ".yaml", ".yml", ".fnt" };
        private static readonly string[] imageExtensions = { ".png", ".jpg", ".jpeg" };

        /// <summary>Where Resources.Load reads (src/Resources unless the host sets it).</summary>
        public static string ResourcesPath
        {
            get { return _path ?? (_path = Path.Combine(Application.ProjectSourcePath, "Resources")); }
            set { _path = value; cache.Clear(); }
        }

        internal static void Clear() { cache.Clear(); }

        public static Object Load(string path)
        {
            return Load(path, typeof(Object));
        }

        public static T Load<T>(string path) where T : Object
        {
            return Load(path, typeof(T)) as T;
        }

        public static Object Load(string path, Type systemTypeInstance)
        {
            if (path == null) return null;
            Type type = systemTypeInstance ?? typeof(Object);
            // A prefab is one asset whether it is asked for as an Object or as a GameObject.
            string key = (type == typeof(GameObject) ? typeof(Object) : type).FullName + "|" + path;
            Object cached, found;
            if (cache.TryGetValue(key, out cached) && cached != null && type.IsInstanceOfType(cached)) return cached;
            // A path with no file still gives a blank placeholder of the asked type (except
            // TextAsset, see Blank), unlike Unity, where Resources.Load returns null for an asset
            // it can't find.
            found = LoadFile(path, type) ?? Blank(path, type);
            if (found != null && cached == null) cache[key] = found;
            return found;
        }

        /// <summary>
        /// This frees nothing and returns an operation that is already done, unlike Unity, which
        /// unloads unreferenced assets in the background.
        /// </summary>
        public static AsyncOperation UnloadUnusedAssets() { return new AsyncOperation { isDone = true }; }

        private static string FindFile(string path)
        {
            string full = Path.Combine(ResourcesPath, path.Replace('\\', '/'));
            string dir = Path.GetDirectoryName(full);
            string stem = Path.GetFileName(full);
            if (!Directory.Exists(dir)) return null;
            return Directory.GetFiles(dir, stem + ".*")
                .Where(f => !f.EndsWith(".meta", StringComparison.OrdinalIgnoreCase) && Path.GetFileNameWithoutExtension(f) == stem)
                .OrderBy(f => f)
                .FirstOrDefault();
        }

        private static Object LoadFile(string path, Type type)
        {
            string file = FindFile(path);
            if (file == null) return null;
            string ext = Path.GetExtension(file).ToLowerInvariant();
            string name = Path.GetFileNameWithoutExtension(file);
            if (imageExtensions.Contains(ext))
            {
                Texture2D tex = new Texture2D(0, 0);
                tex.LoadImage(File.ReadAllBytes(file));
                tex.name = name;
                if (type.IsAssignableFrom(typeof(Texture2D))) return tex;
                if (type == typeof(Sprite)) { Sprite s = Sprite.Create(tex, new Rect(0, 0, tex.width, tex.height), new Vector2(0.5f, 0.5f)); s.name = name; return s; }
                return null;
            }
            if (textExtensions.Contains(ext) && type.IsAssignableFrom(typeof(TextAsset)))
            {
                TextAsset t = new TextAsset(File.ReadAllBytes(file));
                t.name = name;
                return t;
            }
            return null;
        }

        // A prefab or piece of art the project doesn't ship: a blank placeholder of the kind asked for.
        // Data (a TextAsset) is not made up: missing data loads as null.
        private static Object Blank(string path, Type type)
        {
            string name = Path.GetFileName(path);
            if (type == typeof(TextAsset)) return null;
            if (type == typeof(Object) || type == typeof(GameObject))
                return Placeholders.NewAsset(name);
            if (typeof(Component).IsAssignableFrom(type))
            {
                GameObject go = Placeholders.NewAsset(name);
                return go.GetComponent(type);
            }
            Object blank;
            if (type == typeof(Texture) || type == typeof(Texture2D)) blank = new Texture2D(2, 2);
            else if (type == typeof(Sprite)) blank = Sprite.Create(new Texture2D(2, 2), new Rect(0, 0, 2, 2), new Vector2(0.5f, 0.5f));
            else if (type == typeof(Material)) blank = new Material(Shader.Find("Unlit/Transparent Colored"));
            else if (type == typeof(Shader)) blank = Shader.Find(path);
            else if (!type.IsAbstract && typeof(Object).IsAssignableFrom(type) && type.GetConstructor(Type.EmptyTypes) != null) blank = (Object)Activator.CreateInstance(type);
            else return null;
            blank.name = name;
            return blank;
        }
    }
}
