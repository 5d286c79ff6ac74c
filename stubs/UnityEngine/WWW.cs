// A plain stand-in for the Unity engine, which does not run here: WWW reads a local file, named by a
// path or a file:// URL, at once.
using System;
using System.IO;

namespace UnityEngine
{
    public class WWW
    {
        public string text;
        public string error;
        public bool isDone;

        public WWW(string url)
        {
            try
            {
                text = File.ReadAllText(url.StartsWith("file://") ? new Uri(url).LocalPath : url);
            }
            catch (Exception e)
            {
                error = e.Message;
            }
            isDone = true;
        }
    }
}
