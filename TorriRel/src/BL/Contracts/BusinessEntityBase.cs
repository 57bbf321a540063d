/*
 * Base for entities whose ID property carries the sqlite-net primary-key attribute, through the
 * project's attribute alias.
 */
using TorriRel.DL.SQLite;

namespace TorriRel.BL.Contracts
{
    public abstract class BusinessEntityBase : IBusinessEntity
    {
        public BusinessEntityBase()
        {
        }

        [PrimaryKey]
        public int ID
        {
            get;
            set;
        }
    }
}
