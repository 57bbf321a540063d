/*
 * Represents a car version with its engines from nested <engine> elements. Modelid and
 * Generationid link it to its parents and must be set outside XML deserialization.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using TorriRel.BL.Contracts;
using TorriRel.DL.SQLite;

namespace TorriRel.BL
{
    [Serializable]
    public class Version : IBusinessEntity
    {
        public Version()
        {
            Engines = new List<Engine>();
        }

        [Ignore]
        [XmlElement("engine")]
        public List<Engine> Engines { get; set; }

        [PrimaryKey]
        [XmlElement("versionid")]
        public int ID { get; set; }

        [XmlElement("versionname")]
        public string Versionname { get; set; }

        /// <summary>
        /// XML element names match case-sensitively, so these read &lt;Versionphoto&gt; and
        /// &lt;Versionlink&gt; exactly as capitalised.
        /// </summary>
        [Ignore]
        [XmlElement("Versionphoto")]
        public string Versionphoto { get; set; }

        [Ignore]
        [XmlElement("Versionlink")]
        public string Versionlink { get; set; }

        [XmlIgnore]
        public int Modelid { get; set; }

        [XmlIgnore]
        public int Generationid { get; set; }

        [Ignore]
        [XmlIgnore]
        public string Index
        {
            // Returns the upper-cased first letter of Versionname, or "A" when it is empty; a null
            // name throws.
            get
            {
                return Versionname.Length == 0 ? "A" : Versionname[0].ToString().ToUpper();
            }
        }
    }
}
