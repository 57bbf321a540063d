/*
 * One homologation entry read from XML: id_Homologation fills ID, also marked PrimaryKey for
 * SQLite, and Name comes from its attribute.
 */
using System.Xml.Serialization;

namespace TorriRel.BL
{
     public class Homologation : TorriRel.BL.Contracts.IBusinessEntity
    {

                        [TorriRel.DL.SQLite.PrimaryKey]
        [XmlAttribute("id_Homologation")]
        public int ID { get; set; }

                        [XmlAttribute("Name")]
        public string Name { get; set; }
         public Homologation()
         {
                    }
     }
}
