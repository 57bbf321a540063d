/*
 * Gets the versions that have cars for one model and returns that list after sorting it in place
 * by Versionname.
 */
using System;
using System.Collections.Generic;

namespace TorriRel.BL.Managers
{
    public static class VersionManager
    {
        public static IList<Version> GetVersions(TorriRel.BL.Model model)
        {
            var result=TorriRel.DL.MwcDatabase.GetVersionsWithCars(model);
            Comparison<Version> compareVersions = delegate(Version s1, Version s2)
            {
                // Compares names as text, so "A4" comes before "A6" and "V10" before "V8".
                return s1.Versionname.CompareTo(s2.Versionname);
            };
            result.Sort(compareVersions); 
            return result; 
        }
    }
}
