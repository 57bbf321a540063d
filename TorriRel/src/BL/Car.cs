using System;
using System.Collections.Generic;
using TorriRel.DL.SQLite;
using System.Xml.Serialization;
using System.Text.RegularExpressions;
using TorriRel.BL.Contracts;
using System.IO;

namespace TorriRel.BL
{
	/// <summary>
	/// Car entity whose flat fields are stored by the SQLite layer and read or written as XML
	/// attributes, while the *Full properties hold linked objects attached only in memory. Its
	/// label methods turn raw numeric codes into display strings, and the photo properties convert
	/// between the Photos list and a semicolon-separated name string.
	/// </summary>
	[Serializable]
	public class Car : IBusinessEntity
	{
		private int idPrimaryKey;
		private int makeId;
		private Make makeFull;
		private int modelId;
		private Model modelFull;
		private int generationId;
		private Generation generationFull;
		private GenerationGeneral generationGeneralFull;
		private int versionId;
		private TorriRel.BL.Version versionFull;
		private int engineId;
		private Engine engineFull;
		private string model;
		private int category;
		private int version;
		private VersionGeneral versionGeneralFull;
		private string engine;
		private int engineType;
		private int transmission;
		private int doors;
		private int cargoCapacity;
		private int capacity;
		private int horsePower;
		private double fuelConsumption;
		private double acceleration;
		private int maxSpeed;
		private int year;
		private int price;
		private int currency;
		private int promotion;
		private string promotionValue;
		private int promotionCurrency;
		private string promototionRules;
		private int maxLoad;
		private int weight;
		private int cylinder;
		private int homologacja;
		private int tank;
		private string discount;
		private string tyres;
		private int serviceTime;
		private int euroNorm;
		private int idModel;
		private int idPackageOptional; // optional equipment (what is armrest etc)
		private int idPackage; // standard equipment
		private string packageName;
		private int eurotaxCode;
		private string photoDir;

		private Photos photos;

		private string photosNames;

		/// <summary>
		/// Static and writable, so changing either URL affects every Car's PhotosFullURLs and
		/// CalculatePhotoDir from then on.
		/// </summary>
		public static string PhotoRootUrl = "http://www.vehiclesite.example/gallery";
		public static string PhotoCatalogUrl = "http://www.vehiclesite.example/gfx/katalog";

		public Car () {}

		/// <summary>
		/// The database key is exposed as ID, but its XML attribute is named id_Price, so XML files
		/// must use that name for the key.
		/// </summary>
		[PrimaryKey, XmlAttribute("id_Price")]
		public int ID { get { return idPrimaryKey; } set { idPrimaryKey = value; } }
		[XmlAttribute("Makeid")]
		public int MakeId { get { return makeId; } set { makeId = value; } }
		/// <summary>
		/// Properties marked both XmlIgnore and Ignore are kept out of the XML and out of the
		/// table; only the matching *Id values persist, so after loading, these stay null until
		/// other code assigns them.
		/// </summary>
		[XmlIgnore, Ignore]
		public Make MakeFull { get { return makeFull; } set { makeFull = value; } }
		[XmlAttribute("Modelid")]
		public int ModelId { get { return modelId; } set { modelId = value; } }
		[XmlIgnore, Ignore]
		public Model ModelFull { get { return modelFull; } set { modelFull = value; } }
		[XmlAttribute("Generationid")]
		public int GenerationId { get { return generationId; } set { generationId = value; } }
		[XmlIgnore, Ignore]
		public Generation GenerationFull { get { return generationFull; } set { generationFull = value; } }
		[XmlIgnore, Ignore]
		public GenerationGeneral GenerationGeneralFull { get { return generationGeneralFull; } set { generationGeneralFull = value; } }
		[XmlAttribute("Versionid")]
		public int VersionId { get { return versionId; } set { versionId = value; } }
		[XmlIgnore, Ignore]
		public TorriRel.BL.Version VersionFull { get { return versionFull; } set { versionFull = value; } }
		[XmlAttribute("Engineid")]
		public int EngineId { get { return engineId; } set { engineId = value; } }
		[XmlIgnore, Ignore]
		public Engine EngineFull { get { return engineFull; } set { engineFull = value; } }
		[XmlAttribute("Model")]
		public string Model { get { return model; } set { model = value; } }
		[XmlAttribute("Category")]
		public int Category { get { return category; } set { category = value; } }
		[XmlAttribute("Version")]
		public int Version { get { return version; } set { version = value; } }
		[XmlIgnore, Ignore]
		public VersionGeneral VersionGeneralFull { get { return versionGeneralFull; } set { versionGeneralFull = value; } }
		[XmlAttribute("Engine")]
		public string Engine { get { return engine; } set { engine = value; } }
		[XmlAttribute("EngineType")]
		public int EngineType { get { return engineType; } set { engineType = value; } }
		[XmlAttribute("Transmission")]
		public int Transmission { get { return transmission; } set { transmission = value; } }
		[XmlAttribute("Doors")]
		public int Doors { get { return doors; } set { doors = value; } }
		[XmlAttribute("CargoCapacity")]
		public int CargoCapacity { get { return cargoCapacity; } set { cargoCapacity = value; } }
		[XmlAttribute("Capacity")]
		public int Capacity { get { return capacity; } set { capacity = value; } }
		[XmlAttribute("HorsePower")]
		public int HorsePower { get { return horsePower; } set { horsePower = value; } }
		[XmlAttribute("FuelConsumption")]
		public double FuelConsumption { get { return fuelConsumption; } set { fuelConsumption = value; } }
		[XmlAttribute("Acceleration")]
		public double Acceleration { get { return acceleration; } set { acceleration = value; } }
		[XmlAttribute("MaxSpeed")]
		public int MaxSpeed { get { return maxSpeed; } set { maxSpeed = value; } }
		[XmlAttribute("Year")]
		public int Year { get { return year; } set { year = value; } }
		[XmlAttribute("Price")]
		public int Price { get { return price; } set { price = value; } }
		[XmlAttribute("Currency")]
		public int Currency { get { return currency; } set { currency = value; } }
		[XmlAttribute("Promotion")]
		public int Promotion { get { return promotion; } set { promotion = value; } }
		[XmlAttribute("PromotionValue")]
		public string PromotionValue { get { return promotionValue; } set { promotionValue = value; } }
		[XmlAttribute("PromotionCurrency")]
		public int PromotionCurrency { get { return promotionCurrency; } set { promotionCurrency = value; } }
		[XmlAttribute("PromototionRules")]
		public string PromototionRules { get { return promototionRules; } set { promototionRules = value; } }
		[XmlAttribute("MaxLoad")]
		public int MaxLoad { get { return maxLoad; } set { maxLoad = value; } }
		[XmlAttribute("Weight")]
		public int Weight { get { return weight; } set { weight = value; } }
		[XmlAttribute("Cylinder")]
		public int Cylinder { get { return cylinder; } set { cylinder = value; } }
		[XmlAttribute("Homologacja")]
		public int Homologacja { get { return homologacja; } set { homologacja = value; } }
		[XmlAttribute("Tank")]
		public int Tank { get { return tank; } set { tank = value; } }
		[XmlAttribute("Discount")]
		public string Discount { get { return discount; } set { discount = value; } }
		[XmlAttribute("Tyres")]
		public string Tyres { get { return tyres; } set { tyres = value; } }
		[XmlAttribute("ServiceTime")]
		public int ServiceTime { get { return serviceTime; } set { serviceTime = value; } }
		[XmlAttribute("EuroNorm")]
		public int EuroNorm { get { return euroNorm; } set { euroNorm = value; } }
		[XmlAttribute("id_Model")]
		public int IdModel { get { return idModel; } set { idModel = value; } }
		[XmlAttribute("id_PackageOptional")]
		public int IdPackageOptional { get { return idPackageOptional; } set { idPackageOptional = value; } }
		[XmlAttribute("id_Package")]
		public int IdPackage { get { return idPackage; } set { idPackage = value; } }
		[XmlAttribute("PackageName")]
		public string PackageName { get { return packageName; } set { packageName = value; } }
		[XmlAttribute("EurotaxCode")]
		public int EurotaxCode { get { return eurotaxCode; } set { eurotaxCode = value; } }
		/// <summary>
		/// Takes the directory of the first photo and drops its first PhotoRootUrl.Length
		/// characters, keeping what follows the root. It returns an empty string when Photos is
		/// null or empty, and Substring throws if that directory is shorter than PhotoRootUrl.
		/// </summary>
		[XmlIgnore, Ignore]
		public string CalculatePhotoDir { get { string calculatePhotoDir = ""; if(Photos!=null && Photos.photosList.Count>0){calculatePhotoDir = Path.GetDirectoryName (Photos.photosList[0]).Substring (PhotoRootUrl.Length);} return calculatePhotoDir; } }

        /// <summary>
        /// PhotoDir and PhotosNames are left out of the XML but are not marked Ignore, so they are
        /// stored in the table, whereas Photos is read from XML and not stored.
        /// </summary>
        [XmlIgnore]
		public string PhotoDir { get { return photoDir; } set { photoDir = value; } }
		[XmlElement("photos"), Ignore]
		public Photos Photos { get { return photos; } set { photos = value;} }
		/// <summary>
		/// Rebuilds absolute photo URLs from the stored PhotosNames and PhotoDir; PhotosNames must
		/// not be null, because Split is called on it directly.
		/// </summary>
		[XmlIgnore, Ignore]
		public List<string> PhotosFullURLs {
            get
            {
                List<string> photosURLs = new List<string>();
				// Empty segments appear whenever the string starts with, ends with or repeats ';'
				// (CalculatePhotosNames always adds a leading one), which is why the length check
				// below skips them.
				List<string> photosRelativeURLs = new List<string> (PhotosNames.Split (";".ToCharArray ()));
				foreach (string photoRelativeURL in photosRelativeURLs) {
					if (photoRelativeURL.Length > 0) {
                        // The value "log" switches to the catalog root and leaves PhotoDir out of
                        // the URL entirely.
                        if (PhotoDir == "log")
                        {
                            photosURLs.Add(PhotoCatalogUrl + "/" + photoRelativeURL);
                        }
                        else
                        {
                            // Example: PhotoDir "abc" and PhotosNames ";1.jpg;2.jpg" give
                            // PhotoRootUrl + "/abc/1.jpg" and PhotoRootUrl + "/abc/2.jpg".
                            photosURLs.Add(PhotoRootUrl + "/" + PhotoDir + "/" + photoRelativeURL);
                        }
					}
				}
                return photosURLs;
            }
		}
		/// <summary>
		/// Joins the file names of all photos, putting ';' before each one, so URLs ending in a.jpg
		/// and b.jpg give ";a.jpg;b.jpg". It returns an empty string when Photos is null or empty.
		/// </summary>
		[XmlIgnore, Ignore]
		public string CalculatePhotosNames { get { string calculatedPhotosNames = ""; if(Photos!=null && Photos.photosList.Count>0){foreach(string photoUrl in Photos.photosList){calculatedPhotosNames = calculatedPhotosNames + ";" + Path.GetFileName(photoUrl);}} return calculatedPhotosNames; } }
		[XmlIgnore]
		public string PhotosNames { get { return photosNames; } set { photosNames = value; } }
		/// <summary>
		/// Grouping letter taken from the first character of Model and upper-cased, so "golf" gives
		/// "G"; an empty Model falls back to "A".
		/// </summary>
		public string Index
		{
			get
			{ 
				return Model.Length == 0 ? "A": Model[0].ToString ().ToUpper ();
			}
		}

		/// <summary>
		/// Returns "-" unless Model contains "RM ", in which case it returns the text after the
		/// first occurrence, up to any second one. For example, "Foo RM X1" gives "X1", and a Model
		/// that ends in "RM " gives an empty string.
		/// </summary>
		public string ModelYear()
		{
			string modelYear = "" + "-";
			if (Model.Contains ("RM "))
			{
				// The pattern has no regex metacharacters, so this split is a plain literal split.
				modelYear = Regex.Split (Model, "RM ")[1];
			}
			return modelYear;
		}		

		/// <summary>
		/// Codes 1 to 4 map to fixed labels; any other code, including 0, gives an empty string.
		/// </summary>
		public string EngineTypeLabel()
		{
			string engineType = "";
			if (EngineType == 1)
				engineType = "petrol";
			if (EngineType == 2)
				engineType = "diesel";
			if (EngineType == 3)
				engineType = "electric";
			if (EngineType == 4)
				engineType = "hybrid";
			return engineType;
		}

		/// <summary>
		/// Only codes 1 and 2 have labels; every other value gives an empty string.
		/// </summary>
		public string TransmissionLabel()
		{
			string transmissionType = "";
			if (Transmission == 1)
				transmissionType = "manual";
			if (Transmission == 2)
				transmissionType = "automatic";
			return transmissionType;
		}

		/// <summary>
		/// A zero value means no data here, as it does in AccelerationLabel, MaxSpeedLabel and
		/// MaxLoadLabel; the other label methods print zero as it is, for example "0 cm3".
		/// </summary>
		public string CargoCapacityLabel()
		{
			if (CargoCapacity == 0)
				return "noData";
			else
				return CargoCapacity + " l";
		}

		public string CapacityLabel()
		{
			return Capacity + " cm3";
		}

		public string HorsePowerLabel()
		{
			return HorsePower + " KM";
		}

		public string FuelConsumptionLabel()
		{
			// The double is converted with the current culture, so 6.5 can appear as "6,5" under a
			// comma-decimal culture; AccelerationLabel behaves the same way.
			return FuelConsumption + " l/100 km";
		}

		public string AccelerationLabel()
		{
			if (Acceleration == 0)
				return "noData";
			else
				return Acceleration + " s";
		}

		public string MaxSpeedLabel()
		{
			if (MaxSpeed == 0)
				return "noData";
			else
				return MaxSpeed + " km/h";
		}

		/// <summary>
		/// Currency 1 gives "PLN" and any other value gives "EUR", so Price 50000 with Currency 2
		/// gives "50000 EUR".
		/// </summary>
		public string PriceWithCurrency()
		{
			return Price + " " + (Currency == 1 ? "PLN" : "EUR");
		}

		public string MaxLoadLabel()
		{
			if (MaxLoad == 0)
				return "noData";
			else
				return MaxLoad + " kg";
		}

		public string WeightLabel()
		{
			return Weight + " kg";
		}

		public string TankLabel()
		{
			return Tank + " l";
		}

		/// <summary>
		/// Builds the link from the car passed in rather than from this instance. MakeFull,
		/// ModelFull and VersionFull must be attached first, or dereferencing them throws;
		/// GenerationFull is optional.
		/// </summary>
		public string GetCarLink(Car fullCar)
		{
			string proto = "http://www.vehiclesite.example/nowe/";
			string make = fullCar.MakeFull.Makename;
			string model = fullCar.ModelFull.Modelname;
			// When a generation is present, its name and a trailing comma are put in front of the
			// version name inside the same path segment.
			string generation = fullCar.GenerationFull == null ? "" : fullCar.GenerationFull.Generationname + ",";
			string version = fullCar.VersionFull.Versionname;
			string package = fullCar.PackageName;
			string engine = fullCar.Engine;
			string idPrice = fullCar.ID.ToString();
			// Spaces become '-' and the whole string, including the fixed prefix, is lower-cased.
			// For example, make "Foo", model "Bar X", no generation, version "Base", engine "1.0",
			// package "Std" and ID 7 give prefix + "foo/bar-x/base/1.0-std-7/".
			return (proto + make + "/" + model + "/" + generation + version + "/" +  engine + "-" + package + "-" + idPrice + "/").Replace(' ', '-').ToLower();
		}
	}
}
