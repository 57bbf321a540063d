/*
 * Holds Category entries read from XML, one per <row> element under the parent element, in
 * document order.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
namespace TorriRel.BL
{
     public class Categories
     {
                public Categories()
        {
            CategoryList = new List<Category>();
        }
        
        
        [XmlElement("row")]
         public List<Category> CategoryList {get;set;}
     }
}
