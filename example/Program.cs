/*
 * Hosts the engine code in a console run. Arguments set the language and register StringMap
 * values. Two files are reserved with AssetBundleLoaderManager and pumped through Update, and
 * their callbacks fill a StringTable and a BitmapFont's glyphs and materials. Each string is then
 * read back by name, turned into a text mesh and printed. Last, a CameraScroll is driven by hand:
 * Start is sent first, then LateUpdate once per fixed-length frame while its target moves.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using SharedEngine.Config;
using SharedEngine.DataTable;
using SharedEngine.Resource;
using SharedEngine.UI;
using UnityEngine;

namespace SharedEngine.Example
{
    /// <summary>
    /// Plays Unity's part: loads a string table and a compiled font table, builds a text mesh for
    /// each string, and runs a camera that follows a target for a few frames.
    /// </summary>
    class Program
    {
        static int Main(string[] args)
        {
            // Exit codes are 2 for too few arguments, 1 when either file fails to load, and 0
            // otherwise.
            if (args.Length < 2)
            {
                Console.Error.WriteLine("usage: Example StringTable.xml CompiledFontTable.xml [Korean|Japanese|Chinese|English] [key=value ...]");
                return 2;
            }

            // This is set before the arguments are read, so English is the default and a language
            // argument can still override it.
            Language.Type = LanguageType.English;
            foreach (string arg in args.Skip(2))
            {
                // Splitting into at most two parts keeps any later '=' in the value, so "a=b=c"
                // registers key a with value b=c. An argument without '=' must be an exact
                // LanguageType name, or Enum.Parse throws.
                string[] pair = arg.Split('=', 2);
                if (pair.Length == 2)
                    StringMap.RegisterString(pair[0], pair[1]);
                else
                    Language.Type = Enum.Parse<LanguageType>(arg);
            }

            bool failed = false;
            // Both callbacks pass through this check, so one failed read sets failed but still
            // lets the other file load.
            bool Readable(WWW www)
            {
                if (www.error == null)
                    return true;
                Console.Error.WriteLine(www.error);
                failed = true;
                return false;
            }

            StringTable stringTable = null;
            BitmapFont font = new GameObject("Font").AddComponent<BitmapFont>();

            AssetBundleLoaderManager.ReserveToLoadResource(args[0], (key, www) =>
            {
                if (Readable(www))
                    stringTable = (StringTable)new XmlSerializer(typeof(StringTable)).Deserialize(new StringReader(www.text));
            });
            AssetBundleLoaderManager.ReserveToLoadResource(args[1], (key, www) =>
            {
                if (!Readable(www))
                    return;
                font.GlyphList = (GlyphList)new XmlSerializer(typeof(GlyphList)).Deserialize(new StringReader(www.text));
                // There is one material per image map, from 0 up to the highest ImageMapIndex
                // used, so glyphs on maps 0 and 2 give three materials. An empty LetterList makes
                // Max throw.
                font.Materials = new Material[font.GlyphList.LetterList.Max(glyph => glyph.ImageMapIndex) + 1];
                for (int index = 0; index < font.Materials.Length; ++index)
                    font.Materials[index] = new Material();
            });
            // Update runs at least once and repeats until IsExistLoadingResource turns true. In
            // the loader tests that happens only after every reserved callback has run.
            do
                AssetBundleLoaderManager.Update();
            while (!AssetBundleLoaderManager.IsExistLoadingResource);

            // After a failure, stringTable or the font may be unset.
            if (failed)
                return 1;

            foreach (StringProperty property in stringTable.StringList)
            {
                // GetString leaves size and text unchanged for an unknown name, so these starting
                // values would be printed.
                int size = 0;
                string text = "";
                StringTable.GetString(property.Name, ref size, ref text);
                Console.WriteLine("{0} {1}: \"{2}\" size {3}", property.ID, property.Name, text, size);

                Mesh mesh = font.CreateTextMesh(text, size, 1.0f, TextAlignType.Left);
                // DefaultIfEmpty supplies one zero vector for a mesh with no vertices, such as one
                // built from empty text, so Min and Max do not throw. The printed count still uses
                // the real array.
                Vector3[] vertices = mesh.vertices.DefaultIfEmpty().ToArray();
                Console.WriteLine("  mesh: {0} vertices, triangles per submesh {1}, left {2} right {3} top {4} bottom {5}",
                    mesh.vertices.Length,
                    string.Join("/", Enumerable.Range(0, mesh.subMeshCount).Select(index => mesh.GetTriangles(index).Length / 3)),
                    vertices.Min(v => v.x), vertices.Max(v => v.x), vertices.Max(v => v.y), vertices.Min(v => v.y));
            }

            GameObject cameraObject = new GameObject("Camera");
            cameraObject.transform.position = new Vector3(0.0f, 0.0f, -30.0f);
            cameraObject.AddComponent<Camera>();
            CameraScroll scroll = cameraObject.AddComponent<CameraScroll>();
            BoxCollider bounds = new GameObject("Bounds").AddComponent<BoxCollider>();
            bounds.transform.position = new Vector3(0.0f, 0.0f, 10.0f);
            bounds.size = new Vector3(40.0f, 20.0f, 1.0f);
            scroll.Bounds = bounds;
            GameObject target = new GameObject("Target");

            // Start is sent with the camera at z -30 and before any target is set, the same order
            // the camera tests use.
            scroll.SendMessage("Start");
            scroll.Target = target.transform;
            Time.deltaTime = 1.0f / 60.0f;
            for (int frame = 1; frame <= 8; ++frame)
            {
                // The target moves 5 units right each frame and reaches x 40 on frame 8, while the
                // camera springs after it.
                target.transform.position = new Vector3(frame * 5.0f, 0.0f, 0.0f);
                scroll.SendMessage("LateUpdate");
                Console.WriteLine("frame {0}: target {1} camera {2}", frame, target.transform.position, cameraObject.transform.position);
            }
            // With these bounds, the camera tests put a target at x 40 at camera x 20 − 10·tan
            // 30°, about 14.23, so the view's right edge meets the bounds.
            scroll.SetTargetAtOnce(target.transform);
            Console.WriteLine("at once: camera {0}, the view held inside the bounds", cameraObject.transform.position);
            return 0;
        }
    }
}
