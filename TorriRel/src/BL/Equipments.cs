/*
 * Gathers Equipment entries, one per XML <row> element; the constructor creates the list, so it
 * starts empty rather than null.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
namespace TorriRel.BL
{
     public class Equipments
     {
                        public Equipments()
        {
            EquipmentList = new List<Equipment>();
        }
        
        [XmlElement("row")]
         public List<Equipment> EquipmentList {get;set;}

     }
}
