using UnityEngine;

namespace SharedEngine.Resource
{
    /// <summary>
    /// Callback passed, together with a key, to each loader that ReserveToLoadResource builds.
    /// </summary>
    public delegate void ExecuteDelegate(string key, WWW assetBundleLoader);

    /// <summary>
    /// Loads one key through WWW and hands it to the callback once.
    /// </summary>
    public class AssetBundleLoader
    {
        string m_key;
        ExecuteDelegate m_callback;
        WWW m_www;
        bool m_isDone;

        public AssetBundleLoader(string key, ExecuteDelegate callback)
        {
            m_key = key;
            m_callback = callback;
        }

        public bool IsDone
        {
            get { return m_isDone; }
        }

        /// <summary>
        /// The first call starts the load.
        /// </summary>
        public void Process()
        {
            if (m_www == null)
                m_www = new WWW(m_key);

            if (!m_www.isDone)
                return;

            m_callback(m_key, m_www);
            m_isDone = true;
        }
    }
}
