/*
 * Maps a <contents> XML document listing optional packages: creation time, result status and the
 * packagesoptional section of links.
 */
using System;
using System.Xml.Serialization;
namespace TorriRel.BL
{
    [XmlRoot("contents")]
     public class OptionalPackages
     {
                public OptionalPackages()
        {
            
        }
                        [XmlElement("create_datum")]
         public DateTime CreateDate {get;set;}

                        [XmlElement("result")]
                public ResultSet Result { get; set; }

                        /// <summary>
                        /// The packagesoptional element holds the rows that tie each optional
                        /// package to its equipment.
                        /// </summary>
                        [XmlElement("packagesoptional")]
         public OptionalPackagesLinks OptionalPackagesLinks  {get;set;}

     }
}
