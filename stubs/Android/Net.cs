// Stand-in for Xamarin.Android's Android.Net, Android.Net.Wifi, Android.Telephony, Android.Accounts and Android.Text.Format: the system services answer from the phone's settings file, read again at every query.
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Runtime;

namespace Android.Net
{
	public class Uri : Java.Lang.Object
	{
		readonly string uri;

		Uri(string uri) { this.uri = uri; }

		public static Uri Parse(string uriString) { return new Uri(uriString); }

		public override string ToString() { return uri; }
	}

	public enum ConnectivityType
	{
		Mobile = 0,
		Wifi = 1
	}

	public class ConnectivityManager : Java.Lang.Object
	{
		internal ConnectivityManager() { }

		// Null when no network is up.
		public NetworkInfo ActiveNetworkInfo { get { return Host.Settings.Online ? new NetworkInfo(true) : null; } }

		/// <summary>
		/// Never null in this stub; Android returns null for a network type the device does not
		/// support.
		/// </summary>
		public NetworkInfo GetNetworkInfo(ConnectivityType networkType)
		{
			var s = Host.Settings;
			return new NetworkInfo(networkType == ConnectivityType.Wifi ? s.Connected != null : s.Mobile.Connected);
		}
	}

	public class NetworkInfo : Java.Lang.Object
	{
		readonly bool connected;

		internal NetworkInfo(bool connected) { this.connected = connected; }

		public bool IsConnected { get { return connected; } }

		public State GetState() { return connected ? State.Connected : State.Disconnected; }

		/// <summary>
		/// Only two of the states of Android's NetworkInfo.State exist here, so connecting,
		/// suspended and the rest never occur.
		/// </summary>
		public enum State
		{
			Connected,
			Disconnected
		}
	}
}

namespace Android.Net.Wifi
{
	public class WifiManager : Java.Lang.Object
	{
		internal WifiManager() { }

		public WifiInfo ConnectionInfo { get { return new WifiInfo(Host.Settings); } }

		public DhcpInfo DhcpInfo { get { return new DhcpInfo(Host.Settings); } }

		public bool IsWifiEnabled { get { return Host.Settings.Wifi.Enabled; } }

		public IList<ScanResult> ScanResults
		{
			get {
				var w = Host.Settings.Wifi;
				return (w.Enabled ? w.ScanResults : new List<Host.ScanS>()).Select(r => new ScanResult(r)).ToList();
			}
		}

		public bool Reconnect()
		{
			var w = Host.Settings.Wifi;
			Host.Notice("wifi reconnect " + (w.Enabled ? "to " + w.ConnectedTo : "refused: Wi-Fi is off"));
			return w.Enabled;
		}
	}

	// While not connected: SSID and BSSID null, NetworkId -1, no address, Rssi -127, LinkSpeed -1.
	public class WifiInfo : Java.Lang.Object
	{
		internal WifiInfo(Host.PhoneSettings s)
		{
			var c = s.Connected;
			SSID = c == null ? null : "\"" + c.Ssid + "\"";
			BSSID = c?.Bssid;
			Rssi = c?.Level ?? -127;
			IpAddress = c == null ? 0 : Host.Ip(s.Wifi.IpAddress);
			MacAddress = s.Wifi.MacAddress;
			LinkSpeed = c == null ? -1 : s.Wifi.LinkSpeed;
			NetworkId = c == null ? -1 : s.Wifi.NetworkId;
		}

		public string SSID { get; private set; }
		public string BSSID { get; private set; }
		public int Rssi { get; private set; }
		public int IpAddress { get; private set; }
		public string MacAddress { get; private set; }
		public int LinkSpeed { get; private set; }
		public int NetworkId { get; private set; }
	}

	public class DhcpInfo : Java.Lang.Object
	{
		internal DhcpInfo(Host.PhoneSettings s)
		{
			var d = s.Connected != null ? s.Wifi.Dhcp : new Host.DhcpS();
			Dns1 = Host.Ip(d.Dns1);
			Dns2 = Host.Ip(d.Dns2);
			Gateway = Host.Ip(d.Gateway);
			IpAddress = Host.Ip(d.IpAddress);
			ServerAddress = Host.Ip(d.ServerAddress);
		}

		public int Dns1 { get; private set; }
		public int Dns2 { get; private set; }
		public int Gateway { get; private set; }
		public int IpAddress { get; private set; }
		public int ServerAddress { get; private set; }
	}

	public class ScanResult : Java.Lang.Object
	{
		internal ScanResult(Host.ScanS r)
		{
			Ssid = r.Ssid;
			Bssid = r.Bssid;
			Frequency = r.Frequency;
			Level = r.Level;
			Capabilities = r.Capabilities;
		}

		public string Ssid { get; private set; }
		public string Bssid { get; private set; }
		public int Frequency { get; private set; }
		public int Level { get; private set; }
		public string Capabilities { get; private set; }
	}
}

namespace Android.Telephony
{
	public class TelephonyManager : Java.Lang.Object
	{
		internal TelephonyManager() { }

		/// <summary>
		/// No permission check in this stub, unlike Android, which throws a SecurityException when
		/// the app lacks the phone-state permission.
		/// </summary>
		public string Line1Number { get { return Host.Settings.PhoneNumber; } }
	}
}

namespace Android.Accounts
{
	public class AccountManager : Java.Lang.Object
	{
		AccountManager() { }

		/// <summary>
		/// The context is ignored in this stub; Android gets the manager from the context's account
		/// service.
		/// </summary>
		public static AccountManager Get(Context context) { return new AccountManager(); }

		public Account[] GetAccountsByType(string type)
		{
			return Host.Settings.Accounts.Where(a => a.Type == type).Select(a => new Account(a.Name, a.Type)).ToArray();
		}
	}

	public class Account : Java.Lang.Object
	{
		internal Account(string name, string type)
		{
			Name = name;
			Type = type;
		}

		public string Name { get; private set; }

		public string Type { get; private set; }
	}
}

namespace Android.Text.Format
{
	public static class Formatter
	{
		// The low byte is the first number, as Android packs addresses.
		public static string FormatIpAddress(int ipv4Address)
		{
			return (ipv4Address & 255) + "." + (ipv4Address >> 8 & 255) + "." + (ipv4Address >> 16 & 255) + "." + (ipv4Address >> 24 & 255);
		}
	}
}
