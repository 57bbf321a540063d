/*
 * Gathers the text of every <photo> element into Photo, which starts empty when none occur.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace TorriRel
{
    public class Photos
    {
        public Photos()
        {
            Photo = new List<string>();
        }

        [XmlElement("photo")]
        public List<string> Photo { get; set; }
    }
}
