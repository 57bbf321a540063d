/*
 * Collects Transmission entries, one per XML <row> element, in a list the constructor starts
 * empty.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace TorriRel.BL
{
     public class Transmissions
    {
                 public Transmissions()
        {
            TransmissionList = new List<Transmission>();
        }
        
        [XmlElement("row")]
        public List<Transmission> TransmissionList { get; set; }
    }
}
