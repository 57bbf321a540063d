/*
 * Holds the standard package and equipment links, adding one entry for each <row> inside the
 * packages section.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
namespace TorriRel.BL
{
     public class PackageEquipmentLinks
     {
        
        public PackageEquipmentLinks()
        {
            PackageEquipmentList = new List<PackageEquipment>();
        }
        
        [XmlElement("row")]
        public List<PackageEquipment> PackageEquipmentList { get; set; }

     }
}
