/*
 * xUnit tests drive the TorriRel app through a simulated phone and check the text dumps of its
 * screens, its console output, its log files and its SQLite database. TorriRelPhone owns one app
 * session for one test. It writes the settings file from a template, points the HTTP proxy at a
 * free loopback port, captures Console output and starts the app. Tests then send text commands
 * through Run and read single view lines with Line. Until polls for output that arrives
 * asynchronously, and Dispose restores Console and removes the temporary folder.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text.Json.Nodes;
using System.Threading;
using Android.Widget;
using Device;
using TorriRel;
using TorriRel.Adapters;
using TorriRel.Androids.Screens;
using TorriRel.BL.Managers;
using Xunit;
using static Tests.TorriRelPhone;

namespace Tests
{
    // TorriRel on the stand-in phone: the default settings (a Polish phone) changed by `edit`, the
    // HTTP proxy on a free loopback port (the phone starts the web stand-in there), a fresh data
    // folder, and the app's console output kept.
    public class TorriRelPhone : IDisposable
    {
        /// <summary>
        /// Every test builds its own TorriRelPhone inside a using block, so each test gets a
        /// separate Phone and data folder.
        /// </summary>
        public readonly Phone Phone = new Phone();
        /// <summary>
        /// Created by the field initializer, which runs before the constructor body, so Settings
        /// already points into this folder when the constructor calls Edit.
        /// </summary>
        public readonly string Folder = Directory.CreateTempSubdirectory("torrirel-phone").FullName;
        /// <summary>
        /// Holds the latest screen dump, replaced by Start, Run and the polling in Until.
        /// </summary>
        public string Screen;
        readonly StringWriter log = new StringWriter();
        /// <summary>
        /// oldOut is kept so Dispose can put Console back. console is the synchronized wrapper
        /// around log that Output locks on.
        /// </summary>
        readonly TextWriter oldOut = Console.Out, console;

        public TorriRelPhone(Action<JsonNode> edit = null)
        {
            // Port 0 asks the OS for a free port. The listener only reserves it long enough to
            // read the number back from LocalEndpoint.
            var l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            // The template phone.json from the test output folder is passed as `from`. The result
            // is written to this phone's own Settings path, with the proxy set first and the
            // caller's edit applied after it, so an edit can still override httpProxy.
            Edit(s => { s["httpProxy"] = "http://127.0.0.1:" + ((IPEndPoint)l.LocalEndpoint).Port + "/"; edit?.Invoke(s); },
                File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "phone.json")));
            l.Stop();
            // Console is redirected before Start, so messages printed during the first launch
            // (such as the database copy in T1) are captured. The Synchronized wrapper guards
            // writes from the app's threads.
            Console.SetOut(console = TextWriter.Synchronized(log));
            Start();
        }

        public string Settings => Path.Combine(Folder, "phone.json");
        public string Files => Path.Combine(Phone.DataFolder, "files");
        /// <summary>
        /// Reads the StringWriter while holding a lock on the same synchronized wrapper that
        /// Console writes through.
        /// </summary>
        public string Output { get { lock (console) return log.ToString(); } }

        /// <summary>
        /// Sends the same settings and folder on every call, so a second Start in a test relaunches
        /// the app over the data left by the first launch.
        /// </summary>
        public string Start() => Screen = Phone.Start("TorriRel", Settings, Folder);

        // Changes the settings file; the phone reads it again at every query.
        public void Edit(Action<JsonNode> edit, string from = null)
        {
            // With no `from` this reads the current settings file, so several Edit calls add up.
            // The constructor passes the template text instead, because the file does not exist
            // yet.
            var s = JsonNode.Parse(from ?? File.ReadAllText(Settings));
            edit(s);
            // The whole JSON document is rewritten each time, never patched in place.
            File.WriteAllText(Settings, s.ToJsonString());
        }

        // The line of the view with that id.
        public static string Line(string screen, string id) => screen.Split('\n').Select(l => l.Trim()).FirstOrDefault(l => l.StartsWith(id + " ")) ?? "";

        /// <summary>
        /// Used as an Edit action: clearing the Wi-Fi network and marking mobile data as
        /// disconnected makes the phone report no connection from its next query on.
        /// </summary>
        public static void Offline(JsonNode s) { s["wifi"]["connectedTo"] = ""; s["mobile"]["connected"] = false; }

        // Runs the commands and returns the last screen (with its notices).
        public string Run(params string[] commands)
        {
            // Every command replaces Screen, so only the dump after the last command is returned.
            // With no commands the current Screen comes back unchanged.
            foreach (var c in commands)
                Screen = Phone.Run(c);
            return Screen;
        }

        // The screen once it (or the app's output, or the file) shows the text, within 10 s.
        public string Until(string text, string file = null)
        {
            // With no file, each check runs the "screen" command, which refreshes Screen, and
            // looks at both the dump and the captured console text. With a file, only that file's
            // contents count and Screen is left as it was.
            Func<bool> shown = () => file == null ? Run("screen").Contains(text) || Output.Contains(text) : File.Exists(file) && File.ReadAllText(file).Contains(text);
            // At most 100 checks with 100 ms between them, about 10 seconds in all. The loop stops
            // at the first check that finds the text.
            for (int i = 0; i < 100 && !shown(); i++)
                Thread.Sleep(100);
            // The condition is checked once more for the assertion. On failure the message shows
            // the file path, or else the last screen dump.
            Assert.True(shown(), "no " + text + " in\n" + (file ?? Screen));
            return Screen;
        }

        // Car details once the first photo is shown (its download closes the fly-out menu): the car
        // by id, or the first car of the make, model and body type picked by position.
        public string Car(int id) { Run("start CarDetailsScreen CarID=" + id); return Until("CarDetailsCarImageView ImageView bitmap"); }

        public string OpenCar(int make, int model, int version)
        {
            // Positions are indexes into each spinner's item list. With the make spinner holding
            // BMW, DACIA, MERCEDES, NISSAN, calling OpenCar(0, 1, 0) picks BMW, its second model,
            // then the first body type, and opens the first row of the car list.
            Run("select makeSpinner " + make, "select modelSpinner " + model, "select versionSpinner " + version, "tap carsListView 0");
            // Waiting for the bitmap line makes sure the photo download has finished before the
            // caller reads or taps the screen.
            return Until("CarDetailsCarImageView ImageView bitmap");
        }

        public void Dispose()
        {
            // The phone is stopped before Console is restored, so any output it prints while
            // shutting down still goes to the captured log.
            Phone.Stop();
            Console.SetOut(oldOut);
            // Only an IOException is ignored when deleting the folder. Any other exception from
            // Delete still reaches the test.
            try { Directory.Delete(Folder, true); } catch (IOException) { }
        }
    }

    public class TorriRelScreenTests
    {
        /// <summary>
        /// Used as an edit for the TorriRelPhone constructor. An en-GB locale switches the app from
        /// Polish names and prices to English names with no price.
        /// </summary>
        static void English(JsonNode s) { s["locale"] = "en-GB"; }

        [Fact]
        public void T1_FirstStartInstallsDatabaseLaterStartsFindIt()
        {
            using (var p = new TorriRelPhone()) {
                // The first start ends on the cars screen after the database has been copied into
                // the files folder.
                Assert.StartsWith("CarsScreen", p.Screen);
                Assert.Contains("MAIN copying db minezoMobile_db_backup.png successfull", p.Output);
                Assert.True(File.Exists(Path.Combine(p.Files, "minezoMobile_db_11.db3")));
                Assert.Contains("session started", File.ReadAllText(Path.Combine(p.Phone.DataFolder, "logs", "crashes.log")));
                // This second launch reuses the same data folder, so the log now says the database
                // is installed instead of copying it.
                p.Start();
                Assert.Contains("MAIN db minezoMobile_db_backup.png installed", p.Output);
                // The ">" marks the selected entry. At startup that is the placeholder "MARKA",
                // after the four makes.
                Assert.Equal("makeSpinner Spinner items: \"BMW\", \"DACIA\", \"MERCEDES\", \"NISSAN\", >\"MARKA\"", Line(p.Screen, "makeSpinner"));
            }
        }

        [Fact]
        public void T2_CascadeListsCarsAndPlaceholdersEmptyIt()
        {
            using (var p = new TorriRelPhone()) {
                Assert.Equal("noCarsText TextView \"Brak samochodów\"", Line(p.Screen, "noCarsText"));
                var s = p.Run("select makeSpinner 0");
                // Make 0 is BMW, so the model spinner lists its three models, with the placeholder
                // "MODEL" at index 3 and selected.
                Assert.Equal("modelSpinner Spinner items: \"SERIA 3\", \"SERIA 5\", \"X5\", >\"MODEL\"", Line(s, "modelSpinner"));
                s = p.Run("select modelSpinner 1", "select versionSpinner 0");
                Assert.Equal(new[] { "\"BMW Seria 5\"", "\" 520d\"", "\"199900 zł\"", "\"2013\"" },
                    new[] { "upperLeft", "upperRight", "bottomLeft", "bottomRight" }.Select(id => Line(s, id).Split(" TextView ")[1]));
                Assert.EndsWith("gone", Line(s, "noCarsText"));
                // Index 3 is the model placeholder. Picking it empties the body-type spinner down
                // to its own placeholder, clears the list and shows the no-cars text again.
                s = p.Run("select modelSpinner 3");
                Assert.Equal("versionSpinner Spinner items: >\"NADWOZIE\"", Line(s, "versionSpinner"));
                Assert.Equal("carsListView ListView 0 rows", Line(s, "carsListView"));
                Assert.Equal("noCarsText TextView \"Brak samochodów\"", Line(s, "noCarsText"));
                // A body type narrows a model without generations too.
                using (var db = new SQLite.SQLiteConnection(Path.Combine(p.Files, "minezoMobile_db_11.db3")))
                    db.Execute("UPDATE Car SET Version = ? WHERE ID = ?", 5, 502);
                // Make 1 is DACIA. After the UPDATE, body type 1 ("KOMBI", marked with ">")
                // narrows that model's list to exactly one car.
                s = p.Run("select makeSpinner 1", "select modelSpinner 0", "select versionSpinner 1");
                Assert.Equal("versionSpinner Spinner items: \"HATCHBACK\", >\"KOMBI\", \"NADWOZIE\"", Line(s, "versionSpinner"));
                Assert.Equal("carsListView ListView 1 rows", Line(s, "carsListView"));
            }
        }

        [Fact]
        public void T2_ModelWithGenerationsShowsGenerationSpinner()
        {
            using (var p = new TorriRelPhone()) {
                // Kombi: the generation placeholder is chosen, so the list holds every Kombi of the model.
                var s = p.Run("select makeSpinner 0", "select modelSpinner 0", "select versionSpinner 0");
                // The generation spinner appears only for a model that has generations. Its
                // placeholder comes last and is selected first.
                Assert.Equal("generationSpinner Spinner items: \"E90\", \"F30\", >\"GENERACJA\"", Line(s, "generationSpinner"));
                Assert.Equal("upperRight TextView \" 320d\"", Line(s, "upperRight"));
                // The Touring is an F30.
                Assert.Equal("carsListView ListView 0 rows", Line(p.Run("select generationSpinner 0"), "carsListView"));
                s = p.Run("select generationSpinner 1");
                Assert.Equal("upperLeft TextView \"BMW Seria 3\"", Line(s, "upperLeft"));
                Assert.Equal("upperRight TextView \" 320d\"", Line(s, "upperRight"));
                // Going back to index 2, the placeholder, removes the generation filter, so the
                // list again holds every Kombi of the model.
                Assert.Equal("carsListView ListView 1 rows", Line(p.Run("select generationSpinner 0", "select generationSpinner 2"), "carsListView"));
            }
        }

        [Fact]
        public void T2_OutsidePolandNamesReadInEnglishWithoutPrice()
        {
            using (var p = new TorriRelPhone(English)) {
                // Makes keep their positions in English: 0 is BMW and 2 is MERCEDES. Model and
                // body-type names come back translated.
                Assert.Contains("\"SERIES 3\", \"SERIES 5\"", Line(p.Run("select makeSpinner 0"), "modelSpinner"));
                Assert.Contains("\"CLASS C\", \"CLASS E\", \"SPRINTER\"", Line(p.Run("select makeSpinner 2"), "modelSpinner"));
                Assert.Contains("\"DELIVERY TRUCK\"", Line(p.Run("select modelSpinner 2"), "versionSpinner"));
                Assert.Contains("\"COMBI\"", Line(p.Run("select makeSpinner 1", "select modelSpinner 0"), "versionSpinner"));
                var s = p.Run("select makeSpinner 3", "select modelSpinner 2");
                Assert.Contains("\"OFF-ROAD\"", Line(s, "versionSpinner"));
                s = p.Run("select versionSpinner 0");
                Assert.Equal("carsListView ListView 2 rows", Line(s, "carsListView"));
                // Outside Poland the price cell of a list row is left empty.
                Assert.Equal("bottomLeft TextView \"\"", Line(s, "bottomLeft"));
            }
        }

        [Fact]
        public void T3_DetailsShowCarPriceAndFirstPhotoOrNotFound()
        {
            using (var p = new TorriRelPhone()) {
                // Make 0, model 1, body 0 is the BMW Seria 5 520d, the same car the list showed in
                // T2.
                var s = p.OpenCar(0, 1, 0);
                Assert.Equal("CarDetailsTopHeaderTitle TextView \"BMW Seria 5\"", Line(s, "CarDetailsTopHeaderTitle"));
                Assert.Equal("CarDetailsCarEngine TextView \"520d\"", Line(s, "CarDetailsCarEngine"));
                Assert.Equal("CarDetailsCarPrice TextView \"199900 zł\"", Line(s, "CarDetailsCarPrice"));
                Assert.Equal("CarDetailsCarImageView ImageView bitmap 800x600", Line(s, "CarDetailsCarImageView"));
                // 999 matches no car, so the details screen shows a not-found header. Technical
                // data and Gallery then only stay on the screen or show a notice.
                s = p.Run("start CarDetailsScreen CarID=999");
                Assert.Equal("CarDetailsCarNameHeader TextView \"Car not found: 999\"", Line(s, "CarDetailsCarNameHeader"));
                Assert.StartsWith("CarDetailsScreen", p.Run("tap technical"));
                Assert.Equal("SuccessPublishOkButton TextView \"Brak zdjęć tego samochodu\"", Line(p.Run("tap Gallery"), "SuccessPublishOkButton"));
                // A photo that fails to download leaves no file behind.
                File.Delete(Path.Combine(p.Files, "downloaded0.png"));
                p.Edit(Offline);
                p.Run("start CarDetailsScreen CarID=1001");
                p.Until("System.Net.WebException");
                // The extra 300 ms wait gives any late write a chance to happen before the file is
                // checked.
                p.Run("wait 300");
                Assert.False(File.Exists(Path.Combine(p.Files, "downloaded0.png")));
            }
        }

        [Fact]
        public void T3_OutsidePolandSeriesWithoutPriceOrEquipment()
        {
            using (var p = new TorriRelPhone(English)) {
                var s = p.Run("start CarDetailsScreen CarID=1001");
                Assert.Equal("CarDetailsCarNameHeader TextView \"BMW Series 3\"", Line(s, "CarDetailsCarNameHeader"));
                // In English the price and the standard/optional equipment entries are hidden
                // (their lines end with "gone").
                Assert.EndsWith("gone", Line(s, "bottomPrice"));
                Assert.EndsWith("gone", Line(s, "standardOptional"));
                Assert.Contains("\"Mercedes Class C\"", p.Run("start CarDetailsScreen CarID=1801"));
            }
        }

        [Fact]
        public void T4_FavouritesLikeUnlikeListOpenAndRemove()
        {
            using (var p = new TorriRelPhone()) {
                Assert.Equal("noFav TextView \"Nie masz ulubionych samochodów\"", Line(p.Run("tap favoritesButton"), "noFav"));
                p.Run("back");
                p.Car(1004);
                // Liking the car shows a notice and switches the button to its active image.
                // ErrorPublishOkButton dismisses each notice before the next tap.
                var s = p.Run("tap LikeButton");
                Assert.Equal("SuccessPublishOkButton TextView \"Dodano do ulubionych\"", Line(s, "SuccessPublishOkButton"));
                Assert.Equal("LikeButton ImageButton image like_active_icon", Line(s, "LikeButton"));
                s = p.Run("tap ErrorPublishOkButton", "tap LikeButton");
                Assert.Equal("SuccessPublishOkButton TextView \"Usunięto z ulubionych\"", Line(s, "SuccessPublishOkButton"));
                // The third tap likes the car again, so the favourites list reached through the
                // fly-out menu holds this one car.
                s = p.Run("tap ErrorPublishOkButton", "tap LikeButton", "tap ErrorPublishOkButton", "tap SmallMenu", "tap favorites");
                Assert.Equal("listView1 ListView 1 rows", Line(s, "listView1"));
                Assert.Equal("textView1 TextView \"BMW Seria 5 Sedan\"", Line(s, "textView1"));
                // The row's photo loads in the background, so the test polls until the bitmap
                // appears.
                Assert.Equal("carImage ImageView bitmap 800x600", Line(p.Until("bitmap 800x600"), "carImage"));
                Assert.StartsWith("CarDetailsScreen", p.Run("tap listView1 0"));
                // Tapping closeButton inside row 0 removes that favourite, shows a popup and
                // empties the list.
                s = p.Run("back", "tap listView1 0 closeButton");
                Assert.Equal("popuptextView TextView \"Usunięto z ulubionych\"", Line(s, "popuptextView"));
                Assert.Equal("listView1 ListView 0 rows", Line(s, "listView1"));
                // Reads the stored favourites directly through the static manager, checking that
                // the removal reached storage and not just the view.
                Assert.Empty(FavoritesManager.GetFavorites());
            }
        }

        [Fact]
        public void T5_TechnicalDataWithNoDataRows()
        {
            using (var p = new TorriRelPhone()) {
                var s = p.Run("start CarDetailsScreen CarID=1804", "tap technical");
                Assert.Equal("titleText TextView \"Silnik\"", Line(s, "titleText"));
                // The header combines "Dane techniczne" with the car's engine name.
                Assert.Contains("- TextView \"Dane techniczne - 313 CDI\"", s);
                // A value missing from the database is shown as "brak danych" rather than as an
                // empty cell.
                Assert.Contains("leftEq TextView \"Przyspieszenie 0-100 km/h\"\n        rightEq TextView \"brak danych\"", s);
                Assert.Contains("leftEq TextView \"Ładowność\"\n        rightEq TextView \"1400 kg\"", s);
                Assert.Contains("leftEq TextView \"manualna\"", s);
            }
        }

        [Fact]
        public void T6_StandardEquipmentByCategory()
        {
            using (var p = new TorriRelPhone()) {
                var s = p.Run("start CarDetailsScreen CarID=1001", "tap standard");
                Assert.Equal("titleText TextView \"Wyposażenie standardowe\"", Line(s, "titleText"));
                // Items are grouped under category headers, with a plain View separating the items
                // within a category.
                Assert.Contains("- TextView \"Bezpieczeństwo\"\n      - TextView \"ABS\"\n      - View\n      - TextView \"ESP\"", s);
                Assert.Contains("- TextView \"Luksus\"\n      - TextView \"Reflektory ksenonowe\"", s);
            }
        }

        [Fact]
        public void T7_OptionalEquipmentWithPricesOrNoDetails()
        {
            using (var p = new TorriRelPhone()) {
                var s = p.Run("start CarDetailsScreen CarID=1001", "tap optional");
                Assert.Equal("titleText TextView \"Wyposażenie dodatkowe\"", Line(s, "titleText"));
                // Each optional item is a leftEq/rightEq pair made of a name and a price in zł.
                Assert.Contains("leftEq TextView \"Poduszki kurtynowe\"\n        rightEq TextView \"1500 zł\"", s);
                Assert.Contains("leftEq TextView \"Skórzana tapicerka\"\n        rightEq TextView \"9800 zł\"", s);
                s = p.Run("start CarDetailsScreen CarID=1803", "tap optional");
                // A car with no optional equipment shows the noDetails text instead of a list.
                Assert.Equal("noDetails TextView \"Brak wyposażenia dodatkowego\"", Line(s, "noDetails"));
            }
        }

        [Fact]
        public void T9_DialTheMakesDealerOrNoDealerDialog()
        {
            using (var p = new TorriRelPhone()) {
                p.OpenCar(0, 1, 0);
                // The dealers menu entry for a make that has a dealer fires a dial intent with the
                // dealer's phone number.
                Assert.Contains("* intent action=android.intent.action.VIEW data=tel:(22) 555 02 02", p.Run("tap SmallMenu", "tap dealers"));
                p.Run("back");
                // Make 1 (DACIA) has no dealer, so a notice is shown and no intent is fired.
                p.OpenCar(1, 0, 0);
                var s = p.Run("tap SmallMenu", "tap dealers");
                Assert.Equal("SuccessPublishOkButton TextView \"Brak dealera tej marki\"", Line(s, "SuccessPublishOkButton"));
                Assert.DoesNotContain("* intent", s);
            }
        }

        [Fact]
        public void T11_ShareOnFacebookPostsOrCancels()
        {
            using (var p = new TorriRelPhone()) {
                p.Car(1001);
                var s = p.Run("tap SmallMenu", "tap home");
                // The "home" menu entry opens a Facebook login dialog.
                Assert.Contains("\"Log in to app YOUR_FACEBOOK_APP_ID as jan.kowalski@example.com\"", s);
                // Button 1 confirms. The post, containing the car's name, engine, price and first
                // gallery picture, shows up in the console output only later, hence Until.
                Assert.StartsWith("CarDetailsScreen", p.Run("tap 1"));
                p.Until("Facebook: posted to jan.kowalski@example.com's feed: name=BMW Seria 3; caption=320i; description=139900 zł; " +
                    "picture=http://www.vehiclesite.example/gallery/bmw-seria-3-2012/1.jpg");
                // Button 2 cancels. After a 300 ms wait, exactly one posted line must be in the
                // output, so cancelling posted nothing.
                Assert.StartsWith("CarDetailsScreen", p.Run("tap SmallMenu", "tap home", "tap 2", "wait 300"));
                Assert.Single(p.Output.Split('\n'), l => l.StartsWith("Facebook: posted"));
            }
        }

        [Fact]
        public void T12_DealerListOfMakeDials()
        {
            using (var p = new TorriRelPhone()) {
                var s = p.Run("start CarDealerList make=20");
                // make=20 lists 8 dealers. Tapping row 2 dials the number shown in that row.
                Assert.Equal("android:list ListView 8 rows", Line(s, "android:list"));
                Assert.Contains("[2] - LinearLayout\n        city TextView \"Chorzów\"\n        telephone TextView \"(22) 555 01 01\"", s);
                Assert.Contains("* intent action=android.intent.action.VIEW data=tel:(22) 555 01 01", p.Run("tap android:list 2"));
            }
        }

        [Fact]
        public void T13_MailDealerAboutCarLastOpened()
        {
            using (var p = new TorriRelPhone()) {
                // The car details screen is opened first, so the mail intent sent from the dealer
                // list names this car, the last one opened, in its text.
                p.Run("start CarDetailsScreen CarID=2004", "start CarDealerMail make=20");
                Assert.Contains("* intent action=android.intent.action.SEND type=message/rfc822 extras: android.intent.extra.EMAIL=[nissan.bielsko@dealer.example], " +
                    "android.intent.extra.SUBJECT=\"Zapytanie o samochód\", android.intent.extra.TEXT=\"Proszę o ofertę na samochód: Nissan Leaf 80 kW\"", p.Run("tap android:list 1"));
            }
        }

        [Fact]
        public void T14_ListOfDealersShowsItsFixedList()
        {
            using (var p = new TorriRelPhone()) {
                var s = p.Run("start ListOfDealers");
                Assert.Equal("android:list ListView 6 rows", Line(s, "android:list"));
                // Six fixed entries, checked at positions 0 and 5, no matter what the database
                // holds.
                Assert.Contains("[0] android:text1 TextView \"Vegetables\"", s);
                Assert.Contains("[5] android:text1 TextView \"Tubers\"", s);
            }
        }

        [Fact]
        public void T15_FlyOutMenuOpensAndCloses()
        {
            using (var p = new TorriRelPhone()) {
                Assert.Equal("FlyOutContainer1 FlyOutContainer menu closed", Line(p.Car(1001), "FlyOutContainer1"));
                var s = p.Run("tap SmallMenu");
                Assert.Equal("FlyOutContainer1 FlyOutContainer menu opened", Line(s, "FlyOutContainer1"));
                Assert.Equal("gallery Button \"Galeria\"", Line(s, "gallery"));
                // A second tap on SmallMenu closes the menu and hides its view.
                Assert.EndsWith("gone", Line(p.Run("tap SmallMenu"), "FlyOutMenu"));
            }
        }

        [Fact]
        public void T16_ScreensReachAnalyticsAndCrashesReachBugSense()
        {
            using (var p = new TorriRelPhone()) {
                p.Run("start CarDetailsScreen CarID=1001", "back");
                // Starting the details screen with no CarID crashes with a NullReferenceException.
                // The crash must show in the dump and in crashes.log.
                Assert.Contains("* crash System.NullReferenceException", p.Run("start CarDetailsScreen"));
                string logs = Path.Combine(p.Phone.DataFolder, "logs");
                Assert.Contains("unhandled System.NullReferenceException", File.ReadAllText(Path.Combine(logs, "crashes.log")));
                // analytics.log is written asynchronously, so the test waits for the stop of the
                // crashed screen before reading the start events of all three screens.
                p.Until("activity_stop TorriRel.Androids.Screens.CarDetailsScreen", Path.Combine(logs, "analytics.log"));
                var hits = File.ReadAllText(Path.Combine(logs, "analytics.log"));
                foreach (var screen in new[] { "SplashScreen", "CarsScreen", "CarDetailsScreen" })
                    Assert.Contains("screen activity_start TorriRel.Androids.Screens." + screen, hits);
            }
        }

        [Fact]
        public void T17_BackupDatabaseCopiesItToExternalStorage()
        {
            using (var p = new TorriRelPhone()) {
                // Called directly on the static method. The copy at the fixed /sdcard path must
                // match the installed database byte for byte.
                SplashScreen.BackupDatabase();
                Assert.Equal(File.ReadAllBytes(Path.Combine(p.Files, "minezoMobile_db_11.db3")), File.ReadAllBytes("/sdcard/minezoMobile_db_backup.db3"));
            }
        }

        [Fact]
        public void T22_CarListAdapterAndListAdapterDealerRenderRows()
        {
            using (var p = new TorriRelPhone()) {
                // A ListOfDealers instance serves only as the context for both adapters.
                var context = new ListOfDealers();
                var cars = new CarListAdapter(context, CarManager.GetCars(MakeManager.GetMakes().Single(m => m.Makename == "BMW")));
                // Row 4 of the BMW cars is the X5. Its cells carry the same four texts as a row in
                // the list screen.
                var row = cars.GetView(4, null, null);
                Assert.Equal(new[] { "BMW X5", " xDrive30d", "329900 zł", "2014" }, new[] { Resource.Id.textView1, Resource.Id.textView2, Resource.Id.textView3, Resource.Id.textView4 }
                    .Select(id => row.FindViewById<TextView>(id).Text));
                Assert.Equal(new[] { "S", "X" }, cars.GetSections().Select(o => o.ToString()));
                // The sections are the first letters "S" and "X", and section 1 starts at position
                // 4. So positions 0 to 3 hold the S models and the X5 is the first X.
                Assert.Equal(4, cars.GetPositionForSection(1));
                var dealers = new ListAdapterDealer(context, new[] { "(22) 555 01 01", "(22) 555 02 02" });
                // The dealer adapter shows the phone number at the given position in its
                // TextViewPhone view.
                Assert.Equal("(22) 555 02 02", dealers.GetView(1, null, null).FindViewById<TextView>(Resource.Id.TextViewPhone).Text);
            }
        }
    }
}
