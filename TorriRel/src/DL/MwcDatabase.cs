/*
 * Holds the one SQLite connection the app shares, plus the queries that join its tables. Every
 * call goes through Connection, which reopens the database when SplashScreen's path changes, so
 * each query uses the current file. The queries ending in WithCars return only rows that some car
 * points to. The equipment queries follow link tables in link-row order and apply any category
 * filter in memory.
 */
using System.Collections.Generic;
using System.Linq;
using TorriRel.Androids.Screens;
using TorriRel.BL;
using TorriRel.DL.SQLite;
using CreateFlags = global::SQLite.CreateFlags;

namespace TorriRel.DL
{
    public static class MwcDatabase
    {
        private static SQLiteConnection connection;
        private static string connectionPath;

        /// <summary>
        /// Opens SplashScreen.DatabaseFilePath, again whenever that path changes, and creates the
        /// tables it lacks. Every entity's key is its ID.
        /// </summary>
        internal static SQLiteConnection Connection
        {
            get
            {
                string path = SplashScreen.DatabaseFilePath;
                // The path is compared on each access. The first call opens the file because
                // connectionPath starts out null.
                if (path != connectionPath)
                {
                    // The old connection is closed before the new one replaces it, so at most one
                    // stays open.
                    if (connection != null)
                        connection.Close();
                    connection = new SQLiteConnection(path, false);
                    connectionPath = path;
                    foreach (var type in new[] { typeof(Make), typeof(Model), typeof(Generation), typeof(GenerationGeneral),
                        typeof(Version), typeof(VersionGeneral), typeof(Engine), typeof(Car), typeof(Equipment), typeof(EquipmentCategory),
                        typeof(PackageEquipment), typeof(OptionalPackageEquipment), typeof(Currency), typeof(Category),
                        typeof(EngineType), typeof(Transmission), typeof(Homologation) })
                        connection.CreateTable(type, CreateFlags.ImplicitPK);
                    // Favorite also gets AutoIncPK, so an inserted favorite receives a generated
                    // ID.
                    connection.CreateTable(typeof(Favorite), CreateFlags.ImplicitPK | CreateFlags.AutoIncPK);
                }
                return connection;
            }
        }

        public static List<T> GetItems<T>() where T : new()
        {
            return Connection.Table<T>().ToList();
        }

        public static List<Make> GetMakesWithCars()
        {
            // The subquery keeps only makes that at least one car refers to.
            return Connection.Query<Make>("select * from Make where ID in (select MakeId from Car)");
        }

        public static List<Model> GetModelsWithCars(Make make)
        {
            // Both conditions must hold: the model belongs to the make, and some car uses it.
            return Connection.Query<Model>("select * from Model where Makeid = ? and ID in (select ModelId from Car)", make.ID);
        }

        public static List<Generation> GetGenerationsWithCars(Model model)
        {
            return Connection.Query<Generation>("select * from Generation where Modelid = ? and ID in (select GenerationId from Car)", model.ID);
        }

        public static List<Version> GetVersionsWithCars(Model model)
        {
            // Versions are filtered by model here, not by generation.
            return Connection.Query<Version>("select * from Version where Modelid = ? and ID in (select VersionId from Car)", model.ID);
        }

        public static List<Equipment> GetEquipments(int idPackage)
        {
            // Rows come out in link-row ID order, and an equipment linked twice to the package
            // appears twice.
            return Connection.Query<Equipment>("select Equipment.* from Equipment join PackageEquipment on PackageEquipment.IdEquipment = Equipment.ID where PackageEquipment.IdPackage = ? order by PackageEquipment.ID", idPackage);
        }

        public static List<Equipment> GetEquipments(int idPackage, int categoryId)
        {
            // The whole package is loaded first, then filtered by category in memory.
            return GetEquipments(idPackage).FindAll(e => e.IdEquipmentCategory == categoryId);
        }

        /// <summary>
        /// Each equipment carries the price and currency of its link row.
        /// </summary>
        public static List<Equipment> GetOptionalEquipments(int idPackageOptional)
        {
            var equipments = new List<Equipment>();
            // Each link row gives one entry, in link ID order. Get fails when the linked equipment
            // row is missing, unlike Find.
            foreach (var link in Connection.Table<OptionalPackageEquipment>().Where(l => l.IdOptionalPackage == idPackageOptional).OrderBy(l => l.ID))
            {
                var equipment = Connection.Get<Equipment>(link.IdEquipment);
                // The price and currency are written onto the loaded Equipment object, not stored
                // back in the database.
                equipment.OptionalEquipmentPrice = link.Price;
                equipment.OptionalEquipmentPriceCurrency = link.Currency;
                equipments.Add(equipment);
            }
            return equipments;
        }

        public static List<Equipment> GetOptionalEquipments(int idPackageOptional, int categoryId)
        {
            return GetOptionalEquipments(idPackageOptional).FindAll(e => e.IdEquipmentCategory == categoryId);
        }

        /// <summary>
        /// Fills the car's looked-up records; each is null when the car names none.
        /// </summary>
        public static Car GetFullCar(Car car)
        {
            // The passed car is changed in place and also returned, with seven Find calls in all.
            car.MakeFull = Connection.Find<Make>(car.MakeId);
            car.ModelFull = Connection.Find<Model>(car.ModelId);
            car.GenerationFull = Connection.Find<Generation>(car.GenerationId);
            // GenerationGeneral is looked up by the same GenerationId as Generation.
            car.GenerationGeneralFull = Connection.Find<GenerationGeneral>(car.GenerationId);
            car.VersionFull = Connection.Find<Version>(car.VersionId);
            car.VersionGeneralFull = Connection.Find<VersionGeneral>(car.Version);
            car.EngineFull = Connection.Find<Engine>(car.EngineId);
            return car;
        }

        public static Car GetFullCar(int id)
        {
            var car = Connection.Find<Car>(id);
            // Null for an unknown ID; otherwise the car is filled by the overload above.
            return car == null ? null : GetFullCar(car);
        }
    }
}
