/*
 * Holds the catalogue's cars, turning each repeated <row> XML element into one Car in CarsList.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace TorriRel.BL
{
    public class Cars
    {
        public Cars()
        {
            CarsList = new List<Car>();
        }

        [XmlElement("row")]
        public List<Car> CarsList
        {
            get;
            set;
        }
    }
}
