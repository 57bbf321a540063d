/*
 * Returns the VersionGeneral rows used by at least one car in the given list, ordered by Name.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace TorriRel.BL.Managers
{
    public static class VersionGeneralManager
    {
        public static IList<VersionGeneral> GetFilteredVersions(List<Car> cars)
        {
            var list = TorriRel.DL.MwcDatabase.GetItems<VersionGeneral>();

            // A version is kept when any car's Version equals its ID; with cars holding versions 3
            // and 7, only rows with ID 3 or 7 stay.
            var result = list.FindAll((VersionGeneral v)=> { return cars.Exists((Car c) => { return c.Version == v.ID; }); });
            Comparison<VersionGeneral> compareVersions = delegate (VersionGeneral s1, VersionGeneral s2)
            {
                // Sorts by text; every item kept must have a non-null Name for the comparison.
                return s1.Name.CompareTo(s2.Name);
            };
            result.Sort(compareVersions);
            return result;
        }
    }
}
