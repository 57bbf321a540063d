/*
 * Maps a <contents> XML document of standard packages: when it was made, its result status, and
 * the package and equipment links.
 */
using System;
using System.Xml.Serialization;
namespace TorriRel.BL
{
    [XmlRoot("contents")]
     public class StandardPackages
     {
                public StandardPackages()
        {
            
        }
                        [XmlElement("create_datum")]
         public DateTime CreateDate {get;set;}

                        [XmlElement("result")]
                public ResultSet Result { get; set; }

                        /// <summary>
                        /// The packages element is read into the link list that ties a package id
                        /// to its equipment ids.
                        /// </summary>
                        [XmlElement("packages")]
         public PackageEquipmentLinks PackageEquipmentLinks {get;set;}

     }
}
