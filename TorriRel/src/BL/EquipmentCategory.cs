/*
 * One equipment category row, keyed by the id_EquipmentCategory attribute;
 * Equipment.IdEquipmentCategory holds the same value to point at it.
 */
using System.Xml.Serialization;

namespace TorriRel.BL
{
     public class EquipmentCategory : TorriRel.BL.Contracts.IBusinessEntity
     {

                        [TorriRel.DL.SQLite.PrimaryKey]
        [XmlAttribute("id_EquipmentCategory")]
         public int ID {get;set;}

                        [XmlAttribute("Name")]
         public string Name {get;set;}

         public EquipmentCategory()
         {

         }
     }
}
