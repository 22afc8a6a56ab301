/*
 * Wraps a Java object that implements the map library's DataPolygon interface so .NET code can
 * read its outer and inner boundary coordinates as lists. It also provides the native callbacks
 * that run when Java calls the same getters on an object whose .NET peer is an IDataPolygon. The
 * constructor checks the handle's Java class with Validate before the base invoker receives it.
 * Each property getter resolves its Java method ID once per invoker, calls it on Handle and
 * converts the returned list reference. The n_ callbacks go the other way: they find the .NET peer
 * of the Java this and return a new local reference to a Java list built from its property.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;
using Java.Interop;

namespace Com.Google.Maps.Android.Data {
	// The members it inherits from IGeometry are IGeometryInvoker's, as their connectors say.
	[Register ("com/google/maps/android/data/DataPolygon", DoNotGenerateAcw=true)]
	internal class IDataPolygonInvoker : IGeometryInvoker, IDataPolygon {

		static readonly JniPeerMembers _members = new XAPeerMembers ("com/google/maps/android/data/DataPolygon", typeof (IDataPolygonInvoker));

		static IntPtr java_class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		// ThresholdClass is the instance's class, which the base invoker holds.
		IntPtr class_ref {
			get { return ThresholdClass; }
		}

		static IntPtr Validate (IntPtr handle)
		{
			// A handle whose object does not implement DataPolygon throws InvalidCastException
			// naming both classes, so no invoker is built around an object of another class.
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						JNIEnv.GetClassNameFromInstance (handle), "com.google.maps.android.data.DataPolygon"));
			return handle;
		}

		public IDataPolygonInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
		}

		static Delegate cb_getInnerBoundaryCoordinates;
		static Delegate GetGetInnerBoundaryCoordinatesHandler ()
		{
			// The delegate is built on the first request and kept in a static field, so every
			// instance shares one.
			if (cb_getInnerBoundaryCoordinates == null)
				cb_getInnerBoundaryCoordinates = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_L (n_GetInnerBoundaryCoordinates));
			return cb_getInnerBoundaryCoordinates;
		}

		static IntPtr n_GetInnerBoundaryCoordinates (IntPtr jnienv, IntPtr native__this)
		{
			// DoNotTransfer: the JNI this reference belongs to the caller, so the peer lookup must
			// not free it.
			var __this = Java.Lang.Object.GetObject<IDataPolygon> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The nested list is converted into a Java list and returned as a local reference for
			// JNI to give to the Java caller.
			return JavaList<IList<global::Android.Gms.Maps.Model.LatLng>>.ToLocalJniHandle (__this.InnerBoundaryCoordinates);
		}

		IntPtr id_getInnerBoundaryCoordinates;
		public IList<IList<global::Android.Gms.Maps.Model.LatLng>> InnerBoundaryCoordinates {
			get {
				// The ID is cached per instance and looked up on this object's own class
				// (class_ref), not on the interface class.
				if (id_getInnerBoundaryCoordinates == IntPtr.Zero)
					id_getInnerBoundaryCoordinates = JNIEnv.GetMethodID (class_ref, "getInnerBoundaryCoordinates", "()Ljava/util/List;");
				// TransferLocalRef gives the returned local reference to the wrapper list, so the
				// caller is not left to delete it.
				return JavaList<IList<global::Android.Gms.Maps.Model.LatLng>>.FromJniHandle (JNIEnv.CallObjectMethod (Handle, id_getInnerBoundaryCoordinates), JniHandleOwnership.TransferLocalRef);
			}
		}

		static Delegate cb_getOuterBoundaryCoordinates;
		static Delegate GetGetOuterBoundaryCoordinatesHandler ()
		{
			if (cb_getOuterBoundaryCoordinates == null)
				cb_getOuterBoundaryCoordinates = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_L (n_GetOuterBoundaryCoordinates));
			return cb_getOuterBoundaryCoordinates;
		}

		static IntPtr n_GetOuterBoundaryCoordinates (IntPtr jnienv, IntPtr native__this)
		{
			var __this = Java.Lang.Object.GetObject<IDataPolygon> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JavaList<global::Android.Gms.Maps.Model.LatLng>.ToLocalJniHandle (__this.OuterBoundaryCoordinates);
		}

		IntPtr id_getOuterBoundaryCoordinates;
		public IList<global::Android.Gms.Maps.Model.LatLng> OuterBoundaryCoordinates {
			get {
				if (id_getOuterBoundaryCoordinates == IntPtr.Zero)
					id_getOuterBoundaryCoordinates = JNIEnv.GetMethodID (class_ref, "getOuterBoundaryCoordinates", "()Ljava/util/List;");
				return JavaList<global::Android.Gms.Maps.Model.LatLng>.FromJniHandle (JNIEnv.CallObjectMethod (Handle, id_getOuterBoundaryCoordinates), JniHandleOwnership.TransferLocalRef);
			}
		}
	}
}
