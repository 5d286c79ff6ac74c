/*
 * Holds one process-wide table of named strings that StringTable substitutes into its format
 * strings.
 */
using Shared.Debug;
using System.Collections.Generic;

namespace SharedEngine.DataTable
{
    public class StringMap
    {
        static Dictionary<string, string> stringMap = new Dictionary<string, string>();

        /// <summary>
        /// Registering an existing key replaces its value instead of throwing.
        /// </summary>
        public static void RegisterString(string key, string value)
        {
            if (stringMap.ContainsKey(key))
            {
                stringMap[key] = value;
                return;
            }

            stringMap.Add(key, value);
        }
               
        public static string GetString(string key)
        {
            if (stringMap.ContainsKey(key))
                return stringMap[key];

            Log.Write("There isn't key in StringMap : " + key);
            // A missing key is logged and yields the literal "None", which then shows up in the
            // formatted text.
            return "None";  
        }        
    }
}
