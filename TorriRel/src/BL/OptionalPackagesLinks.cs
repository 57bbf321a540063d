/*
 * Holds the optional package and equipment links, one per <row> element inside the
 * packagesoptional section.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace TorriRel.BL
{
    public class OptionalPackagesLinks
    {
        public OptionalPackagesLinks()
        {
            OptionalPackageEquipmentList = new List<OptionalPackageEquipment>();
        }

        [XmlElement("row")]
        public List<OptionalPackageEquipment> OptionalPackageEquipmentList { get; set; }

    }
}
