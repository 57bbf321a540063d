/*
 * Holds the status and description elements found in the result section of the XML catalogue
 * documents.
 */
using System.Xml.Serialization;

namespace TorriRel
{
     public class ResultSet
    {
        
        public ResultSet()
        {
            
        }

        [XmlElement("status")]
        public string Status { get; set; }

        [XmlElement("description")]
        public string Description { get; set; }
    }
}
