/*
 * Models one engine of a car version, read from <engineid>, <enginename> and related child
 * elements, and also mapped through the SQLite layer.
 */
using System;
using System.Xml.Serialization;
using TorriRel.BL.Contracts;
using TorriRel.DL.SQLite;

namespace TorriRel.BL
{
    [Serializable]
    public class Engine : IBusinessEntity
    {
        public Engine() { }

        [Ignore]
        [XmlElement("production")]
        public Production Production { get; set; }

        [PrimaryKey]
        [XmlElement("engineid")]
        public int ID { get; set; }

        [XmlElement("enginename")]
        public string Enginename { get; set; }

        [XmlElement("enginelink")]
        [Ignore]
        public string Enginelink { get; set; }

        [XmlElement("enginetype")]
        public string Enginetype { get; set; }

        /// <summary>
        /// These XmlIgnore fields are never read from XML, so code outside deserialization must set
        /// the owning version and the production years.
        /// </summary>
        [XmlIgnore]
        public int Versionid { get; set; }

        [XmlIgnore]
        public int ProductionStart { get; set; }

        [XmlIgnore]
        public int ProductionEnd { get; set; }

    }
}
