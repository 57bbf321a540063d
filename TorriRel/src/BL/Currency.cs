/*
 * One currency row: the id_Currency attribute fills ID, which is also marked PrimaryKey for the
 * SQLite layer, and Name comes from its attribute.
 */
using System.Xml.Serialization;
namespace TorriRel.BL
{
     public class Currency : TorriRel.BL.Contracts.IBusinessEntity
     {

                        [XmlAttribute("id_Currency")]
        [TorriRel.DL.SQLite.PrimaryKey]
         public int ID {get;set;}

                        [XmlAttribute("Name")]
         public string Name {get;set;}

         public Currency()
         {
                    }
     }
}
