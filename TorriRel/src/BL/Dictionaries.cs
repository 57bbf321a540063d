/*
 * Describes the XML reference-data document rooted at <contents>: a creation date, a result block
 * and one section for each lookup table, such as engine types, transmissions and currencies. Each
 * small entity below reads its key and name from XML attributes rather than child elements. Each
 * also marks the key with the SQLite layer's PrimaryKey attribute, so the same objects serve both
 * deserialization and storage.
 */
using System;
using System.Xml.Serialization;
using TorriRel.BL.Contracts;
using TorriRel.DL.SQLite;

namespace TorriRel.BL
{
    [XmlRoot("contents")]
    public class Dictionaries
    {
        /// <summary>
        /// XmlSerializer needs this public parameterless constructor; any section absent from the
        /// XML stays null, since none is initialised here.
        /// </summary>
        public Dictionaries() { }

        [XmlElement("create_datum")]
        public DateTime CreateDate { get; set; }

        [XmlElement("result")]
        public ResultSet Result { get; set; }

        [XmlElement("equipmentcategories")]
        public EquipmentCategories EquipmentCategories { get; set; }

        [XmlElement("equipments")]
        public Equipments Equipments { get; set; }

        [XmlElement("categories")]
        public Categories Categories { get; set; }

        [XmlElement("versions")]
        public VersionsGeneral VersionsGeneral { get; set; }

        [XmlElement("enginetypes")]
        public EngineTypes EngineTypes { get; set; }

        [XmlElement("transmissions")]
        public Transmissions Transmissions { get; set; }

        [XmlElement("currencies")]
        public Currencies Currencies { get; set; }

        [XmlElement("homologations")]
        public Homologations Homologations { get; set; }
    }

    /// <summary>
    /// One engine type row, read from attributes such as id_EngineType="3" Name="Diesel" into ID 3
    /// and that Name.
    /// </summary>
    public class EngineType : IBusinessEntity
    {
        public EngineType() { }

        [XmlAttribute("id_EngineType")]
        [PrimaryKey]
        public int ID
        {
            get;
            set;
        }

        [XmlAttribute("Name")]
        public string Name
        {
            get;
            set;
        }
    }

    public class Category : IBusinessEntity
    {
        public Category() { }

        [XmlAttribute("id_Category")]
        [PrimaryKey]
        public int ID
        {
            get;
            set;
        }

        [XmlAttribute("Name")]
        public string Name
        {
            get;
            set;
        }
    }

    public class VersionGeneral : IBusinessEntity
    {
        public VersionGeneral() { }

        [PrimaryKey]
        [XmlAttribute("id_Version")]
        public int ID
        {
            get;
            set;
        }

        [XmlAttribute("Name")]
        public string Name
        {
            get;
            set;
        }

        /// <summary>
        /// Returns Name so string conversions show the version's name; a null Name yields null.
        /// </summary>
        public override string ToString()
        {
            return Name;
        }
    }

    /// <summary>
    /// Transmission rows come from the id_Transmission and Name attributes, like the other lookup
    /// entities.
    /// </summary>
    public class Transmission : IBusinessEntity
    {
        public Transmission() { }

        [XmlAttribute("id_Transmission")]
        [PrimaryKey]
        public int ID
        {
            get;
            set;
        }

        [XmlAttribute("Name")]
        public string Name
        {
            get;
            set;
        }
    }
}
