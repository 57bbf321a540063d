/*
 * Picks the generations that at least one given car belongs to and returns them sorted by name.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace TorriRel.BL.Managers
{
    public static class GenerationGeneralManager
    {
        public static IList<GenerationGeneral> GetFilteredGeneration(List<Car> cars)
        {
            // Loads every GenerationGeneral row, then keeps a row only when some car's
            // GenerationId equals its ID; this takes about rows times cars checks, and an empty
            // car list gives an empty result.
            var list = TorriRel.DL.MwcDatabase.GetItems<GenerationGeneral>();

            var result = list.FindAll((GenerationGeneral v) => { return cars.Exists((Car c) => { return c.GenerationId == v.ID; }); });
            Comparison<GenerationGeneral> compareVersions = delegate (GenerationGeneral s1, GenerationGeneral s2)
            {
                // Ordinal-free, culture-aware string comparison; every kept item needs a non-null
                // Name.
                return s1.Name.CompareTo(s2.Name);
            };
            result.Sort(compareVersions);
            return result;
        }
    }
}
