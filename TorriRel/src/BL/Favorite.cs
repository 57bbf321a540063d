/*
 * Favorite row: MwcDatabase gives its ID auto-increment, and FavoritesManager matches it by
 * SessionKey.
 */
using TorriRel.BL.Contracts;

namespace TorriRel.BL
{
    public class Favorite : IBusinessEntity
    {
        public int ID { get; set; }

        public int SessionID { get; set; }

        public string SessionKey { get; set; }
    }
}
