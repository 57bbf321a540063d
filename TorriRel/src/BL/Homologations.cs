/*
 * Collects Homologation entries from XML, turning each <row> element into one list item.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace TorriRel.BL
{
    public class Homologations
    {
        public Homologations()
        {
            HomologationList = new List<Homologation>();
        }

        [XmlElement("row")]
        public List<Homologation> HomologationList { get; set; }
    }
}
