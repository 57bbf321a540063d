/*
 * Shows the details of one car on a portrait screen and wires its buttons, side menu and dialogs.
 * OnCreate reads the car id from the intent, loads the car, fills the header, engine and price
 * views, and starts downloadAsync to show the first photo. The region code decides whether price
 * and the standard and optional equipment buttons are shown or hidden. The share menu item runs
 * sendToApiOffert, which collects the IP, phone and account email, builds a query URL and passes
 * it to send. send posts that URL and reports the JSON status through dialog.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Net;
using System.Text;
using System.Threading.Tasks;

using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Content.Res;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Net;
using Android.OS;
using Android.Views;
using Android.Widget;
using TorriRel.Core.Utils;
using TorriRel.BL.Managers;
using TorriRel.BL;
using Java.Net;
using Google.Analytics.Tracking;
using System.Text.RegularExpressions;
using System.Globalization;
using Java.Util;
using Android.Telephony;
using Android.Net.Wifi;
using Android.Accounts;
using Newtonsoft.Json;

namespace TorriRel.Androids.Screens
{
	/// <summary>
	/// Portrait-only activity; the region check in OnCreate means the same screen serves both the
	/// Polish layout with prices and a reduced one elsewhere.
	/// </summary>
	[Activity (Label = "Car",ScreenOrientation = ScreenOrientation.Portrait)]
	public class CarDetailsScreen : Activity
	{
		/// <summary>
		/// Loaded in OnCreate and stays null when the id is -1 or the lookup finds nothing; every
		/// click handler that needs it checks for null first.
		/// </summary>
		protected Car car;
		protected ImageButton leftTopMenu;
		protected ImageButton likeButton;
		/// <summary>
		/// Mirrors whether the car is stored in FavoritesManager; OnResume resets it, and the like
		/// button flips it before acting.
		/// </summary>
		protected Boolean isFavorite;
		/// <summary>
		/// Taken from the "CarID" intent extra, with -1 when the extra is missing; also written to
		/// shared preferences and passed back to the home screen.
		/// </summary>
		public int id;
		protected string country;
		protected ImageButton gallery;
		protected Typeface tf;
		protected FlyOutContainer menu;
		/// <summary>
		/// Set by downloadAsync when the photo download fails, so galleryGo can show the gallery
		/// error instead of opening the gallery.
		/// </summary>
		protected Boolean error;
		/// <summary>
		/// Holds the decoded photo only between decoding and display; downloadAsync clears it at
		/// both ends.
		/// </summary>
		protected List<Bitmap> downloadedImage = new List<Bitmap>();
		protected static String OFFERT_API = "http://www.dealer-queries.example/api/kna-send-dealers-queries/";
		
		protected override void OnCreate (Bundle bundle)
		{
			// The layout must be inflated before any FindViewById below, or every lookup returns
			// null.
			base.OnCreate (bundle);
			SetContentView(Resource.Layout.CarDetails);
			tf= Typeface.CreateFromAsset(Assets, "fonts/ProximaNovaCond-Semibold.otf");
			likeButton = FindViewById<ImageButton>(Resource.Id.LikeButton);
			likeButton.Click += new EventHandler(_favouriteButton_Click);
			gallery = FindViewById<ImageButton>(Resource.Id.Gallery);
			String currency = Resources.GetString(Resource.String.WalutaPL);
			// RegionInfo.ToString gives the two-letter region name, so "PL" selects the full
			// layout with prices and equipment lists.
			country = RegionInfo.CurrentRegion.ToString();
			menu = FindViewById<FlyOutContainer>(Resource.Id.FlyOutContainer1);
			View leftTopMenu = FindViewById(Resource.Id.SmallMenu);
			View menuGallery = FindViewById(Resource.Id.gallery);
			View share = FindViewById(Resource.Id.share);
			View findDealer = FindViewById(Resource.Id.dealers);
			View backHome = FindViewById(Resource.Id.home);
			View fav = FindViewById(Resource.Id.favorites);
			TextView topHeader = FindViewById<TextView>(Resource.Id.CarDetailsTopHeaderTitle);
			leftTopMenu.Click += delegate
			{
				menu.AnimatedOpened = !menu.AnimatedOpened;
			};
			if (country == "PL") {
				FindViewById<Button>(Resource.Id.technical).Click+= new EventHandler(_technical_Click);
				FindViewById<Button>(Resource.Id.standard).Click+= new EventHandler(_standard_Click);
				FindViewById<Button>(Resource.Id.optional).Click+= new EventHandler(_optional_Click);
			} else {
				FindViewById<Button>(Resource.Id.technical).Click+= new EventHandler(_technical_Click);
				FindViewById<Button>(Resource.Id.standard).Visibility = ViewStates.Gone;
				FindViewById<Button>(Resource.Id.optional).Visibility = ViewStates.Gone;
				FindViewById<LinearLayout>(Resource.Id.standardOptional).Visibility = ViewStates.Gone;
				FindViewById<LinearLayout>(Resource.Id.bottomPrice).Visibility = ViewStates.Gone;
				FindViewById(Resource.Id.standardLine).Visibility = ViewStates.Gone;
				FindViewById(Resource.Id.optionalLine).Visibility = ViewStates.Gone;
			}
			id = Intent.Extras.GetInt("CarID", -1);
			// Saves the current id so other screens can read the last viewed car from the same
			// preferences file.
			ISharedPreferences prefs = this.GetSharedPreferences("Config File Name", FileCreationMode.Private);
			ISharedPreferencesEditor editor = prefs.Edit();
			editor.PutInt("CarID", id);
			editor.Commit ();
			gallery.Click += delegate
			{
				galleryGo ();          
			};
			menuGallery.Click += delegate
			{
				galleryGo ();          
			};
			share.Click+= delegate {
				// The dealer list depends on the make held by a new CarsScreen instance; an empty
				// list leads to the plain error dialog further down.
				List<Dealer> dealerList = new Dealers(1).getDealer(new CarsScreen().getMake());
				if(dealerList.Count > 0){
					ConnectivityManager connec = (ConnectivityManager) GetSystemService (Context.ConnectivityService);
					NetworkInfo networkInfo = connec.ActiveNetworkInfo;
					// A missing active network and a disconnected one both count as offline, so
					// the query dialog is only offered with a live connection.
					if(networkInfo == null || !networkInfo.IsConnected){
						Dialog builder = new Dialog(this);
						builder.RequestWindowFeature((int)WindowFeatures.NoTitle);
						builder.SetContentView(Resource.Layout.ErrorDialog);
						TextView downloadText = builder.FindViewById<TextView>(Resource.Id.SuccessPublishOkButton);
						downloadText.SetText(Resource.String.errorInternetConnection);
						downloadText.SetTypeface(tf, TypefaceStyle.Normal);
						View ok = builder.FindViewById(Resource.Id.ErrorPublishOkButton);
						ok.Click += delegate
						{
							builder.Dismiss();
						};
						builder.Show();
					}else{
						Dialog builder = new Dialog(this);
						builder.RequestWindowFeature((int)WindowFeatures.NoTitle);
						builder.SetContentView(Resource.Layout.DealerQuestion);
						TextView title = builder.FindViewById<TextView>(Resource.Id.SuccessPublishOkButton);
						title.SetTypeface(tf, TypefaceStyle.Normal);
						View yes = builder.FindViewById(Resource.Id.ErrorPublishOkButton);
						View no = builder.FindViewById(Resource.Id.no);
						yes.Click += delegate
						{
							// Only the synchronous part of sendToApiOffert is covered here; if it
							// opens the phone prompt, the request is built and sent later from
							// that prompt's OK handler.
							try{
								sendToApiOffert();
							}catch{
								dialog(0);
							}
							builder.Dismiss();
						};
						no.Click += delegate
						{
							builder.Dismiss();
						};
						builder.Show();
					}
				}else{
					Dialog builder = new Dialog(this);
					builder.RequestWindowFeature((int)WindowFeatures.NoTitle);
					builder.SetContentView(Resource.Layout.ErrorDialog);
					TextView downloadText = builder.FindViewById<TextView>(Resource.Id.SuccessPublishOkButton);
					downloadText.SetTypeface(tf, TypefaceStyle.Normal);
					View ok = builder.FindViewById(Resource.Id.ErrorPublishOkButton);
					ok.Click += delegate
					{
						builder.Dismiss();
					};
					builder.Show();
				}
			};
			findDealer.Click+= delegate {
				List<Dealer> dealerList = new Dealers(1).getDealer(new CarsScreen().getMake());
				if(dealerList.Count > 0){
				// Only the first dealer is used; the tel: URI with ActionView opens the dialer
				// with the number filled in, without placing the call.
				Android.Net.Uri uri = Android.Net.Uri.Parse ("tel:"+dealerList[0].phone);
				Intent intent = new Intent (Intent.ActionView, uri);
				this.StartActivity (intent);
				}else{
					Dialog builder = new Dialog(this);
					builder.RequestWindowFeature((int)WindowFeatures.NoTitle);
					builder.SetContentView(Resource.Layout.ErrorDialog);
					TextView downloadText = builder.FindViewById<TextView>(Resource.Id.SuccessPublishOkButton);
					downloadText.SetTypeface(tf, TypefaceStyle.Normal);
					View ok = builder.FindViewById(Resource.Id.ErrorPublishOkButton);
					ok.Click += delegate
					{
						builder.Dismiss();
					};
					builder.Show();
				}
			};
			backHome.Click+= delegate {
				Intent homeActivity = new Intent ();
				homeActivity.SetClass(this, typeof(MainActivity));
				homeActivity.PutExtra ("CarID", id);
				// ClearTop reuses an existing MainActivity in the back stack and closes the
				// screens above it.
				homeActivity.AddFlags(ActivityFlags.ClearTop);
				this.StartActivity(homeActivity);
			};
			fav.Click+= delegate {
				// Toggles the side menu before leaving, so it is not left open when the user comes
				// back.
				menu.AnimatedOpened = !menu.AnimatedOpened;
				Intent homeActivity = new Intent ();
				homeActivity.SetClass(this, typeof(FavoritesScreen));
				homeActivity.AddFlags(ActivityFlags.ClearTop);
				this.StartActivity(homeActivity);	
			};
			// Sets the filled icon early; OnResume repeats this check and also syncs isFavorite.
			if(FavoritesManager.IsFavorite(id.ToString())){
				likeButton.SetImageResource(Resource.Drawable.like_active_icon);
			}
			if (id > -1)
			{
				car = CarManager.GetCarFullDetailsCDS(id);
				if (car != null)
				{
					// Outside PL some model names are rewritten into English before display.
					if(country!="PL"){
						if(car.MakeFull.Makename == "BMW"){
							var serie = "Seria";
							// IndexOfAny is 0 when the first character is any letter of the word,
							// for example "Seria 3" starts with 'S'; Regex.Replace then turns
							// "Seria 3" into "Series 3".
							if(car.ModelFull.Modelname.IndexOfAny(serie.ToCharArray()) == 0){
								car.ModelFull.Modelname = Regex.Replace(car.ModelFull.Modelname, serie, "Series");
							}
						}else if(car.MakeFull.Makename == "Mercedes"){
							var serie = "Klasa";
							if(car.ModelFull.Modelname.IndexOfAny(serie.ToCharArray()) == 0){
								car.ModelFull.Modelname = Regex.Replace(car.ModelFull.Modelname, serie, "Class");
							}
						}
					}
					topHeader.Text = car.MakeFull.Makename + " " + car.ModelFull.Modelname;
					FindViewById<TextView>(Resource.Id.CarDetailsCarNameHeader).Text = car.MakeFull.Makename + " " + car.ModelFull.Modelname;
					FindViewById<TextView>(Resource.Id.CarDetailsCarEngine).Text = car.Engine;
					FindViewById<TextView>(Resource.Id.CarDetailsCarNameHeader).SetTypeface(tf, TypefaceStyle.Normal);
					FindViewById<TextView>(Resource.Id.CarDetailsCarEngine).SetTypeface(tf, TypefaceStyle.Normal);
					topHeader.SetTypeface(tf, TypefaceStyle.Normal);
					// Only PL shows a price, for example a Price of 89900 becomes "89900 " plus
					// the currency string; elsewhere the field is emptied.
					if(country=="PL"){
						FindViewById<TextView>(Resource.Id.CarDetailsCarPrice).Text = Convert.ToString(car.Price)+" "+currency;
						FindViewById<TextView>(Resource.Id.CarDetailsCarPrice).SetTypeface(tf, TypefaceStyle.Normal);
					}else{
						FindViewById<TextView>(Resource.Id.CarDetailsCarPrice).Text = string.Empty;
					}
					Console.WriteLine("Contact ID: {0}, Contact Name: {1} "+car.PhotoDir+" "+car.MakeFull+"-"+car.ModelFull+"-"+car.Model+"-"+car.VersionGeneralFull+"-"+car.VersionFull);
					// The download is started without awaiting it, so OnCreate returns at once and
					// the image appears when downloadAsync resumes.
					if(car.PhotosFullURLs.Count > 0){
						Task d_task = downloadAsync ();
					}
				}
				else
				{
					FindViewById<TextView>(Resource.Id.CarDetailsCarNameHeader).Text = "Car not found: "+id;
				}
			}
		}
		/// <summary>
		/// Downloads only the first photo URL, saves it to a fixed file in the personal folder,
		/// decodes it and shows it in the main image view. The method resumes on the calling
		/// context after each await, which lets it touch views directly.
		/// </summary>
		async Task downloadAsync(){
			if (downloadedImage != null) {
				downloadedImage.Clear ();
			}
			WebClient wc = new WebClient ();
			System.Uri uri = new System.Uri (car.PhotosFullURLs [0]);
			byte[] bytes = null;
			try {
				bytes = await wc.DownloadDataTaskAsync (uri);
			} catch (Exception e) {
				Console.WriteLine (e.ToString ());
				error = true;
				return;
			}
			// Each call overwrites the same "downloaded0.png", so only one photo is cached at a
			// time.
			string Filename = "downloaded" + 0 + ".png";
            
            var personalFolder = System.Environment.GetFolderPath (System.Environment.SpecialFolder.Personal);
            var FilePath = System.IO.Path.Combine (personalFolder, Filename);
            using (FileStream fs = new FileStream (FilePath, FileMode.Create)) {
				await fs.WriteAsync (bytes, 0, bytes.Length);
				fs.Close ();
			}
			BitmapFactory.Options opts = new BitmapFactory.Options();
			// The first decode only reads the image size into opts and returns no bitmap; the
			// second, with the flag off, decodes the pixels.
			opts.InJustDecodeBounds = true;
			await BitmapFactory.DecodeFileAsync(FilePath, opts);
			opts.InJustDecodeBounds = false;
			Bitmap bm = await BitmapFactory.DecodeFileAsync(FilePath, opts);
			Console.WriteLine("Loaded!"+menu.Opened);
			// A menu left open by the user is closed without animation once the photo is ready.
			if (menu.Opened){
				Console.WriteLine("Loaded!"+menu.Opened);
				menu.SetOpened(false, false);
			}
			Console.WriteLine("Loaded!"+menu.Opened);
			downloadedImage.Add(bm);
			Console.WriteLine("Loaded!");
			ImageView v = FindViewById<ImageView>(Resource.Id.CarDetailsCarImageView);
			v.SetScaleType(ImageView.ScaleType.CenterCrop);
			v.SetImageBitmap(downloadedImage[0]);
			// The bitmap stays referenced by the ImageView after the list is cleared.
			downloadedImage.Clear();
		}
		/// <summary>
		/// Runs every time the screen returns to the front, so a change made on the favorites
		/// screen shows here on return.
		/// </summary>
		protected override void OnResume()
		{
			Boolean favorite = FavoritesManager.IsFavorite(id.ToString());
			if(!favorite){
				likeButton.SetImageResource(Resource.Drawable.like_btn);
				isFavorite = favorite;
			}else{
				likeButton.SetImageResource(Resource.Drawable.like_active_icon);
				isFavorite = favorite;
			}
			base.OnResume();
		}
		private void _favouriteButton_Click(object sender, EventArgs e)
		{
			Android.Util.Log.Info("ads","favourite "+isFavorite);

			// The flag flips before the id and car checks, so the icon and storage follow the new
			// value.
			isFavorite = !isFavorite;
			if ((id > -1) && (car != null))
			{
				if (isFavorite)
				{
					likeButton.SetImageResource(Resource.Drawable.like_active_icon);

					// Add to favorites
					Favorite fav = new Favorite();
					// The car id is stored both as a number and as the string key that IsFavorite
					// and RemoveFavoriteSession look up.
					fav.SessionID = car.ID;
					fav.SessionKey = car.ID.ToString();
					FavoritesManager.AddFavoriteSession(fav);
					//so we can build a dialog
					Dialog builder = new Dialog(this);
					builder.RequestWindowFeature((int)WindowFeatures.NoTitle);
					builder.SetContentView(Resource.Layout.ErrorDialog);
					TextView downloadText = builder.FindViewById<TextView>(Resource.Id.SuccessPublishOkButton);
					downloadText.Text = GetString(Resource.String.favadd);
					downloadText.SetTypeface(tf, TypefaceStyle.Normal);
					View ok = builder.FindViewById(Resource.Id.ErrorPublishOkButton);
					ok.Click += delegate
					{
						builder.Dismiss();   
					};
					builder.Show();
				}
				else
				{
					likeButton.SetImageResource(Resource.Drawable.like_btn);
					FavoritesManager.RemoveFavoriteSession(car.ID.ToString ());

					//so we can build a dialog
					Dialog builder = new Dialog(this);
					builder.RequestWindowFeature((int)WindowFeatures.NoTitle);
					builder.SetContentView(Resource.Layout.ErrorDialog);
					TextView downloadText = builder.FindViewById<TextView>(Resource.Id.SuccessPublishOkButton);
					downloadText.Text = GetString(Resource.String.favremove);
					downloadText.SetTypeface(tf, TypefaceStyle.Normal);
					View ok = builder.FindViewById(Resource.Id.ErrorPublishOkButton);
					ok.Click += delegate
					{
						builder.Dismiss();   
					};
					builder.Show();
				}
			}
		}
		/// <summary>
		/// The three equipment handlers open the same screen and differ only in screenType: 1
		/// technical, 2 standard, 3 optional.
		/// </summary>
		private void _technical_Click(object sender, EventArgs e)
		{
			if (car == null) return;
			Intent intentEquipment = new Intent(this, typeof (CarDetailsEq));
			intentEquipment.PutExtra("CarID", car.ID);
			intentEquipment.PutExtra("screenType", 1);
			this.StartActivity(intentEquipment);
		}
		private void _standard_Click(object sender, EventArgs e)
		{
			if (car == null) return;
			Intent intentEquipment = new Intent(this, typeof (CarDetailsEq));
			intentEquipment.PutExtra("CarID", car.ID);
			intentEquipment.PutExtra("screenType", 2);
			this.StartActivity(intentEquipment);
		}
		private void _optional_Click(object sender, EventArgs e)
		{
			if (car == null) return;
			Intent intentEquipment = new Intent(this, typeof (CarDetailsEq));
			intentEquipment.PutExtra("CarID", car.ID);
			intentEquipment.PutExtra("screenType", 3);
			this.StartActivity(intentEquipment);
		}
		/// <summary>
		/// Starts an asynchronous download and returns downBitmap as it is when DownloadDataAsync
		/// returns; the completion handler assigns the drawable later and swallows any decode
		/// error.
		/// </summary>
		public BitmapDrawable LoadImageDirectlyOne(System.Uri uri) { 
			BitmapDrawable downBitmap= null;		
			WebClient wc = new WebClient();
			wc.DownloadDataCompleted += (sender, e) => {
				try{
					if (e.Result == null) {
					}
					byte[] bytes = e.Result;
					Stream stream = new MemoryStream (bytes, 0, bytes.Length);
    				stream.Write(bytes, 0, bytes.Length);
    				stream.Position = 0;
					downBitmap = new BitmapDrawable(stream);
				}catch (Exception) {
				}
			};
			wc.DownloadDataAsync(uri);
			return downBitmap;
		}
		/// <summary>
		/// Shows the gallery error when there is no car, no photo URL or a failed download, the
		/// connection error when offline, and otherwise opens the gallery for this car.
		/// </summary>
		public void galleryGo(){
			ConnectivityManager connec = (ConnectivityManager) GetSystemService (ConnectivityService);
			NetworkInfo networkInfo = connec.ActiveNetworkInfo;
			if(car == null || car.PhotosFullURLs.Count == 0 || error){
				Dialog builder = new Dialog(this);
				builder.RequestWindowFeature((int)WindowFeatures.NoTitle);
				builder.SetContentView(Resource.Layout.ErrorDialog);
				TextView downloadText = builder.FindViewById<TextView>(Resource.Id.SuccessPublishOkButton);
				downloadText.SetText(Resource.String.errorGallery);
				downloadText.SetTypeface(tf, TypefaceStyle.Normal);
				View ok = builder.FindViewById(Resource.Id.ErrorPublishOkButton);
				ok.Click += delegate
				{
					builder.Dismiss();
				};
				builder.Show();
			}else if(networkInfo == null || !networkInfo.IsConnected){
				Dialog builder = new Dialog(this);
				builder.RequestWindowFeature((int)WindowFeatures.NoTitle);
				builder.SetContentView(Resource.Layout.ErrorDialog);
				TextView downloadText = builder.FindViewById<TextView>(Resource.Id.SuccessPublishOkButton);
				downloadText.SetText(Resource.String.errorInternetConnection);
				downloadText.SetTypeface(tf, TypefaceStyle.Normal);
				View ok = builder.FindViewById(Resource.Id.ErrorPublishOkButton);
				ok.Click += delegate
				{
					builder.Dismiss();
				};
				builder.Show();
			}else{
				Intent intentEquipment = new Intent(this, typeof (CarGalleryScreen));
				intentEquipment.PutExtra("CarID", car.ID);
				this.StartActivity(intentEquipment);
			}
		}
		protected override void OnStart ()
		{
			base.OnStart ();
			EasyTracker.GetInstance(this).ActivityStart(this); 
			// Sets the local analytics dispatch period to 5 seconds for hits tracked from here.
			Google.Analytics.Tracking.GAServiceManager.Instance.SetLocalDispatchPeriod (5);
		}
		protected override void OnStop ()
		{
			base.OnStop ();
			EasyTracker.GetInstance(this).ActivityStop(this); 
		}
		/// <summary>
		/// Returns the Wi-Fi IPv4 address as text.
		/// </summary>
		public String getLocalIpAddress(Context context) {
			WifiManager wifiManager = (WifiManager) context.GetSystemService(Context.WifiService);
			int address = wifiManager.ConnectionInfo.IpAddress;
			// The cast to uint keeps the 32 bits as a non-negative value; a negative int widened
			// to long would make the IPAddress constructor throw.
			System.Net.IPAddress ip = new System.Net.IPAddress((uint)address);
			Console.WriteLine("Local IP "+ip.ToString()+string.Empty);
			return ip.ToString();
		}
		/// <summary>
		/// Returns the SIM's line number, or the string "null" when it is empty or unreadable;
		/// sendToApiOffert tests for that string to decide whether to ask the user.
		/// </summary>
		public String getTelephoneNumber () {
			TelephonyManager mTelephonyMgr;
			mTelephonyMgr = (TelephonyManager) GetSystemService(TelephonyService); 
			String phoneNumber = mTelephonyMgr.Line1Number; 
			Console.WriteLine("Contact ID: {0}, Contact Name: {1} " + phoneNumber);
			try{
			if (phoneNumber.ToString () == string.Empty) {
				return "null";
			} else {
				return phoneNumber.ToString ();
			}
			}catch{
				// A null Line1Number makes ToString throw, which lands here and also yields
				// "null".
				return "null";
			}
		}
		/// <summary>
		/// Walks the interface list and keeps only the sixth entry, taking the first dotted IPv4
		/// pattern in its text; with fewer than six interfaces or no match the result is empty or
		/// the raw interface text.
		/// </summary>
		public String getNetworkIpAddress() {
			string ipAddress = string.Empty;
			//Enumeration each net
			var interfaces = NetworkInterface.NetworkInterfaces;
			var index = 0;
			while (interfaces.HasMoreElements) {
				index++;
				var networkInterface = (NetworkInterface)interfaces.NextElement();
				// For example, with eight interfaces index runs 1 to 8 and only the sixth is
				// inspected; the loop still runs to the end.
				if (index == 6) {
					ipAddress = networkInterface.ToString ();
					Regex ipv4orv6 = new Regex(@"\b\d{1,3}\.\d{1,3}\.\d{1,3}\.\d{1,3}\b");
					MatchCollection ipv4orv6results = ipv4orv6.Matches (ipAddress);
					if (ipv4orv6results.Count > 0) {
						ipAddress = ipv4orv6results[0].ToString ();
					}
				}
			}
			return ipAddress;
		}
		/// <summary>
		/// Returns the name of the first Google account on the device.
		/// </summary>
		public String getEmail(){
			AccountManager accountManager = AccountManager.Get (this);
			Account[] accounts = accountManager.GetAccountsByType ("com.google");
			return accounts[0].Name;
		}
		/// <summary>
		/// Builds the dealer query URL from the car id, a partner id, the user's phone, account
		/// email and IP, then posts it with send. When the SIM has no readable number, the user is
		/// asked for one first and sending waits for that dialog's OK.
		/// </summary>
		public void sendToApiOffert(){
			int partnerId;
			List<Dealer> dealerList = new Dealers(1).getDealer(new CarsScreen().getMake());
			string ip = string.Empty;
			ConnectivityManager connectivityManager = (ConnectivityManager) GetSystemService(Context.ConnectivityService);
			NetworkInfo.State wifi = connectivityManager.GetNetworkInfo(ConnectivityType.Wifi).GetState();
			NetworkInfo.State mobile = connectivityManager.GetNetworkInfo(ConnectivityType.Mobile).GetState();
			// Mobile is checked before Wi-Fi, so with both connected the interface address is
			// used; with neither, ip stays empty in the query.
			if (mobile == NetworkInfo.State.Connected) {
				ip = getNetworkIpAddress ();
			} else if (wifi == NetworkInfo.State.Connected) {
				ip = getLocalIpAddress (this);
			}
			// An exact match of the first dealer's phone string selects partner 2; any other value
			// gives 1.
			if(dealerList[0].phone == "(22) 555 01 00"){
				partnerId = 2;
			}else{
				partnerId = 1;
			}
			string telephoneNumber = string.Empty;
			string url = string.Empty;
			if(getTelephoneNumber () == "null"){
				Dialog builder = new Dialog (this);
				builder.RequestWindowFeature ((int)WindowFeatures.NoTitle);
				builder.SetContentView (Resource.Layout.DealerTelephoneQuestion);
				EditText number = builder.FindViewById<EditText> (Resource.Id.dealerTelephone);
				View ok = builder.FindViewById(Resource.Id.ErrorPublishOkButton);
				View cancel = builder.FindViewById(Resource.Id.no);
				cancel.Click+= delegate {
					builder.Dismiss ();
				};
				// The number and URL are only known after OK; cancel dismisses the prompt and
				// nothing is sent.
				ok.Click += delegate {
					telephoneNumber = number.Text;
					// Phone and email are URL-encoded; the id, partner id and IP are inserted as
					// they are.
					url = OFFERT_API+"?access=ACCESS_KEY_PLACEHOLDER&offer_id="+id+"&partner_id="+partnerId+"&user_name=&user_phone="+WebUtility.UrlEncode(telephoneNumber)+"&user_email="+WebUtility.UrlEncode(getEmail())+"&user_ip="+ip+"&source_id=ac-kna-app";
					builder.Dismiss ();
					send (url);
				};
				builder.Show ();
			}else{
				telephoneNumber = getTelephoneNumber ();
				url = OFFERT_API+"?access=ACCESS_KEY_PLACEHOLDER&offer_id="+id+"&partner_id="+partnerId+"&user_name=&user_phone="+WebUtility.UrlEncode(telephoneNumber)+"&user_email="+WebUtility.UrlEncode(getEmail())+"&user_ip="+ip+"&source_id=ac-kna-app";
				send (url);
			}
		}
		/// <summary>
		/// Shows the success text when i is 1 and the failure text for any other value.
		/// </summary>
		public void dialog(int i){
			Dialog builder = new Dialog(this);
			builder.RequestWindowFeature((int)WindowFeatures.NoTitle);
			builder.SetContentView(Resource.Layout.ErrorDialog);
			TextView downloadText = builder.FindViewById<TextView>(Resource.Id.SuccessPublishOkButton);
			if(i==1){
				downloadText.SetText(Resource.String.offerSuccessSend);
			}else{
				downloadText.SetText(Resource.String.offerFailSend);
			}
			downloadText.SetTypeface(tf, TypefaceStyle.Normal);
			View ok = builder.FindViewById(Resource.Id.ErrorPublishOkButton);
			ok.Click += delegate
			{
				builder.Dismiss();
			};
			builder.Show();
		}
		/// <summary>
		/// Posts the URL synchronously with a single empty form field, reads the JSON reply and
		/// shows success only when status is exactly "success".
		/// </summary>
		public void send(string url){
			var reqparm = new System.Collections.Specialized.NameValueCollection();
			reqparm[string.Empty] = string.Empty; 
			WebClient wb = new WebClient ();
			try {
			var response = wb.UploadValues (url,reqparm);
			// Encoding.Default decodes the reply with the platform's default encoding before it is
			// parsed.
			String res = Encoding.Default.GetString(response);
			ResponseJson root = JsonConvert.DeserializeObject<ResponseJson>(res);
			Console.WriteLine("Contact ID: {0}, Contact Name: {1} "+root.status);
			if(root.status == "success"){
				dialog (1);
			}else{
				dialog (0);
			}
			} catch{
				dialog(0);
			}
		}
	}
}
