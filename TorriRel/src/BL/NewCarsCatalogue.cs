/*
 * Describes the <contents> document of new cars: its creation date, a result block, and a <cars>
 * section whose rows deserialize into Cars.CarsList.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using TorriRel.DL;

namespace TorriRel.BL
{
    [XmlRoot("contents")]
    public class NewCarsCatalogue
    {
        public NewCarsCatalogue() { }

        [XmlElement("create_datum")]
        public DateTime CreateDate { get; set; }

        [XmlElement("result")]
        public ResultSet Result { get; set; }

        [XmlElement("cars")]
        public Cars Cars { get; set; }

    }    
}
