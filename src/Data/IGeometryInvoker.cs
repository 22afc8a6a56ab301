/*
 * Wraps a Java object that implements the Geometry interface so managed code can call it through
 * JNI, and lets Java call managed implementations back. The constructor first checks the handle's
 * Java type. It then holds the object's runtime class as a global reference, which method lookups
 * use and Dispose releases. Each property looks up its Java method ID on first use and then calls
 * it. The static n_ callbacks go the other way, turning a Java call on a managed peer into a
 * property read.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using Android.Runtime;
using Java.Interop;

namespace Com.Google.Maps.Android.Data {
	[Register ("com/google/maps/android/data/Geometry", DoNotGenerateAcw=true)]
	internal class IGeometryInvoker : Java.Lang.Object, IGeometry {

		static readonly JniPeerMembers _members = new XAPeerMembers ("com/google/maps/android/data/Geometry", typeof (IGeometryInvoker));

		static IntPtr java_class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[DebuggerBrowsable (DebuggerBrowsableState.Never)]
		[EditorBrowsable (EditorBrowsableState.Never)]
		public override JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		[DebuggerBrowsable (DebuggerBrowsableState.Never)]
		[EditorBrowsable (EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		[DebuggerBrowsable (DebuggerBrowsableState.Never)]
		[EditorBrowsable (EditorBrowsableState.Never)]
		protected override Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		IntPtr class_ref;

		public static new IGeometry GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return Java.Lang.Object.GetObject<IGeometry> (handle, transfer);
		}

		static IntPtr Validate (IntPtr handle)
		{
			// Runs before the base constructor, so no peer is made for a handle whose object is
			// not a Geometry; the error names the actual Java class.
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						JNIEnv.GetClassNameFromInstance (handle), "com.google.maps.android.data.Geometry"));
			return handle;
		}
			
		protected override void Dispose (bool disposing)
		{
			// The zero check and reset keep a repeated Dispose from deleting the same global
			// reference twice.
			if (class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (class_ref);
			class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		public IGeometryInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// The class comes from the object itself rather than the interface, so method IDs
			// resolve against the concrete Java class.
			IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
			class_ref = JNIEnv.NewGlobalRef (local_ref);
			// The local reference is freed once the global one exists, since only the global one
			// survives past this call.
			JNIEnv.DeleteLocalRef (local_ref);
		}

		static Delegate cb_getGeometryObject;
		static Delegate GetGetGeometryObjectHandler ()
		{
			// The delegate is built once and cached, so every registration gets the same instance.
			if (cb_getGeometryObject == null)
				cb_getGeometryObject = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_L (n_GetGeometryObject));
			return cb_getGeometryObject;
		}

		static IntPtr n_GetGeometryObject (IntPtr jnienv, IntPtr native__this)
		{
			var __this = Java.Lang.Object.GetObject<IGeometry> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.GeometryObject);
		}

		IntPtr id_getGeometryObject;
		public Java.Lang.Object GeometryObject {
			get {
				// The method ID is looked up once per wrapper and reused on later reads.
				if (id_getGeometryObject == IntPtr.Zero)
					id_getGeometryObject = JNIEnv.GetMethodID (class_ref, "getGeometryObject", "()Ljava/lang/Object;");
				// TransferLocalRef hands the call's local reference to the returned wrapper.
				return Java.Lang.Object.GetObject<Java.Lang.Object> (JNIEnv.CallObjectMethod (Handle, id_getGeometryObject), JniHandleOwnership.TransferLocalRef);
			}
		}

		static Delegate cb_getGeometryType;
		static Delegate GetGetGeometryTypeHandler ()
		{
			if (cb_getGeometryType == null)
				cb_getGeometryType = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_L (n_GetGeometryType));
			return cb_getGeometryType;
		}

		static IntPtr n_GetGeometryType (IntPtr jnienv, IntPtr native__this)
		{
			var __this = Java.Lang.Object.GetObject<IGeometry> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.GeometryType);
		}

		IntPtr id_getGeometryType;
		public string GeometryType {
			get {
				if (id_getGeometryType == IntPtr.Zero)
					id_getGeometryType = JNIEnv.GetMethodID (class_ref, "getGeometryType", "()Ljava/lang/String;");
				return JNIEnv.GetString (JNIEnv.CallObjectMethod (Handle, id_getGeometryType), JniHandleOwnership.TransferLocalRef);
			}
		}
	}
}
