/*
 * Gives every table row an ID and a Name read from XML attributes; Table<T> files each row under
 * both.
 */
using System.Xml.Serialization;

namespace Shared.Table
{
    public class BaseProperty
    {
        [XmlAttribute("ID")]
        public int ID { get; set; }

        [XmlAttribute("Name")]
        public string Name { get; set; }
    }
}
