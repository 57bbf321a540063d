/*
 * A named generation whose ID comes from id_Generation; Car.GenerationId values are matched
 * against it when generations are filtered.
 */
using System.Xml.Serialization;

namespace TorriRel.BL
{
    public class GenerationGeneral : TorriRel.BL.Contracts.IBusinessEntity
    {
        [TorriRel.DL.SQLite.PrimaryKey]
        [XmlAttribute("id_Generation")]
        public int ID { get; set; }

        [XmlAttribute("Name")]
        public string Name { get; set; }

        /// <summary>
        /// Returning Name makes bound lists and controls show the generation's name rather than the
        /// type name.
        /// </summary>
        public override string ToString()
        {
            return Name;
        }
    }
}
