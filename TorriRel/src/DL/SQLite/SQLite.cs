// Joins the sqlite-net names the entities and SplashScreen use to the sqlite-net-pcl package.
namespace TorriRel.DL.SQLite
{
    public class PrimaryKeyAttribute : global::SQLite.PrimaryKeyAttribute
    {
    }

    public class IgnoreAttribute : global::SQLite.IgnoreAttribute
    {
    }

    public class SQLiteConnection : global::SQLite.SQLiteConnection
    {
        public SQLiteConnection(string databasePath, bool storeDateTimeAsTicks) : base(databasePath, storeDateTimeAsTicks)
        {
        }
    }
}
