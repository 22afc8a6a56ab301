/*
 * Wraps a Java object that implements Cluster, exposing its items, position and size as read-only
 * managed properties. Each getter resolves its Java method ID once against the instance's class
 * reference and calls it through JNI. Object results are wrapped so that the wrapper owns the
 * returned local reference. The static n_ methods forward Java calls to a managed ICluster and
 * turn its results into JNI references. The class reference is created in the constructor after
 * Validate succeeds and is released in Dispose.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Google.Maps.Android.Clustering {
	[Register ("com/google/maps/android/clustering/Cluster", DoNotGenerateAcw=true)]
	internal class IClusterInvoker : Java.Lang.Object, ICluster {

		/// <summary>
		/// The peer members are bound to the Java Cluster interface, and java_class_ref is used
		/// only by Validate.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/google/maps/android/clustering/Cluster", typeof (IClusterInvoker));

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
		/// A global reference to the wrapped object's own class. Every method-ID lookup in this
		/// class uses it.
		/// </summary>
		IntPtr class_ref;

		static IntPtr Validate (IntPtr handle)
		{
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						JNIEnv.GetClassNameFromInstance (handle), "com.google.maps.android.clustering.Cluster"));
			return handle;
		}

		/// <summary>
		/// Zeroing after the delete keeps a repeated Dispose from freeing the global reference
		/// twice.
		/// </summary>
		protected override void Dispose (bool disposing)
		{
			if (class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (class_ref);
			class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		/// <summary>
		/// Validate runs first, inside the base call. The class's local reference is then promoted
		/// to global and freed immediately.
		/// </summary>
		public IClusterInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
			class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		static Delegate cb_getItems;
		static Delegate GetGetItemsHandler ()
		{
			if (cb_getItems == null)
				cb_getItems = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_L (n_GetItems));
			return cb_getItems;
		}

		static IntPtr n_GetItems (IntPtr jnienv, IntPtr native__this)
		{
			// DoNotTransfer leaves the Java this reference with its caller.
			var __this = Java.Lang.Object.GetObject<ICluster> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Items are returned to Java as a new local reference to a Java collection.
			return JavaCollection.ToLocalJniHandle (__this.Items);
		}

		IntPtr id_getItems;
		public global::System.Collections.ICollection Items {
			get {
				if (id_getItems == IntPtr.Zero)
					id_getItems = JNIEnv.GetMethodID (class_ref, "getItems", "()Ljava/util/Collection;");
				return JavaCollection.FromJniHandle (JNIEnv.CallObjectMethod (Handle, id_getItems), JniHandleOwnership.TransferLocalRef);
			}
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
			var __this = Java.Lang.Object.GetObject<ICluster> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The managed LatLng goes back to Java as a new local reference.
			return JNIEnv.ToLocalJniHandle (__this.Position);
		}

		IntPtr id_getPosition;
		public global::Android.Gms.Maps.Model.LatLng Position {
			get {
				if (id_getPosition == IntPtr.Zero)
					id_getPosition = JNIEnv.GetMethodID (class_ref, "getPosition", "()Lcom/google/android/gms/maps/model/LatLng;");
				// The returned LatLng local reference is handed to the managed wrapper with
				// TransferLocalRef.
				return Java.Lang.Object.GetObject<global::Android.Gms.Maps.Model.LatLng> (JNIEnv.CallObjectMethod (Handle, id_getPosition), JniHandleOwnership.TransferLocalRef);
			}
		}

		static Delegate cb_getSize;
		static Delegate GetGetSizeHandler ()
		{
			if (cb_getSize == null)
				cb_getSize = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_I (n_GetSize));
			return cb_getSize;
		}

		static int n_GetSize (IntPtr jnienv, IntPtr native__this)
		{
			var __this = Java.Lang.Object.GetObject<ICluster> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Size is returned as a plain int, so no reference handling is needed.
			return __this.Size;
		}

		IntPtr id_getSize;
		public int Size {
			get {
				if (id_getSize == IntPtr.Zero)
					id_getSize = JNIEnv.GetMethodID (class_ref, "getSize", "()I");
				// Program prints this value after its removal, so it reflects the cluster's state
				// at the time of the call.
				return JNIEnv.CallIntMethod (Handle, id_getSize);
			}
		}
	}
}
