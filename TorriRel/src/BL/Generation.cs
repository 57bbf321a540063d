/*
 * Represents a model generation that holds its versions: nested <version> elements fill Versions,
 * while Modelid links it back to its model and is not read from XML.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using TorriRel.BL.Contracts;
using TorriRel.DL.SQLite;

namespace TorriRel.BL
{

    [Serializable]
    public class Generation : IBusinessEntity
    {
        public Generation()
        {
            Versions = new List<Version>();
        }

        /// <summary>
        /// Initialised in the constructor, so a generation with no &lt;version&gt; elements has an
        /// empty list rather than null.
        /// </summary>
        [XmlElement("version")]
        [Ignore]
        public List<Version> Versions { get; set; }

        [XmlElement("generationid")]
        [PrimaryKey]
        public int ID { get; set; }

        [XmlElement("generationname")]
        public string Generationname { get; set; }

        [XmlElement("generationphoto")]
        [Ignore]
        public string Generationphoto { get; set; }

        [XmlElement("generationlink")]
        [Ignore]
        public string Generationlink { get; set; }

        [XmlIgnore]
        public int Modelid { get; set; }

        [XmlIgnore]
        [Ignore]
        public string Index
        {
            // Gives the upper-cased first letter for grouping, e.g. "golf" gives "G"; an empty
            // name gives "A", and a null name throws.
            get
            {
                return Generationname.Length == 0 ? "A" : Generationname[0].ToString().ToUpper();
            }
        }

        public override string ToString()
        {
            return Generationname;
        }
    }
}
