/*
 * Collects photo strings, one for each repeated <photo> element; the list starts empty when no
 * photos appear.
 */
using System.Collections.Generic;
using System.Xml;
using System.Xml.Serialization;

namespace TorriRel.BL
{
    public class Photos
    {
        public Photos()
        {
            photosList = new List<string>();
        }

        [XmlElement("photo")]
        public List<string> photosList
        {
            get;
            set;
        }
    }
}
