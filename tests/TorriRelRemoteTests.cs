using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;
using static Tests.TorriRelPhone;

namespace Tests
{
    // TorriRel's photo site and dealer-query API: the web stand-in the phone starts on loopback.
    public class TorriRelRemoteTests
    {
        /// <summary>
        /// A random nine-digit number, so the query this run sends can be told apart in the log.
        /// </summary>
        static string Number() => new Random().Next(100000000, 999999999).ToString();

        [Fact]
        public void T8_GalleryDownloadsEveryPhotoAtScreenWidth()
        {
            using (var p = new TorriRelPhone()) {
                var s = p.Run("start CarDetailsScreen CarID=1001", "tap Gallery");
                Assert.StartsWith("CarGalleryScreen", s);
                s = p.Until("Gallery 3 items");
                // Each photo is 800x600 and is scaled to the 1080-pixel screen width: 600 × 1080 /
                // 800 = 810.
                Assert.Equal(3, Regex.Matches(s, @"\[\d\] - ImageView bitmap 800x600 shown 1080x810").Count);
                Assert.Equal("ProgressBar ProgressBar gone", Line(s, "ProgressBar"));
            }
        }

        [Fact]
        public void T8_MissingPhotoIsSkipped()
        {
            using (var p = new TorriRelPhone()) {
                // Edits the running app's database directly: 9.jpg has no resource behind it, so
                // the server answers 404, and the gallery keeps the other two photos.
                using (var db = new SQLite.SQLiteConnection(Path.Combine(p.Files, "minezoMobile_db_11.db3")))
                    db.Execute("UPDATE Car SET PhotosNames = ? WHERE ID = ?", ";1.jpg;9.jpg;3.jpg", 1001);
                p.Run("start CarGalleryScreen CarID=1001");
                var s = p.Until("Gallery 2 items");
                Assert.Equal(2, Regex.Matches(s, "bitmap 800x600 shown 1080x810").Count);
                Assert.Contains("(404) Not Found", p.Output);
                // A car that is not found closes the gallery.
                Assert.StartsWith("CarsScreen", p.Run("back", "start CarGalleryScreen CarID=999", "wait 300"));
            }
        }

        [Fact]
        public void T8_NoPhotosOrOfflineShowErrorDialog()
        {
            using (var p = new TorriRelPhone()) {
                var s = p.Run("start CarDetailsScreen CarID=2003", "tap Gallery");
                // Car 2003 has no photos, so tapping Gallery opens a dialog instead of the
                // gallery; the test then switches to car 1001 and goes offline, which gives the
                // no-connection dialog and stays on the details screen.
                Assert.Equal("SuccessPublishOkButton TextView \"Brak zdjęć tego samochodu\"", Line(s, "SuccessPublishOkButton"));
                p.Car(1001);
                p.Edit(Offline);
                s = p.Run("tap Gallery");
                Assert.Equal("SuccessPublishOkButton TextView \"Brak połączenia z internetem\"", Line(s, "SuccessPublishOkButton"));
                Assert.StartsWith("CarDetailsScreen", s);
            }
        }

        [Fact]
        public void T10_AskForOfferConfirmThenSuccess()
        {
            string number = Number();
            // The phone's settings hold this phone number, so the app sends it without asking.
            using (var p = new TorriRelPhone(j => j["phoneNumber"] = number)) {
                p.OpenCar(0, 1, 0);
                var s = p.Run("tap SmallMenu", "tap share");
                Assert.Equal("SuccessPublishOkButton TextView \"Wysłać dealerowi zapytanie o ofertę?\"", Line(s, "SuccessPublishOkButton"));
                Assert.DoesNotContain("dialog", p.Run("tap no"));
                s = p.Run("tap share", "tap ErrorPublishOkButton");
                Assert.Equal("SuccessPublishOkButton TextView \"Zapytanie o ofertę zostało wysłane\"", Line(s, "SuccessPublishOkButton"));
                // Car 1004 is the one OpenCar(0, 1, 0) opens; the '@' in the e-mail address is
                // escaped as %40 in the logged URL.
                Assert.Contains("?access=ACCESS_KEY_PLACEHOLDER&offer_id=1004&partner_id=1&user_name=&user_phone=" + number + "&user_email=jan.kowalski%40example.com&user_ip=192.168.1.23&",
                    File.ReadAllText(Path.Combine(p.Folder, "dealer-queries.log")));
            }
        }

        [Fact]
        public void T10_NoPhoneNumberAsksForItAndAnEmptyOneFails()
        {
            string number = "+48 " + Number();
            using (var p = new TorriRelPhone(j => j["phoneNumber"] = "")) {
                p.OpenCar(0, 1, 0);
                var s = p.Run("tap SmallMenu", "tap share", "tap ErrorPublishOkButton");
                Assert.Equal("dealerTelephone EditText \"\"", Line(s, "dealerTelephone"));
                s = p.Run("type dealerTelephone " + number, "tap ErrorPublishOkButton");
                Assert.Equal("SuccessPublishOkButton TextView \"Zapytanie o ofertę zostało wysłane\"", Line(s, "SuccessPublishOkButton"));
                // Takes the last logged query and parses its string, so the "+48 " prefix is
                // compared after unescaping.
                var query = new Uri(File.ReadAllLines(Path.Combine(p.Folder, "dealer-queries.log")).Last()).Query;
                Assert.Equal(number, System.Web.HttpUtility.ParseQueryString(query)["user_phone"]);
                // The API answers {"status":"error"} for an empty phone number.
                s = p.Run("tap ErrorPublishOkButton", "tap share", "tap ErrorPublishOkButton", "tap ErrorPublishOkButton");
                Assert.Equal("SuccessPublishOkButton TextView \"Nie udało się wysłać zapytania o ofertę\"", Line(s, "SuccessPublishOkButton"));
            }
        }

        [Fact]
        public void T10_NoAccountFailsAndOfflineShowsError()
        {
            // With no accounts on the phone, the query fails before the offline case is tried.
            using (var p = new TorriRelPhone(j => j["accounts"] = new System.Text.Json.Nodes.JsonArray())) {
                p.OpenCar(0, 1, 0);
                var s = p.Run("tap SmallMenu", "tap share", "tap ErrorPublishOkButton");
                Assert.Equal("SuccessPublishOkButton TextView \"Nie udało się wysłać zapytania o ofertę\"", Line(s, "SuccessPublishOkButton"));
                p.Edit(Offline);
                s = p.Run("tap ErrorPublishOkButton", "tap share");
                Assert.Equal("SuccessPublishOkButton TextView \"Brak połączenia z internetem\"", Line(s, "SuccessPublishOkButton"));
            }
        }
    }
}
