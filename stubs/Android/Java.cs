// Stand-in for Xamarin.Android's Java.Lang, Java.Util and Java.Net types the apps call (non-JNI part; the JNI members of Java.Lang.Object live in their own file).
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Runtime;

namespace Java.Lang
{
	public partial class Object : IDisposable
	{
		public Object() { }

		// Lets the JNI part release what it holds.
		partial void OnDispose();

		public void Dispose() { OnDispose(); }
	}

	public class String : Object
	{
		readonly string value;

		public String(string value) { this.value = value; }

		public override string ToString() { return value; }
	}
}

namespace Java.Util
{
	public interface IEnumeration
	{
		bool HasMoreElements { get; }
		Java.Lang.Object NextElement();
	}
}

namespace Java.Net
{
	public class NetworkInterface : Java.Lang.Object
	{
		readonly Host.NetIf nif;

		NetworkInterface(Host.NetIf nif) { this.nif = nif; }

		public static Java.Util.IEnumeration NetworkInterfaces
		{
			get { return new Enumeration(Host.Settings.NetworkInterfaces.Select(n => new NetworkInterface(n)).ToList()); }
		}

		// As java.net.NetworkInterface.toString: name, display name, then each address.
		public override string ToString()
		{
			return "name:" + nif.Name + " (" + (nif.DisplayName ?? nif.Name) + ")" + string.Concat(nif.Addresses.Select(a => "[/" + a + "]"));
		}

		class Enumeration : Java.Lang.Object, Java.Util.IEnumeration
		{
			readonly Queue<Java.Lang.Object> items;

			public Enumeration(IEnumerable<Java.Lang.Object> items) { this.items = new Queue<Java.Lang.Object>(items); }

			public bool HasMoreElements { get { return items.Count > 0; } }

			public Java.Lang.Object NextElement()
			{
				if (items.Count == 0)
					throw new InvalidOperationException("NoSuchElementException");
				return items.Dequeue();
			}
		}
	}
}
