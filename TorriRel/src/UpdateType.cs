using System.Xml.Serialization;

namespace TorriRel
{
    /// <summary>
    /// Kinds of data update; with no explicit values they are numbered from 0, SeedData = 0 up to
    /// MakesCatalogue = 8.
    /// </summary>
    public enum UpdateType
    {
        SeedData,
        Conference,
        Exhibitors,
        MakeDictionary,
        NewCarsCatalogue,
        Dictionaries,
        StandardPackages,
        OptionalPackages,
        MakesCatalogue,
    }  
}
