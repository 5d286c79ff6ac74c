using System.Collections.Generic;

namespace Shared.Table
{
    /// <summary>
    /// Every property a table of T is given is filed by ID and by Name, so the static lookups find it
    /// afterwards. A later entry with the same ID or Name replaces the earlier one.
    /// </summary>
    public class Table<T> where T : BaseProperty
    {
        static Dictionary<int, T> s_idMap = new Dictionary<int, T>();
        static Dictionary<string, T> s_nameMap = new Dictionary<string, T>();

        T[] dataList;

        protected T[] DataList
        {
            get { return dataList; }
            set
            {
                dataList = value;
                foreach (T property in value)
                {
                    s_idMap[property.ID] = property;
                    if (property.Name != null)
                        s_nameMap[property.Name] = property;
                }
            }
        }

        /// <summary>
        /// Null when no table has given that id.
        /// </summary>
        public static T GetProperty(int id)
        {
            T property;
            s_idMap.TryGetValue(id, out property);
            return property;
        }

        public static T GetProperty(string name)
        {
            T property;
            s_nameMap.TryGetValue(name, out property);
            return property;
        }
    }
}
