/*
 * Holds the production start and end values read from <start> and <end>; absent elements leave
 * them at 0.
 */
using System.Xml.Serialization;

namespace TorriRel
{
    public class Production
    {
        public Production() { }

        [XmlElement("start")]
        public int Start
        {
            get;
            set;
        }

        [XmlElement("end")]
        public int End
        {
            get;
            set;
        }
    }
}
