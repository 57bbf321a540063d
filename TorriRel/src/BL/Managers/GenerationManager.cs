/*
 * Fetches the generations that have cars for a model and sorts that same list in place by
 * Generationname before returning it.
 */
using System;
using System.Collections.Generic;

namespace TorriRel.BL.Managers
{
    public static class GenerationManager
    {
        public static IList<Generation> GetGenerations(TorriRel.BL.Model model)
        {
            var result = TorriRel.DL.MwcDatabase.GetGenerationsWithCars(model);
            Comparison<Generation> compareGenerations = delegate (Generation s1, Generation s2)
            {
                // Uses culture-aware string order, so names such as "II" and "10" sort by text,
                // not by number.
                return s1.Generationname.CompareTo(s2.Generationname);
            };
            result.Sort(compareGenerations);
            return result;
        }
    }
}
