/*
 * Wraps the data layer's car store: one method wipes and rewrites the stored cars, a family of
 * overloads fetches cars by make, model, version or generation and returns a new list sorted by
 * Model, and single-car lookups hand back one record. The list overloads copy the data layer's
 * result with ToList before sorting, so only the copy is reordered. The ID-based detail lookups
 * swallow any exception and return null, while the key and full-car lookups let exceptions reach
 * the caller.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TorriRel.DAL;

namespace TorriRel.BL.Managers
{
    public static class CarManager
    {
        private static string TAG = "CarManager.cs";

        /// <summary>
        /// Deleting first means the store ends up holding exactly the given cars rather than a
        /// merge; if saving then fails, the earlier cars are already removed.
        /// </summary>
        internal static void UpdateCarsData(IList<Car> cars)
        {
            DataManager.DeleteCars();
            DataManager.SaveCars(cars);
        }

        public static IList<Car> GetCars()
        {
            var cars = DataManager.GetCars();
            var carList = cars.ToList();

            // List.Sort is unstable, so cars with equal Model values may come back in any order
            // relative to each other.
            carList.Sort(delegate(Car s1, Car s2)
            {
                return s1.Model.CompareTo(s2.Model);
            });

            return carList;
        }

        public static IList<Car> GetCars(Generation generation)
        {
            var cars = DataManager.GetCars(generation);
            var carList = cars.ToList();

            carList.Sort(delegate(Car s1, Car s2)
            {
                return s1.Model.CompareTo(s2.Model);
            });

            return carList;
        }

        public static IList<Car> GetCars(Version version)
        {
            var cars = DataManager.GetCars(version);
            var carList = cars.ToList();

            carList.Sort(delegate(Car s1, Car s2)
            {
                return s1.Model.CompareTo(s2.Model);
            });

            return carList;
        }

        public static IList<Car> GetCars(Model model)
        {
            var cars = DataManager.GetCars(model);
            var carList = cars.ToList();

            carList.Sort(delegate(Car s1, Car s2)
            {
                return s1.Model.CompareTo(s2.Model);
            });

            return carList;
        }

        /// <summary>
        /// All cars of the model are loaded and then filtered in memory by Car.Version against the
        /// version's ID; with version.ID 3, only cars whose Version is 3 remain. The lambda runs
        /// only on a non-empty list, so a null version throws only when the model has cars.
        /// </summary>
        public static IList<Car> GetCars(Model model, VersionGeneral version)
        {
            var cars = DataManager.GetCars(model);
            var list = cars.ToList();
            var carList = list.FindAll(c => c.Version == version.ID);

            carList.Sort(delegate(Car s1, Car s2)
            {
                return s1.Model.CompareTo(s2.Model);
            });

            return carList;
        }

        public static IList<Car> GetCars(Model model, VersionGeneral version, Generation generation)
        {
            var cars = DataManager.GetCars(model);
            var carList = cars.ToList();
            // The two FindAll passes narrow by version and then by generation, which is the same
            // as one filter requiring both IDs to match.
            carList = carList.FindAll(c => c.Version == version.ID);
            carList = carList.FindAll(c => c.GenerationId == generation.ID);

            carList.Sort(delegate(Car s1, Car s2)
            {
                return s1.Model.CompareTo(s2.Model);
            });

            return carList;
        }

        public static IList<Car> GetCars(Make make)
        {
            var cars = DataManager.GetCars(make);
            var carList = cars.ToList();

            carList.Sort(delegate(Car s1, Car s2)
            {
                return s1.Model.CompareTo(s2.Model);
            });

            return carList;
        }

        public static Car GetCar(int carID)
        {
            // Stays null when the lookup throws, so a null result may mean the lookup failed and
            // not only that no car matched.
            Car car = null;

            try
            {
                car = DataManager.GetCar(carID);
            }
            catch (Exception)
            {
            }
            return car;
        }

        public static Car GetCarFullDetails(int carID)
        {
            Car car = null;

            try
            {
                car = DataManager.GetCarFullDetails(carID);
            }
            catch (Exception)
            {
            }
            return car;
        }

        public static Car GetCarFullDetailsCDS(int carID)
        {
            Car car = null;

            try
            {
                car = DataManager.GetCarFullDetailsCDS(carID);
            }
            catch (Exception)
            {
            }
            return car;
        }

        public static Car GetCarFullDetailsES(int carID)
        {
            Car car = null;

            try
            {
                car = DataManager.GetCarFullDetailsES(carID);
            }
            catch (Exception)
            {
            }
            return car;
        }

        /// <summary>
        /// Has no try/catch, unlike the ID lookups above, so data-layer exceptions propagate.
        /// </summary>
        public static Car GetCarWithKey(string carKey)
        {
            return DataManager.GetCarWithKey(carKey);
        }

        /// <summary>
        /// Calls DL.MwcDatabase directly instead of going through DataManager.
        /// </summary>
        public static Car GetFullCar(Car car)
        {
            return DL.MwcDatabase.GetFullCar(car);
        }

        public static Car GetFullCar(int id)
        {
            return DL.MwcDatabase.GetFullCar(id);
        }

        public static Car GetFullCar(string stringId)
        {
            // Int32.Parse throws on null, non-numeric or out-of-range text; "42" loads car 42.
            return DL.MwcDatabase.GetFullCar(Int32.Parse(stringId));
        }
    }
}
