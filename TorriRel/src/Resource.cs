#pragma warning disable 1591

namespace TorriRel {
	
	
	/// <summary>
	///  Helper class that wraps up generated reference to application resources
	///  (e.g. Resource.Drawable.my_image inside your application code will give you
	///  an integer ID pointing to that image resource.) Note that this class is
	///  code-generated during compile and will reflect your current resource
	///  files inside your project Resources directory.
	/// 
	///  NB: If for some reason the tools don't generate this file properly, just
	///  delete it, clean your project, and rebuild.
	/// </summary>
	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Android.Build.Tasks", "1.0.0.0")]
	public class Resource {
		
		static Resource() {
			global::Android.Runtime.ResourceIdManager.UpdateIdValues();
		}
		
		public static void UpdateIdValues() {
			global::FacebookMonoDroid.Resource.String.library_name = global::TorriRel.Resource.String.library_name;
			global::BugSense.Xamarin.Resource.String.ApplicationName = global::TorriRel.Resource.String.ApplicationName;
			global::BugSense.Xamarin.Resource.String.Hello = global::TorriRel.Resource.String.Hello;
		}
		
		public class Attribute {
			
			static Attribute() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Attribute() {
			}
		}
		
		
		public class Boolean {
			
			// aapt resource value: 0x7f050000
			public const int ga_autoActivityTracking = 2131034112;
			
			// aapt resource value: 0x7f050001
			public const int ga_reportUncaughtExceptions = 2131034113;
			
			static Boolean() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Boolean() {
			}
		}
		
		
		public class Color {
			
			// aapt resource value: 0x7f060003
			public const int black = 2131099651;
			
			// aapt resource value: 0x7f06000c
			public const int bluetext = 2131099660;
			
			// aapt resource value: 0x7f060007
			public const int divider = 2131099655;
			
			// aapt resource value: 0x7f06000d
			public const int gold = 2131099661;
			
			// aapt resource value: 0x7f060005
			public const int grey = 2131099653;
			
			// aapt resource value: 0x7f060009
			public const int icongrey = 2131099657;
			
			// aapt resource value: 0x7f060004
			public const int lightgrey = 2131099652;
			
			// aapt resource value: 0x7f06000a
			public const int listhighlight = 2131099658;
			
			// aapt resource value: 0x7f06000b
			public const int listseparator = 2131099659;
			
			// aapt resource value: 0x7f060002
			public const int liteviolet = 2131099650;
			
			// aapt resource value: 0x7f060000
			public const int transparent = 2131099648;
			
			// aapt resource value: 0x7f060008
			public const int violet = 2131099656;
			
			// aapt resource value: 0x7f060001
			public const int violetalpha = 2131099649;
			
			// aapt resource value: 0x7f06000e
			public const int violetdivider = 2131099662;
			
			// aapt resource value: 0x7f060006
			public const int white = 2131099654;
			
			static Color() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Color() {
			}
		}
		
		
		public class Drawable {
			
			// aapt resource value: 0x7f020000
			public const int back = 2130837504;
			
			// aapt resource value: 0x7f020001
			public const int back_s = 2130837505;
			
			// aapt resource value: 0x7f020002
			public const int back_selector = 2130837506;
			
			// aapt resource value: 0x7f020003
			public const int background_gradient = 2130837507;
			
			// aapt resource value: 0x7f020004
			public const int background_selector = 2130837508;
			
			// aapt resource value: 0x7f020005
			public const int background_splashscreen_toDel = 2130837509;
			
			// aapt resource value: 0x7f020006
			public const int background_topmenu = 2130837510;
			
			// aapt resource value: 0x7f020007
			public const int button_gradient = 2130837511;
			
			// aapt resource value: 0x7f020008
			public const int button_selector = 2130837512;
			
			// aapt resource value: 0x7f020009
			public const int button_selector_selected = 2130837513;
			
			// aapt resource value: 0x7f02000a
			public const int car_ac = 2130837514;
			
			// aapt resource value: 0x7f02000b
			public const int car_favourites = 2130837515;
			
			// aapt resource value: 0x7f02000c
			public const int car_of_tab = 2130837516;
			
			// aapt resource value: 0x7f02000d
			public const int car_on_tab = 2130837517;
			
			// aapt resource value: 0x7f02000e
			public const int dealer = 2130837518;
			
			// aapt resource value: 0x7f02000f
			public const int dealer_button_selector = 2130837519;
			
			// aapt resource value: 0x7f020010
			public const int dealer_s = 2130837520;
			
			// aapt resource value: 0x7f020011
			public const int dealer_selector = 2130837521;
			
			// aapt resource value: 0x7f020012
			public const int facebook_button_selector = 2130837522;
			
			// aapt resource value: 0x7f020013
			public const int favourites_button_selector = 2130837523;
			
			// aapt resource value: 0x7f020014
			public const int fb = 2130837524;
			
			// aapt resource value: 0x7f020015
			public const int fb_s = 2130837525;
			
			// aapt resource value: 0x7f020016
			public const int galeria = 2130837526;
			
			// aapt resource value: 0x7f020017
			public const int galeria_s = 2130837527;
			
			// aapt resource value: 0x7f020018
			public const int gallery_button_selector = 2130837528;
			
			// aapt resource value: 0x7f020035
			public const int generic_car_image = 2130837557;
			
			// aapt resource value: 0x7f020019
			public const int Icon = 2130837529;
			
			// aapt resource value: 0x7f020036
			public const int like_active_icon = 2130837558;
			
			// aapt resource value: 0x7f020037
			public const int like_btn = 2130837559;
			
			// aapt resource value: 0x7f02001a
			public const int list_selector = 2130837530;
			
			// aapt resource value: 0x7f02001b
			public const int menu_selector = 2130837531;
			
			// aapt resource value: 0x7f02001c
			public const int menuoff = 2130837532;
			
			// aapt resource value: 0x7f02001d
			public const int menuon = 2130837533;
			
			// aapt resource value: 0x7f02001e
			public const int more_selector = 2130837534;
			
			// aapt resource value: 0x7f02001f
			public const int oferta = 2130837535;
			
			// aapt resource value: 0x7f020020
			public const int oferta_s = 2130837536;
			
			// aapt resource value: 0x7f020021
			public const int offert_button_selector = 2130837537;
			
			// aapt resource value: 0x7f020022
			public const int row_backgorund_down = 2130837538;
			
			// aapt resource value: 0x7f020023
			public const int row_background = 2130837539;
			
			// aapt resource value: 0x7f020024
			public const int row_background_up = 2130837540;
			
			// aapt resource value: 0x7f020025
			public const int shadow_menu = 2130837541;
			
			// aapt resource value: 0x7f020026
			public const int spinner = 2130837542;
			
			// aapt resource value: 0x7f020027
			public const int spinner_selected = 2130837543;
			
			// aapt resource value: 0x7f020028
			public const int spinner_selector = 2130837544;
			
			// aapt resource value: 0x7f020029
			public const int splash = 2130837545;
			
			// aapt resource value: 0x7f02002a
			public const int splash_en = 2130837546;
			
			// aapt resource value: 0x7f02002b
			public const int star_button_selector = 2130837547;
			
			// aapt resource value: 0x7f02002c
			public const int star_gold45 = 2130837548;
			
			// aapt resource value: 0x7f02002d
			public const int star_gold_selector = 2130837549;
			
			// aapt resource value: 0x7f02002e
			public const int star_grey45 = 2130837550;
			
			// aapt resource value: 0x7f02002f
			public const int star_grey_selector = 2130837551;
			
			// aapt resource value: 0x7f020030
			public const int star_header = 2130837552;
			
			// aapt resource value: 0x7f020031
			public const int star_header_s = 2130837553;
			
			// aapt resource value: 0x7f020032
			public const int tab_favorites = 2130837554;
			
			// aapt resource value: 0x7f020033
			public const int text_selector = 2130837555;
			
			// aapt resource value: 0x7f020038
			public const int textview_details_one_choice = 2130837560;
			
			// aapt resource value: 0x7f020039
			public const int textview_details_optional = 2130837561;
			
			// aapt resource value: 0x7f02003a
			public const int textview_square_header = 2130837562;
			
			// aapt resource value: 0x7f020034
			public const int ulubione = 2130837556;
			
			static Drawable() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Drawable() {
			}
		}
		
		
		public class Id {
			
			// aapt resource value: 0x7f080047
			public const int CarDetailsCarEngine = 2131230791;
			
			// aapt resource value: 0x7f080048
			public const int CarDetailsCarImageView = 2131230792;
			
			// aapt resource value: 0x7f080049
			public const int CarDetailsCarNameHeader = 2131230793;
			
			// aapt resource value: 0x7f08004a
			public const int CarDetailsCarPrice = 2131230794;
			
			// aapt resource value: 0x7f08004b
			public const int CarDetailsTopHeaderTitle = 2131230795;
			
			// aapt resource value: 0x7f080027
			public const int CarList = 2131230759;
			
			// aapt resource value: 0x7f080011
			public const int CarPhoto = 2131230737;
			
			// aapt resource value: 0x7f080009
			public const int EngineTextView = 2131230729;
			
			// aapt resource value: 0x7f08004c
			public const int ErrorPublishOkButton = 2131230796;
			
			// aapt resource value: 0x7f080032
			public const int FavoritesList = 2131230770;
			
			// aapt resource value: 0x7f080005
			public const int FlyOutContainer = 2131230725;
			
			// aapt resource value: 0x7f08004d
			public const int FlyOutContainer1 = 2131230797;
			
			// aapt resource value: 0x7f08000c
			public const int FlyOutContent = 2131230732;
			
			// aapt resource value: 0x7f080034
			public const int FlyOutMenu = 2131230772;
			
			// aapt resource value: 0x7f08004e
			public const int Gallery = 2131230798;
			
			// aapt resource value: 0x7f08004f
			public const int GalleryWidget = 2131230799;
			
			// aapt resource value: 0x7f080014
			public const int LikeButton = 2131230740;
			
			// aapt resource value: 0x7f080021
			public const int MakeSpinner = 2131230753;
			
			// aapt resource value: 0x7f08000f
			public const int MenuButton = 2131230735;
			
			// aapt resource value: 0x7f080022
			public const int ModelSpinner = 2131230754;
			
			// aapt resource value: 0x7f080008
			public const int ModelTextView = 2131230728;
			
			// aapt resource value: 0x7f08001d
			public const int OptionButton = 2131230749;
			
			// aapt resource value: 0x7f08000b
			public const int Price = 2131230731;
			
			// aapt resource value: 0x7f080016
			public const int PriceTextView = 2131230742;
			
			// aapt resource value: 0x7f08000a
			public const int ProductionYear = 2131230730;
			
			// aapt resource value: 0x7f080050
			public const int ProgressBar = 2131230800;
			
			// aapt resource value: 0x7f080051
			public const int SmallMenu = 2131230801;
			
			// aapt resource value: 0x7f08001b
			public const int StandardButton = 2131230747;
			
			// aapt resource value: 0x7f080052
			public const int SuccessPublishOkButton = 2131230802;
			
			// aapt resource value: 0x7f080018
			public const int TechnicalButton = 2131230744;
			
			// aapt resource value: 0x7f080033
			public const int TextCustomRow = 2131230771;
			
			// aapt resource value: 0x7f080053
			public const int TextViewPhone = 2131230803;
			
			// aapt resource value: 0x7f080001
			public const int TitleTextView = 2131230721;
			
			// aapt resource value: 0x7f080024
			public const int TypeSpinner = 2131230756;
			
			// aapt resource value: 0x7f080023
			public const int VersionSpinner = 2131230755;
			
			// aapt resource value: 0x7f080028
			public const int ad = 2131230760;
			
			// aapt resource value: 0x7f080000
			public const int back = 2131230720;
			
			// aapt resource value: 0x7f080054
			public const int backButton = 2131230804;
			
			// aapt resource value: 0x7f080055
			public const int bottomLeft = 2131230805;
			
			// aapt resource value: 0x7f080056
			public const int bottomPrice = 2131230806;
			
			// aapt resource value: 0x7f080057
			public const int bottomRight = 2131230807;
			
			// aapt resource value: 0x7f08001a
			public const int buttonC = 2131230746;
			
			// aapt resource value: 0x7f08002d
			public const int cancel = 2131230765;
			
			// aapt resource value: 0x7f080058
			public const int carImage = 2131230808;
			
			// aapt resource value: 0x7f080059
			public const int carsListView = 2131230809;
			
			// aapt resource value: 0x7f08002a
			public const int city = 2131230762;
			
			// aapt resource value: 0x7f08005a
			public const int closeButton = 2131230810;
			
			// aapt resource value: 0x7f080045
			public const int custombutton = 2131230789;
			
			// aapt resource value: 0x7f08003a
			public const int dealer = 2131230778;
			
			// aapt resource value: 0x7f080039
			public const int dealerLayout = 2131230777;
			
			// aapt resource value: 0x7f08005b
			public const int dealerTelephone = 2131230811;
			
			// aapt resource value: 0x7f08005c
			public const int dealers = 2131230812;
			
			// aapt resource value: 0x7f08003c
			public const int facebook = 2131230780;
			
			// aapt resource value: 0x7f08003b
			public const int facebookLayout = 2131230779;
			
			// aapt resource value: 0x7f080030
			public const int favoriteButton = 2131230768;
			
			// aapt resource value: 0x7f08005d
			public const int favorites = 2131230813;
			
			// aapt resource value: 0x7f080031
			public const int favoritesButton = 2131230769;
			
			// aapt resource value: 0x7f08001f
			public const int favouriteButton = 2131230751;
			
			// aapt resource value: 0x7f08003e
			public const int favourites = 2131230782;
			
			// aapt resource value: 0x7f08003d
			public const int favouritesLayout = 2131230781;
			
			// aapt resource value: 0x7f08000d
			public const int frameLayout1 = 2131230733;
			
			// aapt resource value: 0x7f080036
			public const int gallery = 2131230774;
			
			// aapt resource value: 0x7f080035
			public const int galleryLayout = 2131230773;
			
			// aapt resource value: 0x7f080007
			public const int galleryOfSelectedCar = 2131230727;
			
			// aapt resource value: 0x7f08005e
			public const int generationSpinner = 2131230814;
			
			// aapt resource value: 0x7f08005f
			public const int helpButton = 2131230815;
			
			// aapt resource value: 0x7f080060
			public const int home = 2131230816;
			
			// aapt resource value: 0x7f080017
			public const int imageCar = 2131230743;
			
			// aapt resource value: 0x7f080012
			public const int imagePhoto = 2131230738;
			
			// aapt resource value: 0x7f080061
			public const int leftEq = 2131230817;
			
			// aapt resource value: 0x7f08000e
			public const int linearLayout2 = 2131230734;
			
			// aapt resource value: 0x7f080015
			public const int linearLayout5 = 2131230741;
			
			// aapt resource value: 0x7f080062
			public const int listView1 = 2131230818;
			
			// aapt resource value: 0x7f080004
			public const int ll = 2131230724;
			
			// aapt resource value: 0x7f080063
			public const int makeSpinner = 2131230819;
			
			// aapt resource value: 0x7f080064
			public const int modelSpinner = 2131230820;
			
			// aapt resource value: 0x7f080065
			public const int no = 2131230821;
			
			// aapt resource value: 0x7f080029
			public const int noCar = 2131230761;
			
			// aapt resource value: 0x7f080066
			public const int noCarsText = 2131230822;
			
			// aapt resource value: 0x7f080067
			public const int noDetails = 2131230823;
			
			// aapt resource value: 0x7f080068
			public const int noFav = 2131230824;
			
			// aapt resource value: 0x7f08003f
			public const int noFavourites = 2131230783;
			
			// aapt resource value: 0x7f080040
			public const int noOptionalsDetails = 2131230784;
			
			// aapt resource value: 0x7f080038
			public const int offert = 2131230776;
			
			// aapt resource value: 0x7f080037
			public const int offertLayout = 2131230775;
			
			// aapt resource value: 0x7f08002c
			public const int ok = 2131230764;
			
			// aapt resource value: 0x7f080069
			public const int optional = 2131230825;
			
			// aapt resource value: 0x7f08006a
			public const int optionalLine = 2131230826;
			
			// aapt resource value: 0x7f08006b
			public const int popupButton = 2131230827;
			
			// aapt resource value: 0x7f08006c
			public const int popuptextView = 2131230828;
			
			// aapt resource value: 0x7f080006
			public const int progressBar = 2131230726;
			
			// aapt resource value: 0x7f08002f
			public const int progressBar1 = 2131230767;
			
			// aapt resource value: 0x7f080013
			public const int relative = 2131230739;
			
			// aapt resource value: 0x7f080026
			public const int relativeLayout2 = 2131230758;
			
			// aapt resource value: 0x7f08006d
			public const int rightEq = 2131230829;
			
			// aapt resource value: 0x7f080003
			public const int scrollView1 = 2131230723;
			
			// aapt resource value: 0x7f08006e
			public const int selectCarText = 2131230830;
			
			// aapt resource value: 0x7f08006f
			public const int share = 2131230831;
			
			// aapt resource value: 0x7f080044
			public const int spinnerText = 2131230788;
			
			// aapt resource value: 0x7f080043
			public const int spinner_item_dropdown = 2131230787;
			
			// aapt resource value: 0x7f080070
			public const int standard = 2131230832;
			
			// aapt resource value: 0x7f080071
			public const int standardLine = 2131230833;
			
			// aapt resource value: 0x7f080072
			public const int standardOptional = 2131230834;
			
			// aapt resource value: 0x7f080046
			public const int starbutton = 2131230790;
			
			// aapt resource value: 0x7f080073
			public const int taskbarText = 2131230835;
			
			// aapt resource value: 0x7f080074
			public const int technical = 2131230836;
			
			// aapt resource value: 0x7f08002e
			public const int telephone = 2131230766;
			
			// aapt resource value: 0x7f08002b
			public const int textDialog = 2131230763;
			
			// aapt resource value: 0x7f080041
			public const int textLeft = 2131230785;
			
			// aapt resource value: 0x7f080042
			public const int textRight = 2131230786;
			
			// aapt resource value: 0x7f080020
			public const int textView1 = 2131230752;
			
			// aapt resource value: 0x7f080025
			public const int textView2 = 2131230757;
			
			// aapt resource value: 0x7f080075
			public const int textView3 = 2131230837;
			
			// aapt resource value: 0x7f080076
			public const int textView4 = 2131230838;
			
			// aapt resource value: 0x7f08001e
			public const int textView6 = 2131230750;
			
			// aapt resource value: 0x7f080077
			public const int titleText = 2131230839;
			
			// aapt resource value: 0x7f080010
			public const int tittle = 2131230736;
			
			// aapt resource value: 0x7f080078
			public const int upperLeft = 2131230840;
			
			// aapt resource value: 0x7f080079
			public const int upperRight = 2131230841;
			
			// aapt resource value: 0x7f08007a
			public const int versionSpinner = 2131230842;
			
			// aapt resource value: 0x7f080002
			public const int view1 = 2131230722;
			
			// aapt resource value: 0x7f080019
			public const int view2 = 2131230745;
			
			// aapt resource value: 0x7f08001c
			public const int view3 = 2131230748;
			
			static Id() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Id() {
			}
		}
		
		
		public class Layout {
			
			// aapt resource value: 0x7f03001c
			public const int CarDealerItemlist = 2130903068;
			
			// aapt resource value: 0x7f030000
			public const int CarDealerList = 2130903040;
			
			// aapt resource value: 0x7f030001
			public const int CarDealerListMail = 2130903041;
			
			// aapt resource value: 0x7f03001d
			public const int CarDetails = 2130903069;
			
			// aapt resource value: 0x7f030002
			public const int CarDetailsEq = 2130903042;
			
			// aapt resource value: 0x7f030003
			public const int CarDetailsScreen = 2130903043;
			
			// aapt resource value: 0x7f030004
			public const int CarGalleryScreen = 2130903044;
			
			// aapt resource value: 0x7f030005
			public const int CarListItem = 2130903045;
			
			// aapt resource value: 0x7f03001e
			public const int Cars = 2130903070;
			
			// aapt resource value: 0x7f030006
			public const int CarScreen = 2130903046;
			
			// aapt resource value: 0x7f030007
			public const int CarsLikeScreen = 2130903047;
			
			// aapt resource value: 0x7f030008
			public const int ContentCarDeatils = 2130903048;
			
			// aapt resource value: 0x7f030009
			public const int ContentLayout = 2130903049;
			
			// aapt resource value: 0x7f03001f
			public const int DealerList = 2130903071;
			
			// aapt resource value: 0x7f03000a
			public const int DealerListItem = 2130903050;
			
			// aapt resource value: 0x7f030020
			public const int DealerQuestion = 2130903072;
			
			// aapt resource value: 0x7f030021
			public const int DealerTelephoneQuestion = 2130903073;
			
			// aapt resource value: 0x7f030022
			public const int details = 2130903074;
			
			// aapt resource value: 0x7f030023
			public const int details_none = 2130903075;
			
			// aapt resource value: 0x7f030024
			public const int details_row_1_choice = 2130903076;
			
			// aapt resource value: 0x7f030025
			public const int details_row_2_choices = 2130903077;
			
			// aapt resource value: 0x7f03000b
			public const int dialog_layout = 2130903051;
			
			// aapt resource value: 0x7f03000c
			public const int dialog_send_layout = 2130903052;
			
			// aapt resource value: 0x7f03000d
			public const int dialogNumber = 2130903053;
			
			// aapt resource value: 0x7f030026
			public const int ErrorDialog = 2130903078;
			
			// aapt resource value: 0x7f03000e
			public const int Facebook = 2130903054;
			
			// aapt resource value: 0x7f03000f
			public const int FavoriteListItem = 2130903055;
			
			// aapt resource value: 0x7f030027
			public const int favorites_empty = 2130903079;
			
			// aapt resource value: 0x7f030028
			public const int favorites_list = 2130903080;
			
			// aapt resource value: 0x7f030029
			public const int favorites_row = 2130903081;
			
			// aapt resource value: 0x7f030010
			public const int FavoritesScreen = 2130903056;
			
			// aapt resource value: 0x7f030011
			public const int HomeScreen = 2130903057;
			
			// aapt resource value: 0x7f03002a
			public const int listItem = 2130903082;
			
			// aapt resource value: 0x7f030012
			public const int MenuLayout = 2130903058;
			
			// aapt resource value: 0x7f030013
			public const int NoFavouritesScreen = 2130903059;
			
			// aapt resource value: 0x7f030014
			public const int noOptionalsDetails = 2130903060;
			
			// aapt resource value: 0x7f03002b
			public const int popup_windowdodelete = 2130903083;
			
			// aapt resource value: 0x7f030015
			public const int row = 2130903061;
			
			// aapt resource value: 0x7f030016
			public const int row_optional = 2130903062;
			
			// aapt resource value: 0x7f030017
			public const int row_spinner = 2130903063;
			
			// aapt resource value: 0x7f03002c
			public const int spinner_dropdown_item = 2130903084;
			
			// aapt resource value: 0x7f03002d
			public const int spinner_item = 2130903085;
			
			// aapt resource value: 0x7f030018
			public const int SpinnerText = 2130903064;
			
			// aapt resource value: 0x7f030019
			public const int SplashScreen = 2130903065;
			
			// aapt resource value: 0x7f03001a
			public const int star_favourites_selector = 2130903066;
			
			// aapt resource value: 0x7f03001b
			public const int TabBar = 2130903067;
			
			// aapt resource value: 0x7f03002e
			public const int TwoRowListItem = 2130903086;
			
			static Layout() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Layout() {
			}
		}
		
		
		public class String {
			
			// aapt resource value: 0x7f040001
			public const int ApplicationName = 2130968577;
			
			// aapt resource value: 0x7f040000
			public const int Hello = 2130968576;
			
			// aapt resource value: 0x7f040007
			public const int Minezo = 2130968583;
			
			// aapt resource value: 0x7f040006
			public const int OptionalEq = 2130968582;
			
			// aapt resource value: 0x7f040005
			public const int StandardEq = 2130968581;
			
			// aapt resource value: 0x7f040004
			public const int TechnicalEq = 2130968580;
			
			// aapt resource value: 0x7f040040
			public const int WalutaPL = 2130968640;
			
			// aapt resource value: 0x7f040024
			public const int acceleration = 2130968612;
			
			// aapt resource value: 0x7f040037
			public const int addFavourites = 2130968631;
			
			// aapt resource value: 0x7f04001a
			public const int adds = 2130968602;
			
			// aapt resource value: 0x7f040016
			public const int app_name = 2130968598;
			
			// aapt resource value: 0x7f040022
			public const int body = 2130968610;
			
			// aapt resource value: 0x7f04002c
			public const int capacity = 2130968620;
			
			// aapt resource value: 0x7f04001f
			public const int cargoCapacity = 2130968607;
			
			// aapt resource value: 0x7f040011
			public const int choosecity = 2130968593;
			
			// aapt resource value: 0x7f040018
			public const int comfort = 2130968600;
			
			// aapt resource value: 0x7f040025
			public const int consumption = 2130968613;
			
			// aapt resource value: 0x7f040041
			public const int cubicCapacity = 2130968641;
			
			// aapt resource value: 0x7f040032
			public const int currency = 2130968626;
			
			// aapt resource value: 0x7f040042
			public const int cylinder = 2130968642;
			
			// aapt resource value: 0x7f04002d
			public const int cylinders = 2130968621;
			
			// aapt resource value: 0x7f04000f
			public const int dealer = 2130968591;
			
			// aapt resource value: 0x7f040043
			public const int delInFav = 2130968643;
			
			// aapt resource value: 0x7f040038
			public const int deleteFavourites = 2130968632;
			
			// aapt resource value: 0x7f040044
			public const int dimensions = 2130968644;
			
			// aapt resource value: 0x7f040045
			public const int effiency = 2130968645;
			
			// aapt resource value: 0x7f040046
			public const int emailAdd = 2130968646;
			
			// aapt resource value: 0x7f040047
			public const int emailVisualization = 2130968647;
			
			// aapt resource value: 0x7f040033
			public const int email_text = 2130968627;
			
			// aapt resource value: 0x7f04002f
			public const int engine = 2130968623;
			
			// aapt resource value: 0x7f040048
			public const int errorGallery = 2130968648;
			
			// aapt resource value: 0x7f040049
			public const int errorInternetConnection = 2130968649;
			
			// aapt resource value: 0x7f04003f
			public const int errorOffert = 2130968639;
			
			// aapt resource value: 0x7f04000d
			public const int facebook = 2130968589;
			
			// aapt resource value: 0x7f040014
			public const int facebookLogin = 2130968596;
			
			// aapt resource value: 0x7f04004a
			public const int favadd = 2130968650;
			
			// aapt resource value: 0x7f04000c
			public const int favorites = 2130968588;
			
			// aapt resource value: 0x7f040030
			public const int favourites = 2130968624;
			
			// aapt resource value: 0x7f04004b
			public const int favremove = 2130968651;
			
			// aapt resource value: 0x7f04004c
			public const int fuelConsumption = 2130968652;
			
			// aapt resource value: 0x7f040003
			public const int ga_trackingId = 2130968579;
			
			// aapt resource value: 0x7f040021
			public const int gallery = 2130968609;
			
			// aapt resource value: 0x7f04004d
			public const int horsePower = 2130968653;
			
			// aapt resource value: 0x7f040036
			public const int internet = 2130968630;
			
			// aapt resource value: 0x7f04003c
			public const int keyWords = 2130968636;
			
			// aapt resource value: 0x7f04004e
			public const int lblEquipmentComfort = 2130968654;
			
			// aapt resource value: 0x7f04004f
			public const int lblEquipmentLux = 2130968655;
			
			// aapt resource value: 0x7f040050
			public const int lblEquipmentSafety = 2130968656;
			
			// aapt resource value: 0x7f040002
			public const int library_name = 2130968578;
			
			// aapt resource value: 0x7f040010
			public const int loading = 2130968592;
			
			// aapt resource value: 0x7f04001e
			public const int maxLoad = 2130968606;
			
			// aapt resource value: 0x7f040023
			public const int maxSpeed = 2130968611;
			
			// aapt resource value: 0x7f040051
			public const int model = 2130968657;
			
			// aapt resource value: 0x7f040028
			public const int modelYear = 2130968616;
			
			// aapt resource value: 0x7f040013
			public const int noCarImage = 2130968595;
			
			// aapt resource value: 0x7f040039
			public const int noData = 2130968633;
			
			// aapt resource value: 0x7f040052
			public const int noData2 = 2130968658;
			
			// aapt resource value: 0x7f040020
			public const int noFavouritesCar = 2130968608;
			
			// aapt resource value: 0x7f040015
			public const int noOptionalsDetails = 2130968597;
			
			// aapt resource value: 0x7f040012
			public const int nodealer = 2130968594;
			
			// aapt resource value: 0x7f04000e
			public const int offer = 2130968590;
			
			// aapt resource value: 0x7f040053
			public const int offerFailSend = 2130968659;
			
			// aapt resource value: 0x7f040054
			public const int offerSuccessSend = 2130968660;
			
			// aapt resource value: 0x7f040031
			public const int offert = 2130968625;
			
			// aapt resource value: 0x7f04003d
			public const int offertSend = 2130968637;
			
			// aapt resource value: 0x7f04003e
			public const int offertSended = 2130968638;
			
			// aapt resource value: 0x7f04000b
			public const int optional = 2130968587;
			
			// aapt resource value: 0x7f040055
			public const int optionalEquipment = 2130968661;
			
			// aapt resource value: 0x7f040026
			public const int performance = 2130968614;
			
			// aapt resource value: 0x7f04002b
			public const int power = 2130968619;
			
			// aapt resource value: 0x7f040056
			public const int priceCurrency = 2130968662;
			
			// aapt resource value: 0x7f040057
			public const int production = 2130968663;
			
			// aapt resource value: 0x7f04005f
			public const int s_GENERATION = 2130968671;
			
			// aapt resource value: 0x7f040058
			public const int s_MAKE = 2130968664;
			
			// aapt resource value: 0x7f040059
			public const int s_MODEL = 2130968665;
			
			// aapt resource value: 0x7f04005a
			public const int s_VERSION = 2130968666;
			
			// aapt resource value: 0x7f040019
			public const int safety = 2130968601;
			
			// aapt resource value: 0x7f04001b
			public const int search = 2130968603;
			
			// aapt resource value: 0x7f040017
			public const int selectCar = 2130968599;
			
			// aapt resource value: 0x7f04003a
			public const int selectModel = 2130968634;
			
			// aapt resource value: 0x7f04003b
			public const int selectVersion = 2130968635;
			
			// aapt resource value: 0x7f040035
			public const int select_car = 2130968629;
			
			// aapt resource value: 0x7f04000a
			public const int standard = 2130968586;
			
			// aapt resource value: 0x7f04005b
			public const int standardEquipment = 2130968667;
			
			// aapt resource value: 0x7f04001c
			public const int tank = 2130968604;
			
			// aapt resource value: 0x7f04005c
			public const int technicalDetails = 2130968668;
			
			// aapt resource value: 0x7f040009
			public const int technical_data = 2130968585;
			
			// aapt resource value: 0x7f040034
			public const int test_drive = 2130968628;
			
			// aapt resource value: 0x7f040008
			public const int tittleDealer = 2130968584;
			
			// aapt resource value: 0x7f040027
			public const int transmission = 2130968615;
			
			// aapt resource value: 0x7f04002e
			public const int type = 2130968622;
			
			// aapt resource value: 0x7f04001d
			public const int weight = 2130968605;
			
			// aapt resource value: 0x7f04005d
			public const int year = 2130968669;
			
			// aapt resource value: 0x7f040029
			public const int yearOfProduction = 2130968617;
			
			// aapt resource value: 0x7f04002a
			public const int years = 2130968618;
			
			// aapt resource value: 0x7f04005e
			public const int z_ = 2130968670;
			
			static String() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private String() {
			}
		}
		
		
		public class Style {
			
			// aapt resource value: 0x7f070000
			public const int CustomTheme = 2131165184;
			
			// aapt resource value: 0x7f070001
			public const int Theme_Splash = 2131165185;
			
			// aapt resource value: 0x7f070002
			public const int whiteTextStyle = 2131165186;
			
			static Style() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Style() {
			}
		}
	}
}
#pragma warning restore 1591
