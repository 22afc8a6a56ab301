/*
 * Wraps a Java object that implements ClusterItem, exposing its position, snippet and title. Each
 * getter caches its method ID against the instance's class reference, calls through JNI and
 * converts the result. Strings become managed strings and the position becomes a LatLng wrapper,
 * and both conversions take over the returned local reference. The static n_ methods let Java call
 * a managed IClusterItem, such as Program's Place. They turn its strings into new Java strings and
 * its LatLng into a local reference. Validate, the constructor's class-reference setup and Dispose
 * follow the same order as the other invokers.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Google.Maps.Android.Clustering {
	[Register ("com/google/maps/android/clustering/ClusterItem", DoNotGenerateAcw=true)]
	internal class IClusterItemInvoker : Java.Lang.Object, IClusterItem {

		/// <summary>
		/// The peer members are bound to the Java ClusterItem interface.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/google/maps/android/clustering/ClusterItem", typeof (IClusterItemInvoker));

		static IntPtr java_class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		public override JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// A global reference to the instance's runtime class. It is created in the constructor and
		/// deleted in Dispose.
		/// </summary>
		IntPtr class_ref;

		static IntPtr Validate (IntPtr handle)
		{
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						JNIEnv.GetClassNameFromInstance (handle), "com.google.maps.android.clustering.ClusterItem"));
			return handle;
		}

		/// <summary>
		/// Deleting only a non-zero reference and zeroing it afterwards keeps repeated disposal
		/// safe for this field.
		/// </summary>
		protected override void Dispose (bool disposing)
		{
			if (class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (class_ref);
			class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		/// <summary>
		/// The handle must pass Validate before the base class stores it. The class's local
		/// reference is then swapped for a global one.
		/// </summary>
		public IClusterItemInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
			class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		static Delegate cb_getPosition;
		static Delegate GetGetPositionHandler ()
		{
			if (cb_getPosition == null)
				cb_getPosition = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_L (n_GetPosition));
			return cb_getPosition;
		}

		static IntPtr n_GetPosition (IntPtr jnienv, IntPtr native__this)
		{
			var __this = Java.Lang.Object.GetObject<IClusterItem> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// For Program's Place, this returns the LatLng built in its constructor, as a new
			// local reference for Java.
			return JNIEnv.ToLocalJniHandle (__this.Position);
		}

		IntPtr id_getPosition;
		public global::Android.Gms.Maps.Model.LatLng Position {
			get {
				if (id_getPosition == IntPtr.Zero)
					id_getPosition = JNIEnv.GetMethodID (class_ref, "getPosition", "()Lcom/google/android/gms/maps/model/LatLng;");
				// TransferLocalRef gives the LatLng wrapper ownership of the reference that the
				// call returned.
				return Java.Lang.Object.GetObject<global::Android.Gms.Maps.Model.LatLng> (JNIEnv.CallObjectMethod (Handle, id_getPosition), JniHandleOwnership.TransferLocalRef);
			}
		}

		static Delegate cb_getSnippet;
		static Delegate GetGetSnippetHandler ()
		{
			if (cb_getSnippet == null)
				cb_getSnippet = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_L (n_GetSnippet));
			return cb_getSnippet;
		}

		static IntPtr n_GetSnippet (IntPtr jnienv, IntPtr native__this)
		{
			var __this = Java.Lang.Object.GetObject<IClusterItem> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The managed snippet is copied into a new Java string that is returned to the caller.
			return JNIEnv.NewString (__this.Snippet);
		}

		IntPtr id_getSnippet;
		public string Snippet {
			get {
				if (id_getSnippet == IntPtr.Zero)
					id_getSnippet = JNIEnv.GetMethodID (class_ref, "getSnippet", "()Ljava/lang/String;");
				// GetString reads the Java string into a managed string and, given
				// TransferLocalRef, releases the local reference.
				return JNIEnv.GetString (JNIEnv.CallObjectMethod (Handle, id_getSnippet), JniHandleOwnership.TransferLocalRef);
			}
		}

		static Delegate cb_getTitle;
		static Delegate GetGetTitleHandler ()
		{
			if (cb_getTitle == null)
				cb_getTitle = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_L (n_GetTitle));
			return cb_getTitle;
		}

		static IntPtr n_GetTitle (IntPtr jnienv, IntPtr native__this)
		{
			var __this = Java.Lang.Object.GetObject<IClusterItem> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Same conversion as the snippet: the managed title becomes a new Java string.
			return JNIEnv.NewString (__this.Title);
		}

		IntPtr id_getTitle;
		public string Title {
			get {
				if (id_getTitle == IntPtr.Zero)
					id_getTitle = JNIEnv.GetMethodID (class_ref, "getTitle", "()Ljava/lang/String;");
				// Program's output uses this path for each item's title when the items come back
				// from Java.
				return JNIEnv.GetString (JNIEnv.CallObjectMethod (Handle, id_getTitle), JniHandleOwnership.TransferLocalRef);
			}
		}
	}
}
