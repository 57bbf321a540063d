/*
 * Checks TorriRel's data layer against the car database and XML feeds it ships with. The
 * constructor points XDG_DOCUMENTS_DIR at a new temporary folder and copies the database out of an
 * embedded resource to SplashScreen.DatabaseFilePath, so each test works on its own copy; Dispose
 * restores the variable and deletes the folder. Read finds the data folder by walking up from the
 * test binaries and deserializes one feed. The tests then go through the feed classes, Car's label
 * and link methods, the managers, MwcDatabase and favourites.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using TorriRel.Androids.Screens;
using TorriRel.BL;
using TorriRel.BL.Managers;
using TorriRel.DL;
using Xunit;
using Version = TorriRel.BL.Version;

namespace Tests
{
    // Each test gets the shipped car database, copied from the app's assets into a fresh Personal
    // folder: .NET on Linux takes SpecialFolder.Personal from XDG_DOCUMENTS_DIR, and MwcDatabase
    // reopens whenever SplashScreen.DatabaseFilePath changes.
    public class TorriRelDataTests : IDisposable
    {
        /// <summary>
        /// Kept so Dispose can restore it; it may be null, and setting a variable to null removes
        /// it.
        /// </summary>
        readonly string oldDocuments = Environment.GetEnvironmentVariable("XDG_DOCUMENTS_DIR");
        readonly string documents = Directory.CreateTempSubdirectory("torrirel").FullName;

        public TorriRelDataTests()
        {
            // Has to come before DatabaseFilePath is read on the next lines, because that path
            // lies under the Personal folder this variable selects.
            Environment.SetEnvironmentVariable("XDG_DOCUMENTS_DIR", documents);
            // The resource's name has a .png extension, but its bytes are copied unchanged as the
            // database file.
            using (var asset = typeof(Car).Assembly.GetManifestResourceStream("Assets/minezoMobile_db_backup.png"))
            using (var file = File.Create(SplashScreen.DatabaseFilePath))
                asset.CopyTo(file);
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("XDG_DOCUMENTS_DIR", oldDocuments);
            Directory.Delete(documents, true);
        }

        static T Read<T>(string name)
        {
            string dir = AppContext.BaseDirectory;
            // Walks up parent folders until one holds data/NewCarsCatalogue.xml; past the root,
            // GetDirectoryName gives null and Path.Combine throws.
            while (!File.Exists(Path.Combine(dir, "data", "NewCarsCatalogue.xml")))
                dir = Path.GetDirectoryName(dir);
            using (var stream = File.OpenRead(Path.Combine(dir, "data", name)))
                return (T)new XmlSerializer(typeof(T)).Deserialize(stream);
        }

        /// <summary>
        /// Sorted, so the assertions don't depend on the order the database returns rows in.
        /// </summary>
        static int[] Ids(IEnumerable<Car> cars) => cars.Select(c => c.ID).OrderBy(id => id).ToArray();

        [Fact]
        public void T18_FeedsReadIntoBusinessClasses()
        {
            var catalogue = Read<NewCarsCatalogue>("NewCarsCatalogue.xml");
            var car = catalogue.Cars.CarsList[0];
            Assert.Equal(("OK", 2013, 2), (catalogue.Result.Status, catalogue.CreateDate.Year, catalogue.Cars.CarsList.Count));
            Assert.Equal((1001, 2, 1011, 10111, 1, 6.4, 139900, 1), (car.ID, car.MakeId, car.GenerationId, car.VersionId, car.Version, car.FuelConsumption, car.Price, car.IdPackageOptional));
            Assert.Equal(2, car.Photos.photosList.Count);

            var dictionaries = Read<Dictionaries>("Dictionaries.xml");
            Assert.Equal(new[] { "Sedan", "Kombi" }, dictionaries.VersionsGeneral.VersionGeneralList.Select(v => v.Name));
            Assert.Equal((11, 3), (dictionaries.Equipments.EquipmentList[0].ID, dictionaries.Equipments.EquipmentList[0].IdEquipmentCategory));
            Assert.Equal(new[] { "Luksus", "Osobowe", "diesel", "automatyczna", "PLN", "osobowa" }, new[] { dictionaries.EquipmentCategories.EquipmentCategoryList[0].Name,
                dictionaries.Categories.CategoryList[0].Name, dictionaries.EngineTypes.EngineTypeList[0].Name, dictionaries.Transmissions.TransmissionList[0].Name,
                dictionaries.Currencies.CurrencyList[0].Name, dictionaries.Homologations.HomologationList[0].Name });

            var make = Read<MakesCatalogue>("MakesCatalogue.xml").MakeDictionary.Makes.Single();
            var engine = make.Models[0].Generations[0].Versions[0].Engines[0];
            Assert.Equal(("BMW", "Seria 3", "F30", "320i", 2012), (make.Makename, make.Models[0].Modelname, make.Models[0].Generations[0].Generationname, engine.Enginename, engine.Production.Start));
            Assert.Equal("Limuzyna", make.Models[1].Versions[0].Versionname);

            var standard = Read<StandardPackages>("StandardPackages.xml").PackageEquipmentLinks.PackageEquipmentList;
            Assert.Equal(new[] { 1, 5 }, standard.Select(l => l.IdEquipment));
            var optional = Read<OptionalPackages>("OptionalPackages.xml").OptionalPackagesLinks.OptionalPackageEquipmentList.Single();
            Assert.Equal((3, 14, 1400, 2), (optional.IdOptionalPackage, optional.IdEquipment, optional.Price, optional.Currency));
        }

        [Fact]
        public void T19_CarLabelsAndLinks()
        {
            var car = new Car { ID = 1002, Model = "seria 3 Touring RM 2013", Engine = "320d", PackageName = "Base", EngineType = 2, Transmission = 2, Capacity = 1995,
                HorsePower = 184, FuelConsumption = 5, MaxSpeed = 230, Price = 152900, Currency = 1, Weight = 1500, Tank = 57,
                PhotoDir = "bmw-seria-3-touring-2012", PhotosNames = ";1.jpg;2.jpg",
                MakeFull = new Make { Makename = "BMW" }, ModelFull = new Model { Modelname = "Seria 3" },
                GenerationFull = new Generation { Generationname = "F30" }, VersionFull = new Version { Versionname = "Touring" } };
            // Codes become words here: engine type 2 is "diesel" and transmission 2 is
            // "automatic". Fields left unset, such as cargo capacity, acceleration and maximum
            // load, read "noData", while the numbers carry their units.
            Assert.Equal(new[] { "diesel", "automatic", "noData", "1995 cm3", "184 KM", "5 l/100 km", "noData", "230 km/h", "152900 PLN", "noData", "1500 kg", "57 l", "2013", "S" },
                new[] { car.EngineTypeLabel(), car.TransmissionLabel(), car.CargoCapacityLabel(), car.CapacityLabel(), car.HorsePowerLabel(), car.FuelConsumptionLabel(),
                    car.AccelerationLabel(), car.MaxSpeedLabel(), car.PriceWithCurrency(), car.MaxLoadLabel(), car.WeightLabel(), car.TankLabel(), car.ModelYear(), car.Index });
            // The link joins the make, model, "generation,version" and "engine-package-ID", in
            // lower case with spaces as hyphens.
            Assert.Equal("http://www.vehiclesite.example/nowe/bmw/seria-3/f30,touring/320d-base-1002/", car.GetCarLink(car));
            // The leading ';' in PhotosNames adds no entry, so index 1 is 2.jpg, under gallery/
            // and PhotoDir.
            Assert.Equal("http://www.vehiclesite.example/gallery/bmw-seria-3-touring-2012/2.jpg", car.PhotosFullURLs[1]);

            car.Photos = new Photos { photosList = car.PhotosFullURLs };
            // Rebuilt from the URL list, both values come back as first set, so the conversion
            // works both ways.
            Assert.Equal(("bmw-seria-3-touring-2012", ";1.jpg;2.jpg"), (car.CalculatePhotoDir, car.CalculatePhotosNames));
            car.PhotoDir = "log";
            Assert.Equal("http://www.vehiclesite.example/gfx/katalog/1.jpg", car.PhotosFullURLs[0]);
            car.Model = "Micra";
            car.GenerationFull = null;
            // With Model "Micra" and no generation, the year is "-"; currency 2 reads EUR, and
            // currency 1 reads PLN as above.
            Assert.Equal(("-", "EUR"), (car.ModelYear(), new Car { Currency = 2 }.PriceWithCurrency().Split(' ')[1]));
            // Without GenerationFull, the "f30," part of the link drops out and the segment is
            // just the version.
            Assert.Equal("http://www.vehiclesite.example/nowe/bmw/seria-3/touring/320d-base-1002/", car.GetCarLink(car));
        }

        [Fact]
        public void T20_CarManagerQueriesTheShippedDatabase()
        {
            var seria3 = new Model { ID = 101 };
            var all = CarManager.GetCars();
            Assert.Equal(15, all.Count);
            // Concatenating null strings gives "", not null, so this only fails when MakeFull,
            // ModelFull or VersionGeneralFull is null and the access throws.
            Assert.All(all, c => Assert.NotNull(c.MakeFull.Makename + c.ModelFull.Modelname + c.VersionGeneralFull.Name));
            // Each overload filters by the type of its argument: make 2, model 101, body type 1,
            // generation 1012, version 20111, generation 1811.
            Assert.Equal(new[] { 1001, 1002, 1003, 1004, 1005 }, Ids(CarManager.GetCars(new Make { ID = 2 })));
            Assert.Equal(new[] { 1001, 1002, 1003 }, Ids(CarManager.GetCars(seria3)));
            Assert.Equal(new[] { 1001, 1003 }, Ids(CarManager.GetCars(seria3, new VersionGeneral { ID = 1 })));
            Assert.Equal(new[] { 1003 }, Ids(CarManager.GetCars(seria3, new VersionGeneral { ID = 1 }, new Generation { ID = 1012 })));
            Assert.Equal(new[] { 2001, 2002 }, Ids(CarManager.GetCars(new Version { ID = 20111 })));
            Assert.Equal(new[] { 1801 }, Ids(CarManager.GetCars(new Generation { ID = 1811 })));

            Assert.Equal("Micra", CarManager.GetCar(2003).Model);
            Assert.Equal(2003, CarManager.GetCarWithKey("2003").ID);
            Assert.Equal("Mercedes", CarManager.GetCarFullDetails(1804).MakeFull.Makename);
            Assert.Equal("Dostawcze", CarManager.GetCarFullDetailsCDS(1804).VersionGeneralFull.Name);
            Assert.Equal("313 CDI", CarManager.GetCarFullDetailsES(1804).EngineFull.Enginename);
            Assert.Equal("Logan", CarManager.GetFullCar("501").ModelFull.Modelname);
            // An ID that isn't in the database gives null, not an exception.
            Assert.Null(CarManager.GetCarFullDetailsCDS(9999));

            // UpdateCarsData is private, so reflection calls it; afterwards GetCars lists only the
            // new car 7.
            typeof(CarManager).GetMethod("UpdateCarsData", BindingFlags.NonPublic | BindingFlags.Static)
                .Invoke(null, new object[] { new List<Car> { new Car { ID = 7, MakeId = 2, ModelId = 102, Model = "Seria 5" } } });
            Assert.Equal(new[] { 7 }, Ids(CarManager.GetCars()));
        }

        [Fact]
        public void T21_OffertJsonUsesItsJsonNames()
        {
            var json = JObject.Parse(JsonConvert.SerializeObject(new TorriRel.OffertJSON("1001", "2", "500100200", "jan@example.com", "10.0.0.2")));
            // Serializing uses the JSON names, not the C# ones. The constructor fills the access
            // and source keys, and user_name is "" rather than missing.
            Assert.Equal(new[] { "YOUR_ACCESS_KEY", "1001", "2", "", "500100200", "jan@example.com", "10.0.0.2", "YOUR_SOURCE_ID" },
                new[] { "access", "offer_id", "partner_id", "user_name", "user_phone", "user_email", "user_ip", "source_id" }.Select(name => (string)json[name]));
        }

        [Fact]
        public void CatalogueListsHoldOnlyRowsWithCars()
        {
            var seria3 = new Model { ID = 101 };
            var cars = (List<Car>)CarManager.GetCars(seria3);
            Assert.Equal(new[] { "BMW", "Dacia", "Mercedes", "Nissan" }, MakeManager.GetMakes().Select(m => m.Makename));
            Assert.Equal(new[] { "Seria 3", "Seria 5", "X5" }, ModelManager.GetModels(new Make { ID = 2 }).Select(m => m.Modelname));
            Assert.Equal(new[] { "E90", "F30" }, GenerationManager.GetGenerations(seria3).Select(g => g.Generationname));
            Assert.Empty(GenerationManager.GetGenerations(new Model { ID = 102 }));
            Assert.Equal(new[] { "Limuzyna", "Limuzyna", "Touring" }, VersionManager.GetVersions(seria3).Select(v => v.Versionname));
            // The body types and generation names come only from the cars passed in, which are the
            // three Seria 3 cars; a generation's name carries its years, with an open end for one
            // still made.
            Assert.Equal(new[] { "Kombi", "Sedan" }, VersionGeneralManager.GetFilteredVersions(cars).Select(v => v.Name));
            Assert.Equal(new[] { "E90 (2005-2012)", "F30 (2012-)" }, GenerationGeneralManager.GetFilteredGeneration(cars).Select(g => g.Name));
        }

        [Fact]
        public void EquipmentFollowsPackageLinksByCategoryWithOptionalPrices()
        {
            var car = new Car { IdPackage = 3, IdPackageOptional = 3 };
            // Package 3's standard equipment, all of it and then by category: category 1 gives 1
            // to 4, and category 3 gives just the xenon lights.
            Assert.Equal(new[] { 1, 2, 3, 4, 6, 7, 13 }, EquipmentManager.GetStandardEquipmentForCar(car).Select(e => e.ID));
            Assert.Equal(new[] { 1, 2, 3, 4 }, EquipmentManager.GetStandardEquipmentForCar(car, 1).Select(e => e.ID));
            Assert.Equal(new[] { "Reflektory ksenonowe" }, EquipmentManager.GetStandardEquipmentForCar(car, 3).Select(e => e.Name));
            // Each optional item carries its own currency, so one car can show PLN and EUR prices.
            Assert.Equal(new[] { "2100 PLN", "7900 PLN", "1400 EUR" }, EquipmentManager.GetOptionalEquipmentForCar(car).Select(e => e.OptionalEquipmentPriceLabel()));
            Assert.Equal(new[] { "Nawigacja", "System audio premium" }, EquipmentManager.GetOptionalEquipmentForCar(car, 3).Select(e => e.Name));
            // Car 1803 gets no optional equipment.
            Assert.Empty(EquipmentManager.GetOptionalEquipmentForCar(CarManager.GetCar(1803)));
        }

        [Fact]
        public void FullCarHasGenerationOnlyWhenItNamesOne()
        {
            var f30 = MwcDatabase.GetFullCar(1001);
            Assert.Equal(("BMW", "Seria 3", "F30", "F30 (2012-)", "Limuzyna", "Sedan", "320i"), (f30.MakeFull.Makename, f30.ModelFull.Modelname,
                f30.GenerationFull.Generationname, f30.GenerationGeneralFull.Name, f30.VersionFull.Versionname, f30.VersionGeneralFull.Name, f30.EngineFull.Enginename));
            // Car 1004 names no generation, so GenerationFull and GenerationGeneralFull stay null
            // while the other parts are filled.
            var seria5 = MwcDatabase.GetFullCar(CarManager.GetCar(1004));
            Assert.Equal(("Seria 5", "Limuzyna", "520d"), (seria5.ModelFull.Modelname, seria5.VersionFull.Versionname, seria5.EngineFull.Enginename));
            Assert.Null(seria5.GenerationFull);
            Assert.Null(seria5.GenerationGeneralFull);
        }

        [Fact]
        public void FavoritesAreAddedAndRemovedByKey()
        {
            FavoritesManager.AddFavoriteSession(new Favorite { SessionID = 1001, SessionKey = "1001" });
            FavoritesManager.AddFavoriteSession(new Favorite { SessionID = 2003, SessionKey = "2003" });
            Assert.Equal(new[] { "1001", "2003" }, FavoritesManager.GetFavorites().Select(f => f.SessionKey));
            Assert.True(FavoritesManager.IsFavorite("1001"));
            // Removal and IsFavorite go by SessionKey, the string form of the car ID, and leave
            // the other favourite in place.
            FavoritesManager.RemoveFavoriteSession("1001");
            Assert.False(FavoritesManager.IsFavorite("1001"));
            Assert.Equal(new[] { "2003" }, FavoritesManager.GetFavorites().Select(f => f.SessionKey));
        }
    }
}
