/*
 * Holds Currency entries read from XML, one per <row> element; the constructor starts the list
 * empty.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
namespace TorriRel.BL
{
     public class Currencies
     {
                public Currencies()
        {
            CurrencyList = new List<Currency>();
        }
        
        [XmlElement("row")]
         public List<Currency> CurrencyList {get;set;}
     }
}
