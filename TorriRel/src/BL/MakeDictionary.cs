/*
 * Root of the <makes> XML document; each <make> child becomes one Make, and a document without any
 * still yields an empty list.
 */
using System.Collections.Generic;
using System.Xml;
using System.Xml.Serialization;
using TorriRel.BL.Contracts;
using TorriRel.DL;
using TorriRel.DL.SQLite;

namespace TorriRel.BL
{
    [XmlRoot("makes")]
    public class MakeDictionary
    {
        public MakeDictionary()
        {
            Makes = new List<Make>();
        }

        [XmlElement("make")]
        public List<Make> Makes { get; set; }
    }
}
