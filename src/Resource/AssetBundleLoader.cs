using UnityEngine;

namespace SharedEngine.Resource
{
    /// <summary>
    /// Callback passed, together with a key, to each loader that ReserveToLoadResource builds.
    /// </summary>
    public delegate void ExecuteDelegate(string key, WWW assetBundleLoader);
}
