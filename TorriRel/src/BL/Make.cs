/*
 * Represents a car make with its models from nested <model> elements; Index and ToString expose
 * Makename for grouping and display.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using TorriRel.BL.Contracts;
using TorriRel.DL.SQLite;

namespace TorriRel.BL
{

    [Serializable]
    public class Make : IBusinessEntity
    {
        public Make()
        {
            Models = new List<Model>();
        }

        [Ignore]
        [XmlElement("model")]
        public List<Model> Models { get; set; }

        [PrimaryKey]
        [XmlElement("makeid")]
        public int ID { get; set; }

        [XmlElement("makename")]
        public string Makename { get; set; }

        [Ignore]
        [XmlElement("makelink")]
        public string Makelink { get; set; }

        [Ignore]
        [XmlIgnore]
        public string Index
        {
            // Returns the first letter upper-cased, e.g. "bmw" gives "B"; an empty Makename falls
            // back to "A", and a null one throws NullReferenceException.
            get
            {
                return Makename.Length == 0 ? "A" : Makename[0].ToString().ToUpper();
            }
        }

        public override string ToString()
        {
            return Makename;
        }
    }
}
