/*
 * Maps an XML document whose root is <contents>: a creation timestamp, a status result and a makes
 * section.
 */
using System;
using System.Xml.Serialization;
namespace TorriRel.BL
{
    [XmlRoot("contents")]
     public class MakesCatalogue
     {
                public MakesCatalogue()
        {
            
        }
                        /// <summary>
                        /// XmlSerializer parses create_datum as an xs:dateTime value, so text in
                        /// another format makes deserialization fail.
                        /// </summary>
                        [XmlElement("create_datum")]
         public DateTime CreateDate {get;set;}

                        [XmlElement("result")]
                public ResultSet Result { get; set; }

                        [XmlElement("makes")]
         public MakeDictionary MakeDictionary  {get;set;}

     }
}
