/*
 * Represents a car model that owns versions and generations read from nested XML. Makeid ties it
 * to its make and must be set outside deserialization, since XmlIgnore skips it.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using TorriRel.BL.Contracts;
using TorriRel.DL.SQLite;

namespace TorriRel.BL
{
    [Serializable]
    public class Model : IBusinessEntity
    {
        /// <summary>
        /// Both lists start empty, so models without &lt;version&gt; or &lt;generation&gt; children
        /// never expose null collections.
        /// </summary>
        public Model()
        {
            Versions = new List<Version>();
            Generations = new List<Generation>();
        }

        [Ignore]
        [XmlElement("version")]
        public List<Version> Versions { get; set; }

        [Ignore]
        [XmlElement("generation")]
        public List<Generation> Generations { get; set; }

        [PrimaryKey]
        [XmlElement("modelid")]
        public int ID { get; set; }

        [XmlElement("modelname")]
        public string Modelname { get; set; }

        [XmlElement("modelphoto")]
        [Ignore]
        public string Modelphoto { get; set; }

        [Ignore]
        [XmlElement("modellink")]
        public string Modellink { get; set; }

        /// <summary>
        /// Classid comes from &lt;classid&gt; and, having no Ignore mark, stays visible to the
        /// SQLite layer, unlike the photo and link.
        /// </summary>
        [XmlElement("classid")]
        public int Classid { get; set; }

        [XmlIgnore]
        public int Makeid { get; set; }

        [Ignore]
        [XmlIgnore]
        public string Index
        {
            // Uses the same first-letter rule as Make.Index: an empty name gives "A", and a null
            // name throws.
            get
            {
                return Modelname.Length == 0 ? "A" : Modelname[0].ToString().ToUpper();
            }
        }

        public override string ToString()
        {
            return Modelname;
        }

    }

}
