/*
 * Collects VersionGeneral entries from XML, one per <row> element, in a list that starts empty.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace TorriRel.BL
{
    public class VersionsGeneral
    {

        public VersionsGeneral()
        {
            VersionGeneralList = new List<VersionGeneral>();
        }
        
        [XmlElement("row")]
        public List<VersionGeneral> VersionGeneralList { get; set; }
    }
}
