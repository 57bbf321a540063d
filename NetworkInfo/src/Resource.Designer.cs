#pragma warning disable 1591

namespace com.beldania {
	
	
	/// <summary>
	///  Fake class that represents the Android Resource compiled class. 
	/// </summary>
	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Android.Build.Tasks", "1.0.0.0")]
	public partial class Resource {
		static Resource() {
			global::Android.Runtime.ResourceIdManager.UpdateIdValues();
		}
		public static void UpdateIdValues() {
		}
		
		public partial class Attribute {
			static Attribute() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Attribute() {
			}
		}
		
		public partial class Drawable {
			// aapt resource value: 0x7f020000
			public const int antenna = 2130837504;
			
			// aapt resource value: 0x7f020001
			public const int background = 2130837505;
			
			// aapt resource value: 0x7f020002
			public const int cinco = 2130837506;
			
			// aapt resource value: 0x7f020003
			public const int cuatro = 2130837507;
			
			// aapt resource value: 0x7f020004
			public const int data_icon = 2130837508;
			
			// aapt resource value: 0x7f020005
			public const int dhcp = 2130837509;
			
			// aapt resource value: 0x7f020006
			public const int dhcp_icon = 2130837510;
			
			// aapt resource value: 0x7f020007
			public const int dos = 2130837511;
			
			// aapt resource value: 0x7f020008
			public const int Icon = 2130837512;
			
			// aapt resource value: 0x7f020009
			public const int scan = 2130837513;
			
			// aapt resource value: 0x7f02000a
			public const int scan_icon = 2130837514;
			
			// aapt resource value: 0x7f02000b
			public const int tres = 2130837515;
			
			// aapt resource value: 0x7f02000c
			public const int uno = 2130837516;
			
			// aapt resource value: 0x7f02000d
			public const int wifi = 2130837517;
			
			static Drawable() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Drawable() {
			}
		}
		
		public partial class Id {
			// aapt resource value: 0x7f05001e
			public const int Title = 2131034142;
			
			// aapt resource value: 0x7f05001b
			public const int ad = 2131034139;
			
			// aapt resource value: 0x7f05001a
			public const int barChart = 2131034138;
			
			// aapt resource value: 0x7f050001
			public const int barChartChannels = 2131034113;
			
			// aapt resource value: 0x7f05001d
			public const int icon = 2131034141;
			
			// aapt resource value: 0x7f05001c
			public const int list = 2131034140;
			
			// aapt resource value: 0x7f05000e
			public const int rChannel = 2131034126;
			
			// aapt resource value: 0x7f050018
			public const int rDHCPId = 2131034136;
			
			// aapt resource value: 0x7f050014
			public const int rDNS1 = 2131034132;
			
			// aapt resource value: 0x7f050016
			public const int rDNS2 = 2131034134;
			
			// aapt resource value: 0x7f050010
			public const int rDhcpServer = 2131034128;
			
			// aapt resource value: 0x7f050006
			public const int rForce = 2131034118;
			
			// aapt resource value: 0x7f050012
			public const int rGateway = 2131034130;
			
			// aapt resource value: 0x7f050008
			public const int rIP = 2131034120;
			
			// aapt resource value: 0x7f05000c
			public const int rLink = 2131034124;
			
			// aapt resource value: 0x7f05000a
			public const int rMAC = 2131034122;
			
			// aapt resource value: 0x7f050004
			public const int rName = 2131034116;
			
			// aapt resource value: 0x7f05001f
			public const int secondLine = 2131034143;
			
			// aapt resource value: 0x7f050002
			public const int tableLayout = 2131034114;
			
			// aapt resource value: 0x7f050013
			public const int textDNS1 = 2131034131;
			
			// aapt resource value: 0x7f050015
			public const int textDNS2 = 2131034133;
			
			// aapt resource value: 0x7f050000
			public const int textDec = 2131034112;
			
			// aapt resource value: 0x7f050017
			public const int textDhcpID = 2131034135;
			
			// aapt resource value: 0x7f05000f
			public const int textDhcpServer = 2131034127;
			
			// aapt resource value: 0x7f050005
			public const int textForce = 2131034117;
			
			// aapt resource value: 0x7f050011
			public const int textGateway = 2131034129;
			
			// aapt resource value: 0x7f050003
			public const int textName = 2131034115;
			
			// aapt resource value: 0x7f050019
			public const int textPercentage = 2131034137;
			
			// aapt resource value: 0x7f05000d
			public const int txtChannel = 2131034125;
			
			// aapt resource value: 0x7f050007
			public const int txtIP = 2131034119;
			
			// aapt resource value: 0x7f05000b
			public const int txtLink = 2131034123;
			
			// aapt resource value: 0x7f050009
			public const int txtMAC = 2131034121;
			
			static Id() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Id() {
			}
		}
		
		public partial class Layout {
			// aapt resource value: 0x7f030000
			public const int channels = 2130903040;
			
			// aapt resource value: 0x7f030001
			public const int data_layout = 2130903041;
			
			// aapt resource value: 0x7f030002
			public const int dhcp_layout = 2130903042;
			
			// aapt resource value: 0x7f030003
			public const int Main = 2130903043;
			
			// aapt resource value: 0x7f030004
			public const int scan_layout = 2130903044;
			
			// aapt resource value: 0x7f030005
			public const int simplerow = 2130903045;
			
			static Layout() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Layout() {
			}
		}
		
		public partial class String {
			// aapt resource value: 0x7f040009
			public const int CHDesc = 2130968585;
			
			// aapt resource value: 0x7f04000a
			public const int CurrChannel = 2130968586;
			
			// aapt resource value: 0x7f040005
			public const int DHCPServer = 2130968581;
			
			// aapt resource value: 0x7f04000b
			public const int Disconnected = 2130968587;
			
			// aapt resource value: 0x7f040006
			public const int Gateway = 2130968582;
			
			// aapt resource value: 0x7f040004
			public const int Link = 2130968580;
			
			// aapt resource value: 0x7f040002
			public const int Name = 2130968578;
			
			// aapt resource value: 0x7f040008
			public const int None = 2130968584;
			
			// aapt resource value: 0x7f040007
			public const int Security = 2130968583;
			
			// aapt resource value: 0x7f040003
			public const int Strength = 2130968579;
			
			// aapt resource value: 0x7f040001
			public const int app_name = 2130968577;
			
			// aapt resource value: 0x7f040000
			public const int hello = 2130968576;
			
			static String() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private String() {
			}
		}
	}
}
#pragma warning restore 1591
