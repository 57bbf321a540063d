/*
 * Reads and writes Favorite rows through MwcDatabase's shared connection, and treats SessionKey as
 * the value that marks a favorite.
 */
using System.Collections.Generic;
using TorriRel.DL;

namespace TorriRel.BL.Managers
{
    public static class FavoritesManager
    {
        public static IList<Favorite> GetFavorites()
        {
            return MwcDatabase.GetItems<Favorite>();
        }

        public static bool IsFavorite(string key)
        {
            // The count runs as SQL, so true means at least one row has this key.
            return MwcDatabase.Connection.Table<Favorite>().Where(f => f.SessionKey == key).Count() > 0;
        }

        public static void AddFavoriteSession(Favorite favorite)
        {
            // No check for an existing key, so the same key can be inserted twice.
            MwcDatabase.Connection.Insert(favorite);
        }

        public static void RemoveFavoriteSession(string key)
        {
            // Deletes every row with the key, duplicates included; an unknown key deletes nothing.
            MwcDatabase.Connection.Execute("delete from Favorite where SessionKey = ?", key);
        }
    }
}
