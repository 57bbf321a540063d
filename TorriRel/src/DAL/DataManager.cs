/*
 * Car queries over MwcDatabase. Each filter runs as SQL on one foreign-key column, and the results
 * pass through GetFullCar, so every car comes back with its make, model and other lookups filled
 * in. GetCar and GetCarWithKey return bare rows instead.
 */
using System.Collections.Generic;
using System.Linq;
using TorriRel.BL;
using TorriRel.DL;

namespace TorriRel.DAL
{
    public static class DataManager
    {
        public static void DeleteCars()
        {
            // Removes every car row; the lookup tables are left as they are.
            MwcDatabase.Connection.DeleteAll<Car>();
        }

        public static void SaveCars(IList<Car> cars)
        {
            // Inserts each car as a new row.
            MwcDatabase.Connection.InsertAll(cars);
        }

        public static IEnumerable<Car> GetCars()
        {
            // Loads the whole table, then runs GetFullCar's seven lookups for each car.
            return MwcDatabase.GetItems<Car>().ConvertAll(MwcDatabase.GetFullCar);
        }

        public static IEnumerable<Car> GetCars(Make make)
        {
            return MwcDatabase.Connection.Table<Car>().Where(c => c.MakeId == make.ID).ToList().ConvertAll(MwcDatabase.GetFullCar);
        }

        public static IEnumerable<Car> GetCars(Model model)
        {
            return MwcDatabase.Connection.Table<Car>().Where(c => c.ModelId == model.ID).ToList().ConvertAll(MwcDatabase.GetFullCar);
        }

        public static IEnumerable<Car> GetCars(Version version)
        {
            return MwcDatabase.Connection.Table<Car>().Where(c => c.VersionId == version.ID).ToList().ConvertAll(MwcDatabase.GetFullCar);
        }

        public static IEnumerable<Car> GetCars(Generation generation)
        {
            return MwcDatabase.Connection.Table<Car>().Where(c => c.GenerationId == generation.ID).ToList().ConvertAll(MwcDatabase.GetFullCar);
        }

        public static Car GetCar(int id)
        {
            // A bare row with none of the Full lookups filled, or null when no car has this ID.
            return MwcDatabase.Connection.Find<Car>(id);
        }

        public static Car GetCarFullDetails(int id)
        {
            // Null for an unknown ID; GetCarFullDetailsCDS and GetCarFullDetailsES do exactly the
            // same.
            return MwcDatabase.GetFullCar(id);
        }

        public static Car GetCarFullDetailsCDS(int id)
        {
            return MwcDatabase.GetFullCar(id);
        }

        public static Car GetCarFullDetailsES(int id)
        {
            return MwcDatabase.GetFullCar(id);
        }

        /// <summary>
        /// The key is the car's ID as text, as favourites store it.
        /// </summary>
        public static Car GetCarWithKey(string key)
        {
            // int.Parse throws on text that is not a number, and "42" gives GetCar(42), a bare
            // row.
            return GetCar(int.Parse(key));
        }
    }
}
