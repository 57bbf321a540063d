/*
 * Fetches the given make's models from the database call and sorts that same list in place by
 * Modelname, using culture-aware string comparison.
 */
using System;
using System.Collections.Generic;
using TorriRel.DL;

namespace TorriRel.BL.Managers
{
    public static class ModelManager
    {
        public static IList<Model> GetModels(Make make)
        {
            var list = MwcDatabase.GetModelsWithCars(make);
            list.Sort(delegate(Model s1, Model s2) { return s1.Modelname.CompareTo(s2.Modelname); });
            return list;
        }
    }
}
