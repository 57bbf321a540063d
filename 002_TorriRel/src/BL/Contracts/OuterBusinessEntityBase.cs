using TorriRel.DL.SQLite;

namespace TorriRel.BL.Contracts
{
    public abstract class OuterBusinessEntityBase : IBusinessEntity
    {
        public OuterBusinessEntityBase()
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
