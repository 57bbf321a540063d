/*
 * One equipment item read from XML and stored through SQLite, linked to its category by
 * IdEquipmentCategory.
 */
using System.Xml.Serialization;

namespace TorriRel.BL
{
     public class Equipment : TorriRel.BL.Contracts.IBusinessEntity
    {

                        [TorriRel.DL.SQLite.PrimaryKey]
        [XmlAttribute("id_Equipment")]
        public int ID { get; set; }

                        [XmlAttribute("Name")]
        public string Name { get; set; }

                        [XmlAttribute("id_EquipmentCategory")]
        public int IdEquipmentCategory { get; set; }

        /// <summary>
        /// The two price properties are skipped by both XML and SQLite, so they stay 0 until code
        /// sets them.
        /// </summary>
        [TorriRel.DL.SQLite.Ignore]
        [XmlIgnore]
        public int OptionalEquipmentPrice { get; set; }

        [XmlIgnore]
        [TorriRel.DL.SQLite.Ignore]
        public int OptionalEquipmentPriceCurrency { get; set; }

        public string OptionalEquipmentPriceLabel()
        {
            // Currency code 1 gives PLN and any other value gives EUR; for example, price 1500
            // with code 1 gives "1500 PLN", and with code 2 gives "1500 EUR".
            return OptionalEquipmentPrice + " " + (OptionalEquipmentPriceCurrency == 1 ? "PLN" : "EUR");
        }
         public Equipment()
         {
                    }
         
    }
    
}
