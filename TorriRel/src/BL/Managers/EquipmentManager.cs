/*
 * Looks up a car's equipment through MwcDatabase; standard items use the car's IdPackage and
 * optional items use IdPackageOptional. Each method returns a new list, and a null car throws.
 */
using System.Collections.Generic;
using System.Linq;
using TorriRel.DL;

namespace TorriRel.BL.Managers
{
    public static class EquipmentManager
    {
        public static IList<Equipment> GetStandardEquipmentForCar(Car car)
        {
            return TorriRel.DL.MwcDatabase.GetEquipments(car.IdPackage).ToList();
        }

        /// <summary>
        /// Overloads that take categoryId pass it on to narrow the lookup, and the base lookup is
        /// done with the same package id as the matching overload without it.
        /// </summary>
        public static IList<Equipment> GetStandardEquipmentForCar(Car car, int categoryId)
        {
            return TorriRel.DL.MwcDatabase.GetEquipments(car.IdPackage, categoryId).ToList();
        }

        public static IList<Equipment> GetOptionalEquipmentForCar(Car car)
        {
            return TorriRel.DL.MwcDatabase.GetOptionalEquipments(car.IdPackageOptional).ToList();
        }

        public static IList<Equipment> GetOptionalEquipmentForCar(Car car, int categoryId)
        {
            return TorriRel.DL.MwcDatabase.GetOptionalEquipments(car.IdPackageOptional, categoryId).ToList();
        }
    }
}
