/*
 * Gathers EquipmentCategory entries from XML, adding one list item for each <row> element under
 * the parent element.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
namespace TorriRel.BL
{
     public class EquipmentCategories
     {
        public EquipmentCategories()
        {
            EquipmentCategoryList = new List<EquipmentCategory>();
        }
        
        [XmlElement("row")]
         public List<EquipmentCategory> EquipmentCategoryList {get;set;}

     }
}
