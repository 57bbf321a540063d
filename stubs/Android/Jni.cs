// Stand-in for Xamarin.Android's JNI layer (Android.Runtime JNIEnv, JValue, RegisterAttribute, Java.Lang.Object's peer members, Java.Interop.EventHelper) over a small in-process Java side.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using Android.Runtime;

[assembly: InternalsVisibleTo("Vendors")]

namespace Android.Runtime
{
	public sealed class RegisterAttribute : Attribute
	{
		public RegisterAttribute(string name) { Name = name; }

		public RegisterAttribute(string name, string signature, string connector) { Name = name; Signature = signature; Connector = connector; }

		public string Name { get; private set; }
		public string Signature { get; private set; }
		public string Connector { get; private set; }
		public bool DoNotGenerateAcw { get; set; }
	}

	public enum JniHandleOwnership
	{
		DoNotTransfer = 0,
		TransferLocalRef = 1
	}

	public interface IJavaObject : IDisposable
	{
		IntPtr Handle { get; }
	}

	// An argument of a JNI call: an object reference or a primitive.
	public struct JValue
	{
		internal readonly object v;

		public JValue(IJavaObject value) { v = value == null ? IntPtr.Zero : value is Java.Lang.Object o ? o.PeerHandle : value.Handle; }

		public JValue(IntPtr value) { v = value; }

		public JValue(bool value) { v = value; }
	}

	public static class JNINativeWrapper
	{
		// An exception thrown by the managed method reaches the Java caller as it is, both being in this process.
		public static Delegate CreateDelegate(Delegate dlg) { return dlg; }
	}

	public static class JNIEnv
	{
		public static IntPtr FindClass(string classname, ref IntPtr cachedJniClassHandle)
		{
			if (cachedJniClassHandle == IntPtr.Zero)
				cachedJniClassHandle = Jvm.NewRef(Jvm.Class(classname));
			return cachedJniClassHandle;
		}

		public static IntPtr GetMethodID(IntPtr kls, string name, string signature)
		{
			Jvm.Find((JClass)Jvm.Deref(kls), name + signature);
			return Jvm.MethodId(name + signature);
		}

		public static IntPtr NewString(string text)
		{
			return text == null ? IntPtr.Zero : Jvm.NewRef(new JObject(Jvm.Class("java/lang/String")) { Str = text });
		}

		public static void DeleteLocalRef(IntPtr jobject) { Jvm.DeleteRef(jobject); }

		public static IntPtr StartCreateInstance(IntPtr jclass, IntPtr constructorId, params JValue[] constructorParameters)
		{
			return Jvm.New((JClass)Jvm.Deref(jclass), Jvm.Method(constructorId));
		}

		// The Java class of a managed subclass is its callable wrapper, which extends the bound Java class.
		public static IntPtr StartCreateInstance(Type type, string jniCtorSignature, params JValue[] constructorParameters)
		{
			return Jvm.New(Jvm.ClassOf(type), "<init>" + jniCtorSignature);
		}

		public static void FinishCreateInstance(IntPtr instance, IntPtr jclass, IntPtr constructorId, params JValue[] constructorParameters)
		{
			Jvm.Call(instance, (JClass)Jvm.Deref(jclass), Jvm.Method(constructorId), constructorParameters, false);
		}

		public static void FinishCreateInstance(IntPtr instance, string jniCtorSignature, params JValue[] constructorParameters)
		{
			Jvm.Call(instance, Jvm.Obj(instance).Class, "<init>" + jniCtorSignature, constructorParameters, false);
		}

		public static void CallVoidMethod(IntPtr jobject, IntPtr jmethod, params JValue[] parms)
		{
			Jvm.Call(jobject, Jvm.Obj(jobject).Class, Jvm.Method(jmethod), parms, true);
		}

		public static void CallNonvirtualVoidMethod(IntPtr jobject, IntPtr jclass, IntPtr jmethodID, params JValue[] parms)
		{
			Jvm.Call(jobject, (JClass)Jvm.Deref(jclass), Jvm.Method(jmethodID), parms, false);
		}
	}

	// A Java class: its methods (by name + signature) run on the Java side; a callable wrapper's class
	// stands for a managed subclass (Managed) and dispatches to its overrides.
	internal class JClass
	{
		internal readonly string Name;
		internal readonly JClass Super;
		internal readonly Type Managed;
		internal readonly Dictionary<string, Action<JObject, object[]>> Methods = new Dictionary<string, Action<JObject, object[]>>();

		internal JClass(string name, JClass super, Type managed) { Name = name; Super = super; Managed = managed; }
	}

	internal class JObject
	{
		internal readonly JClass Class;
		internal readonly Dictionary<string, object> Fields = new Dictionary<string, object>();
		internal object Peer;
		internal string Str;

		internal JObject(JClass c) { Class = c; }
	}

	// The in-process Java side: classes by Java name, objects and classes behind reference handles,
	// method ids by name and signature. Its callers use it from one thread at a time.
	internal static class Jvm
	{
		static readonly Dictionary<string, JClass> classes = new Dictionary<string, JClass>();
		static readonly Dictionary<IntPtr, object> refs = new Dictionary<IntPtr, object>();
		static readonly List<string> methods = new List<string>();
		static long next;

		static Jvm()
		{
			Define("java/lang/String", Define("java/lang/Object", null));
		}

		internal static JClass Define(string name, JClass super, Type managed = null)
		{
			return classes[name] = new JClass(name, super, managed);
		}

		internal static JClass Class(string name)
		{
			return classes.TryGetValue(name, out var c) ? c : throw new InvalidOperationException("java.lang.NoClassDefFoundError: " + name);
		}

		// A bound type names its Java class; a managed subclass gets a callable wrapper class.
		internal static JClass ClassOf(Type t)
		{
			if (t == typeof(Java.Lang.Object))
				return Class("java/lang/Object");
			var r = t.GetCustomAttribute<RegisterAttribute>(false);
			if (r != null && r.DoNotGenerateAcw)
				return Class(r.Name);
			var name = t.FullName.Replace('.', '/');
			return classes.TryGetValue(name, out var c) ? c : Define(name, ClassOf(t.BaseType), t);
		}

		internal static IntPtr NewRef(object o)
		{
			var h = new IntPtr(++next);
			refs[h] = o;
			return h;
		}

		internal static object Deref(IntPtr h)
		{
			return refs.TryGetValue(h, out var o) ? o : throw new InvalidOperationException("JNI ERROR: invalid reference " + h);
		}

		// A new object, not yet constructed, of a class that has that constructor.
		internal static IntPtr New(JClass c, string ctor)
		{
			Find(c, ctor);
			return NewRef(new JObject(c));
		}

		internal static JObject Obj(IntPtr h) { return (JObject)Deref(h); }

		internal static void DeleteRef(IntPtr h)
		{
			if (h != IntPtr.Zero && !refs.Remove(h))
				throw new InvalidOperationException("JNI ERROR: invalid reference " + h);
		}

		internal static IntPtr MethodId(string key)
		{
			if (!methods.Contains(key))
				methods.Add(key);
			return new IntPtr(methods.IndexOf(key) + 1);
		}

		internal static string Method(IntPtr id) { return methods[(int)id - 1]; }

		// Constructors are not inherited, except through a callable wrapper, which passes them on.
		internal static Action<JObject, object[]> Find(JClass c, string key)
		{
			for (var k = c; k != null; k = k.Super) {
				if (k.Methods.TryGetValue(key, out var m))
					return m;
				if (k.Managed == null && key.StartsWith("<init>"))
					break;
			}
			throw new InvalidOperationException("java.lang.NoSuchMethodError: " + c.Name + "." + key);
		}

		// A virtual call on an object whose callable wrapper overrides the method goes through the
		// override's Register connector, with the Java references as arguments.
		internal static void Call(IntPtr self, JClass from, string key, JValue[] args, bool isVirtual)
		{
			var o = Obj(self);
			for (var c = isVirtual ? o.Class : null; c != null && c.Managed != null; c = c.Super) {
				var b = c.Managed.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.Select(m => m.GetBaseDefinition())
					.FirstOrDefault(m => m.GetCustomAttribute<RegisterAttribute>() is RegisterAttribute a && a.Name + a.Signature == key && !string.IsNullOrEmpty(a.Connector));
				if (b == null)
					continue;
				var get = b.DeclaringType.GetMethod(b.GetCustomAttribute<RegisterAttribute>().Connector.Split(':')[0], BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);
				((Delegate)get.Invoke(null, null)).DynamicInvoke(new object[] { IntPtr.Zero, self }.Concat(args.Select(a => a.v)).ToArray());
				return;
			}
			Find(from, key)(o, args.Select(a => a.v is IntPtr h ? (h == IntPtr.Zero ? null : Deref(h)) : a.v).ToArray());
		}
	}
}

namespace Java.Lang
{
	public partial class Object : IJavaObject
	{
		static IntPtr java_class_handle;
		IntPtr handle;

		public Object(IntPtr handle, JniHandleOwnership transfer)
		{
			if (handle != IntPtr.Zero)
				SetHandle(handle, transfer);
		}

		public IntPtr Handle { get { return handle; } }

		protected virtual IntPtr ThresholdClass { get { return JNIEnv.FindClass("java/lang/Object", ref java_class_handle); } }

		protected virtual Type ThresholdType { get { return typeof(Object); } }

		// Makes this the managed peer of the Java object; the wrapper keeps a reference of its own.
		protected void SetHandle(IntPtr value, JniHandleOwnership transfer)
		{
			var o = Jvm.Obj(value);
			o.Peer = this;
			handle = Jvm.NewRef(o);
			if (transfer == JniHandleOwnership.TransferLocalRef)
				Jvm.DeleteRef(value);
		}

		// An object made in managed code gets its Java peer when first passed to Java.
		internal IntPtr PeerHandle
		{
			get {
				if (handle == IntPtr.Zero)
					handle = Jvm.NewRef(new JObject(Jvm.ClassOf(GetType())) { Peer = this });
				return handle;
			}
		}

		partial void OnDispose()
		{
			if (handle == IntPtr.Zero)
				return;
			var o = Jvm.Obj(handle);
			if (o.Peer == this)
				o.Peer = null;
			Jvm.DeleteRef(handle);
			handle = IntPtr.Zero;
		}

		// The managed peer of a Java object, or a new wrapper of type T made by its (IntPtr, JniHandleOwnership) constructor.
		public static T GetObject<T>(IntPtr handle, JniHandleOwnership transfer) where T : class, IJavaObject
		{
			if (handle == IntPtr.Zero)
				return null;
			var peer = Jvm.Obj(handle).Peer;
			if (peer == null)
				return (T)Activator.CreateInstance(typeof(T), BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, new object[] { handle, transfer }, null);
			if (transfer == JniHandleOwnership.TransferLocalRef)
				Jvm.DeleteRef(handle);
			return (T)peer;
		}

		public static T GetObject<T>(IntPtr jnienv, IntPtr handle, JniHandleOwnership transfer) where T : class, IJavaObject
		{
			return GetObject<T>(handle, transfer);
		}
	}
}

namespace Java.Interop
{
	public static class EventHelper
	{
		// The first handler creates the implementor and installs it as the listener; later ones join it.
		public static void AddEventHandler<TInterface, TImplementor>(ref WeakReference implementor, Func<TImplementor> creator, Action<TInterface> setListener, Action<TImplementor> add)
			where TImplementor : Java.Lang.Object, TInterface
		{
			var impl = implementor?.Target as TImplementor;
			if (impl == null) {
				impl = creator();
				implementor = new WeakReference(impl);
				setListener(impl);
			}
			add(impl);
		}

		// Once the implementor has no handlers left, the listener is cleared and the implementor released.
		public static void RemoveEventHandler<TInterface, TImplementor>(ref WeakReference implementor, Func<TImplementor, bool> empty, Action<TInterface> unsetListener, Action<TImplementor> remove)
			where TImplementor : Java.Lang.Object, TInterface
		{
			var impl = implementor?.Target as TImplementor;
			if (impl == null)
				return;
			remove(impl);
			if (!empty(impl))
				return;
			unsetListener(impl);
			implementor = null;
			impl.Dispose();
		}
	}
}
