/*
 * Links an optional package to one equipment item, and carries the price and currency code from
 * the same XML row.
 */
using System.Xml.Serialization;

namespace TorriRel.BL
{
     public class OptionalPackageEquipment : TorriRel.BL.Contracts.BusinessEntityBase
     {

                        [XmlAttribute("id_PackageOptional")]
         public int IdOptionalPackage {get;set;}

                        [XmlAttribute("id_Equipment")]
         public int IdEquipment {get;set;}

                        /// <summary>
                        /// Price and Currency are plain integers read straight from attributes,
                        /// with no unit conversion done here.
                        /// </summary>
                        [XmlAttribute("Price")]
         public int Price {get;set;}

                        [XmlAttribute("Currency")]
         public int Currency {get;set;}

         public OptionalPackageEquipment()
         {
                    }
     }
}
