/*
 * Returns the makes from the database call, sorted in place by Makename with culture-aware
 * CompareTo; a null Makename can throw.
 */
using System;
using System.Collections.Generic;
using TorriRel.DL;

namespace TorriRel.BL.Managers
{
    public static class MakeManager
    {
        public static IList<Make> GetMakes()
        {
            var list = MwcDatabase.GetMakesWithCars();
            list.Sort(delegate(Make s1, Make s2) { return s1.Makename.CompareTo(s2.Makename); });
            return list;
        }
    }
}
