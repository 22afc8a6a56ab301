// Stand-in for Mono.Android's Android.Runtime: JNI and its helpers over the stand-in Java VM.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using Java.Interop.StandIn;

namespace Android.Runtime {
	[AttributeUsage (AttributeTargets.Class | AttributeTargets.Interface | AttributeTargets.Method | AttributeTargets.Constructor | AttributeTargets.Property)]
	public sealed class RegisterAttribute : Attribute {
		public RegisterAttribute (string name) => Name = name;
		public RegisterAttribute (string name, string signature, string connector) : this (name)
		{
			Signature = signature;
			Connector = connector;
		}
		public string Name { get; }
		public string Signature { get; }
		public string Connector { get; }
		public bool DoNotGenerateAcw { get; set; }
	}

	public interface IJavaObject {
		IntPtr Handle { get; }
	}

	public enum JniHandleOwnership {
		DoNotTransfer,
		TransferLocalRef,
		TransferGlobalRef,
	}

	public static class JNINativeWrapper {
		/// <summary>
		/// Hands back the delegate unchanged, unlike Mono.Android, which wraps it so that a .NET
		/// exception thrown in a Java callback is passed on to Java.
		/// </summary>
		public static Delegate CreateDelegate (Delegate dlg) => dlg;
	}

	/// <summary>
	/// Has constructors only for bool, int, float and references, unlike Mono.Android's JValue,
	/// which also takes the other JNI primitive types such as long and double.
	/// </summary>
	[StructLayout (LayoutKind.Explicit, Size = 8)]
	public struct JValue {
		[FieldOffset (0)] bool z;
		[FieldOffset (0)] int i;
		[FieldOffset (0)] float f;
		[FieldOffset (0)] IntPtr l;
		public JValue (bool value) : this () => z = value;
		public JValue (int value) : this () => i = value;
		public JValue (float value) : this () => f = value;
		public JValue (IntPtr value) : this () => l = value;
	}

	public class XAPeerMembers : Java.Interop.JniPeerMembers {
		public XAPeerMembers (string jniPeerTypeName, Type managedPeerType) : base (jniPeerTypeName, managedPeerType)
		{
		}
	}

	public static unsafe class JNIEnv {
		public static IntPtr FindClass (string classname) => Jvm.Ref (Jvm.FindClass (classname), true);
		public static IntPtr GetObjectClass (IntPtr jobject) => Jvm.Ref (Jvm.Deref (jobject).Class);
		public static bool IsInstanceOf (IntPtr obj, IntPtr clazz) => Jvm.Deref (obj).Class.Is ((JClass) Jvm.Deref (clazz));
		public static string GetClassNameFromInstance (IntPtr jobject) => Jvm.Deref (jobject).Class.Name.Replace ('/', '.');
		public static IntPtr NewGlobalRef (IntPtr jobject) => Jvm.Ref (Jvm.Deref (jobject), true);
		public static void DeleteGlobalRef (IntPtr jobject) => Jvm.Delete (jobject, true);
		public static void DeleteLocalRef (IntPtr jobject) => Jvm.Delete (jobject, false);
		public static IntPtr ToLocalJniHandle (IJavaObject value) => value == null ? IntPtr.Zero : Jvm.Ref (Jvm.Deref (value.Handle));
		public static IntPtr NewString (string text) => Jvm.Ref (Jvm.Str (text));

		public static string GetString (IntPtr value, JniHandleOwnership transfer)
		{
			var s = ((JString) Jvm.Deref (value))?.Value;
			Jvm.Release (value, transfer);
			return s;
		}

		public static IntPtr GetMethodID (IntPtr kls, string name, string signature) => Jvm.MethodId ((JClass) Jvm.Deref (kls), name, signature);

		public static IntPtr NewObject (IntPtr jclass, IntPtr jmethod, params JValue[] parms)
		{
			var c = (JClass) Jvm.Deref (jclass);
			var o = c.New ();
			Call (o, jmethod, parms, c);
			return Jvm.Ref (o);
		}

		static object Call (JObject self, IntPtr jmethod, JValue* parms, JClass nonVirtual = null)
		{
			var key = Jvm.MethodKey (jmethod);
			return Jvm.Result (Jvm.Call (self, key, Jvm.ReadArgs (key, (byte*) parms), nonVirtual));
		}

		static object Call (JObject self, IntPtr jmethod, JValue[] parms, JClass nonVirtual = null)
		{
			fixed (JValue* p = parms)
				return Call (self, jmethod, p, nonVirtual);
		}

		public static IntPtr CallObjectMethod (IntPtr jobject, IntPtr jmethod, JValue* parms) => (IntPtr) Call (Jvm.Deref (jobject), jmethod, parms);
		public static IntPtr CallObjectMethod (IntPtr jobject, IntPtr jmethod, params JValue[] parms) => (IntPtr) Call (Jvm.Deref (jobject), jmethod, parms);
		public static bool CallBooleanMethod (IntPtr jobject, IntPtr jmethod, JValue* parms) => (bool) Call (Jvm.Deref (jobject), jmethod, parms);
		public static bool CallBooleanMethod (IntPtr jobject, IntPtr jmethod, params JValue[] parms) => (bool) Call (Jvm.Deref (jobject), jmethod, parms);
		public static int CallIntMethod (IntPtr jobject, IntPtr jmethod, params JValue[] parms) => (int) Call (Jvm.Deref (jobject), jmethod, parms);
		public static void CallVoidMethod (IntPtr jobject, IntPtr jmethod, JValue* parms) => Call (Jvm.Deref (jobject), jmethod, parms);
		public static void CallVoidMethod (IntPtr jobject, IntPtr jmethod, params JValue[] parms) => Call (Jvm.Deref (jobject), jmethod, parms);
	}

	// Conversions between Java collections and .NET ones; elements go through GetObject.
	public static class JavaCollection {
		/// <summary>
		/// Copies the Java collection into a new .NET list, unlike Mono.Android, whose
		/// FromJniHandle returns a JavaCollection that reads through to the Java object.
		/// </summary>
		public static ICollection FromJniHandle (IntPtr handle, JniHandleOwnership transfer) => (ICollection) Convert.FromJava (handle, transfer, typeof (IList<Java.Lang.Object>));
		public static IntPtr ToLocalJniHandle (ICollection items) => Jvm.Ref (Convert.ToJava (items));
	}

	public static class JavaSet {
		public static ICollection FromJniHandle (IntPtr handle, JniHandleOwnership transfer) => JavaCollection.FromJniHandle (handle, transfer);
		public static IntPtr ToLocalJniHandle (ICollection items) => items == null ? IntPtr.Zero : Jvm.Ref (Jvm.List (((JList) Convert.ToJava (items)).Items, true));
	}

	public static class JavaList<T> {
		/// <summary>
		/// Also gives a copied List&lt;T&gt; rather than Mono.Android's JavaList&lt;T&gt; view of
		/// the Java list.
		/// </summary>
		public static IList<T> FromJniHandle (IntPtr handle, JniHandleOwnership transfer) => (IList<T>) Convert.FromJava (handle, transfer, typeof (IList<T>));
		public static IntPtr ToLocalJniHandle (IList<T> items) => Jvm.Ref (Convert.ToJava (items));
	}

	static class Convert {
		// A list type gives a .NET list of its converted elements, nested lists included.
		public static object FromJava (IntPtr handle, JniHandleOwnership transfer, Type type)
		{
			if (!type.IsGenericType || type.GetGenericTypeDefinition () != typeof (IList<>))
				return type == typeof (string) ? JNIEnv.GetString (handle, transfer) : Java.Lang.Object.GetObject (handle, transfer, type);
			var list = (JList) Jvm.Deref (handle);
			Jvm.Release (handle, transfer);
			if (list == null)
				return null;
			var e = type.GetGenericArguments () [0];
			var result = (IList) Activator.CreateInstance (typeof (List<>).MakeGenericType (e));
			foreach (var o in list.Items)
				result.Add (FromJava (Jvm.Ref (o), JniHandleOwnership.TransferLocalRef, e));
			return result;
		}

		public static JObject ToJava (object value) => value switch {
			IJavaObject o => Jvm.Deref (o.Handle),
			string s => Jvm.Str (s),
			IEnumerable items => Jvm.List (items.Cast<object> ().Select (ToJava)),
			_ => null,
		};
	}
}
