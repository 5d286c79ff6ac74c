/*
 * Maps XML rows of localized strings to text in the active language, optionally filling {0} and
 * {1} placeholders from StringMap values named by the row's Parameter1 and Parameter2. The public
 * overloads look up a row by id or by name and pass it to the private GetString, which picks the
 * column and formats the result.
 */
using System.Xml.Serialization;
using Shared.Table;
using Shared.Debug;
using SharedEngine.Config;

namespace SharedEngine.DataTable
{
    [XmlRoot("String")]    
    public class StringProperty : BaseProperty
    {   
        [XmlAttribute("Size")]
        public int Size { get; set; }

        [XmlAttribute("Parameter1")]
        public string Parameter1 { get; set; }

        [XmlAttribute("Parameter2")]
        public string Parameter2 { get; set; }

        [XmlAttribute("English")]
        public string English { get; set; }

        [XmlAttribute("Korean")]
        public string Korean { get; set; }

        [XmlAttribute("Japanese")]
        public string Japanese { get; set; }

        [XmlAttribute("Chinese")]
        public string Chinese { get; set; }  
    };

    [XmlRoot("StringTable")]
    public class StringTable : Table<StringProperty>
    {
        [XmlArray("Strings"), XmlArrayItem("String")]
        public StringProperty[] StringList
        {
            get { return DataList; }
            set { DataList = value; }
        }

        /// <summary>
        /// An unknown id gives an empty string.
        /// </summary>
        public static string GetString(int id)
        {
            StringProperty strProperty = GetProperty(id);
            if (strProperty == null)
                return "";

            return GetString(strProperty);
        }

        /// <summary>
        /// If no row matches, both ref arguments keep whatever the caller passed in.
        /// </summary>
        public static void GetString(string name, ref int stringSize, ref string text)
        {
            StringProperty strProperty = GetProperty(name);
            if (strProperty == null)
                return;

            text = GetString(strProperty);           
            stringSize = strProperty.Size;
        }

        public static void GetString(int id, ref int stringSize, ref string text)
        {
            StringProperty strProperty = GetProperty(id);
            if (strProperty == null)
                return;

            text = GetString(strProperty);
            stringSize = strProperty.Size;
        }

        static string GetString(StringProperty stringProperty)
        {
            string outString = "";

            switch (Language.Type)
            {
                case LanguageType.Korean:   outString = stringProperty.Korean;   break;
                case LanguageType.Japanese: outString = stringProperty.Japanese; break;
                case LanguageType.Chinese:  outString = stringProperty.Chinese;  break;
                // English, and any Language.Type not listed above, uses the English column.
                default:                    outString = stringProperty.English;  break;
            };

            // "None" marks an unused parameter. When both are set, the string is formatted with
            // two values; with Parameter1 alone, it is formatted with one; a Parameter2 without
            // Parameter1 is ignored. Example: column "{0} coins" with Parameter1 "Gold" mapped to
            // "100" gives "100 coins".
            if (stringProperty.Parameter1 != "None" && stringProperty.Parameter2 !="None")
            {
                string parameter1 = StringMap.GetString(stringProperty.Parameter1);
                string parameter2 = StringMap.GetString(stringProperty.Parameter2);

                outString = string.Format(outString, parameter1, parameter2);
            }
            else if (stringProperty.Parameter1 != "None")
            {
                string parameter1 = StringMap.GetString(stringProperty.Parameter1);

                outString = string.Format(outString, parameter1);
            }

            // Every resolved string is logged.
            Log.Write("GetString : " + outString);

            return outString;
        }        
    }
}
