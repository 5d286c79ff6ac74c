/*
 * Queues loaders in static lists and runs at most s_processCount (5) of them at once. Update polls
 * the running loaders first and drops the finished ones, then promotes reserved ones, so a newly
 * promoted loader is first polled on the next Update. Nothing advances unless Update is called.
 */
using System;
using Shared.Debug;
using UnityEngine;
using System.Collections.Generic;

namespace SharedEngine.Resource
{
    public class AssetBundleLoaderManager
    {
        static List<AssetBundleLoader> s_reserveList = new List<AssetBundleLoader>();
        static List<AssetBundleLoader> s_processingList = new List<AssetBundleLoader>();

        static int s_processCount = 5;

        /// <summary>
        /// True only when both the reserve list and the processing list are empty.
        /// </summary>
        public static bool IsExistLoadingResource
        {
            get
            {
                if (s_reserveList.Count == 0)
                    return 0 == s_processingList.Count;

                return false;
            }
        }

        public static void ReserveToLoadResource(AssetBundleLoader resourceLoader)
        {
            // A null loader is ignored.
            if (resourceLoader == null)
                return;

            s_reserveList.Add(resourceLoader);
        }

        public static void ReserveToLoadResource(string key, ExecuteDelegate callback)
        {
            AssetBundleLoader resourceLoader = new AssetBundleLoader(key, callback);
            ReserveToLoadResource(resourceLoader);
        }

        public static void Update()
        {
            ProcessToLoad();
            ProcessToReserve();
        }

        private static void ProcessToLoad()
        {
            if (s_processingList.Count == 0)
                return;

            foreach (var loader in s_processingList)
                loader.Process();

            // Finished loaders are removed after the loop, because removing them inside the
            // foreach would throw.
            s_processingList.RemoveAll(loader => loader.IsDone);
        }

        private static void ProcessToReserve()
        {
            if (s_reserveList.Count == 0)
                return;

            // Promotes reserved loaders in list order until s_processCount are running.
            for (int i = 0; i < s_reserveList.Count; ++i)
            {
                // Example: 7 reserved and 3 running promotes 2, which leaves 5 reserved.
                if (s_processCount <= s_processingList.Count)
                    break;

                s_processingList.Add(s_reserveList[i]);
            }

            // An entry leaves the reserve list as soon as it is added above.
            s_reserveList.RemoveAll(loader => s_processingList.Contains(loader));
        }
    }
}
