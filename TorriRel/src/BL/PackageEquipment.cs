/*
 * Links a standard package (id_Package) to one equipment item (id_Equipment), as one XML row.
 */
using System.Xml.Serialization;

namespace TorriRel.BL
{
     public class PackageEquipment : TorriRel.BL.Contracts.BusinessEntityBase
     {

                        [XmlAttribute("id_Package")]
         public int IdPackage {get;set;}

                        [XmlAttribute("id_Equipment")]
         public int IdEquipment {get;set;}

         public PackageEquipment()
         {
                    }
     }
}
