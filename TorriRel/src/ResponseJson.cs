/*
 * Holds the status field of a JSON response; the property has no attribute, so its name is the key
 * that is matched.
 */
using System.Xml.Serialization;

namespace TorriRel
{
    public class ResponseJson
    {
        
        public ResponseJson()
        {
            
        }

        public string status { get; set; }

    }
}
