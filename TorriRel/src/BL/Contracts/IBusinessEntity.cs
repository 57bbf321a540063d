/*
 * Gives every business entity an integer ID that other code can read and set through this
 * interface.
 */
using System.Xml.Serialization;

namespace TorriRel.BL.Contracts { 
    public interface IBusinessEntity
    {
        int ID { get; set; }
    }
}
