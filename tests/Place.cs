/*
 * Supplies a .NET cluster item and the helpers that create Java objects and call their methods
 * through JNI method IDs, the way Java code would.
 */
using System;
using Android.Gms.Maps.Model;
using Android.Runtime;
using Com.Google.Maps.Android.Clustering;

namespace Tests {
	// A .NET cluster item, as an app writes one.
	class Place : Java.Lang.Object, IClusterItem {
		/// <summary>
		/// The base constructor makes the Java peer first; Position is a LatLng Java object of its
		/// own, and title and snippet may stay null.
		/// </summary>
		public Place (double latitude, double longitude, string title = null, string snippet = null)
		{
			Position = new LatLng (latitude, longitude);
			Title = title;
			Snippet = snippet;
		}

		public LatLng Position { get; }
		public string Title { get; }
		public string Snippet { get; }
	}

	static class Jni {
		// A Java object made as Java code would hand it over.
		public static T New<T> (string className, string signature, params JValue[] args) where T : class, IJavaObject
		{
			var type = JNIEnv.FindClass (className);
			var handle = JNIEnv.NewObject (type, JNIEnv.GetMethodID (type, "<init>", signature), args);
			// NewObject hands back a local reference, and TransferLocalRef passes it to GetObject,
			// which releases it once the peer holds its own.
			return Java.Lang.Object.GetObject<T> (handle, JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>
		/// Looks the method up on the object's runtime class, so a .NET subclass's override is what
		/// gets called.
		/// </summary>
		public static IntPtr Method (IJavaObject o, string name, string signature) => JNIEnv.GetMethodID (JNIEnv.GetObjectClass (o.Handle), name, signature);

		// Calls as Java code makes them, through method IDs.
		public static IntPtr Call (IJavaObject o, string name, string signature, params JValue[] args) => JNIEnv.CallObjectMethod (o.Handle, Method (o, name, signature), args);
		public static bool Ask (IJavaObject o, string name, string signature, params JValue[] args) => JNIEnv.CallBooleanMethod (o.Handle, Method (o, name, signature), args);
		public static void Do (IJavaObject o, string name, string signature, params JValue[] args) => JNIEnv.CallVoidMethod (o.Handle, Method (o, name, signature), args);
	}
}
