/*
 * Collects EngineType entries, one per XML <row> element; the list starts empty in the
 * constructor, so it is not null before any rows are added.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace TorriRel.BL
{
     public class EngineTypes
     {
                
        public EngineTypes()
        {
            EngineTypeList = new List<EngineType>();
        }
        
        [XmlElement("row")]
        public List<EngineType> EngineTypeList { get; set; }
     }
    
    
}
