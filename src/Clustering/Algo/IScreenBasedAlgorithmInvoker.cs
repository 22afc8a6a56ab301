/*
 * Wraps a Java object that implements ScreenBasedAlgorithm. It adds camera-change and recluster
 * members on top of the Algorithm members it inherits from IAlgorithmInvoker. The constructor
 * checks the handle against ScreenBasedAlgorithm and then hands it to the base constructor. The
 * base constructor runs its own Algorithm check, stores the class reference and later releases it
 * in Dispose. The two methods here look up and cache their method IDs through the inherited class
 * reference.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Google.Maps.Android.Clustering.Algo {
	// The members it inherits from IAlgorithm are IAlgorithmInvoker's, as their connectors say.
	[Register ("com/google/maps/android/clustering/algo/ScreenBasedAlgorithm", DoNotGenerateAcw=true)]
	internal class IScreenBasedAlgorithmInvoker : IAlgorithmInvoker, IScreenBasedAlgorithm {

		/// <summary>
		/// This class has its own peer members, bound to the ScreenBasedAlgorithm name.
		/// java_class_ref therefore resolves that interface for this class's Validate.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/google/maps/android/clustering/algo/ScreenBasedAlgorithm", typeof (IScreenBasedAlgorithmInvoker));

		static IntPtr java_class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		// ThresholdClass is the instance's class, which the base invoker holds.
		IntPtr class_ref {
			// Method-ID lookups here go through this property, so no second global reference is
			// created and this class has no Dispose override of its own.
			get { return ThresholdClass; }
		}

		/// <summary>
		/// This runs before the base constructor, so a handle that does not implement
		/// ScreenBasedAlgorithm fails here, and one that passes is then checked again in
		/// IAlgorithmInvoker.Validate.
		/// </summary>
		static IntPtr Validate (IntPtr handle)
		{
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						JNIEnv.GetClassNameFromInstance (handle), "com.google.maps.android.clustering.algo.ScreenBasedAlgorithm"));
			return handle;
		}

		public IScreenBasedAlgorithmInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
		}

		static Delegate cb_onCameraChange;
		static Delegate GetOnCameraChange_Lcom_google_android_gms_maps_model_CameraPosition_Handler ()
		{
			if (cb_onCameraChange == null)
				cb_onCameraChange = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPL_V (n_OnCameraChange_Lcom_google_android_gms_maps_model_CameraPosition_));
			return cb_onCameraChange;
		}

		static void n_OnCameraChange_Lcom_google_android_gms_maps_model_CameraPosition_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			var __this = Java.Lang.Object.GetObject<IScreenBasedAlgorithm> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The camera position is wrapped without taking ownership, because the reference
			// belongs to the Java caller.
			var p0 = Java.Lang.Object.GetObject<global::Android.Gms.Maps.Model.CameraPosition> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.OnCameraChange (p0);
		}

		IntPtr id_onCameraChange;
		/// <summary>
		/// The CameraPosition is passed as a local reference, which the finally block deletes even
		/// if the Java call throws.
		/// </summary>
		public unsafe void OnCameraChange (global::Android.Gms.Maps.Model.CameraPosition p0)
		{
			if (id_onCameraChange == IntPtr.Zero)
				id_onCameraChange = JNIEnv.GetMethodID (class_ref, "onCameraChange", "(Lcom/google/android/gms/maps/model/CameraPosition;)V");
			IntPtr native_p0 = JNIEnv.ToLocalJniHandle (p0);
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_p0);
				JNIEnv.CallVoidMethod (Handle, id_onCameraChange, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		static Delegate cb_shouldReclusterOnMapMovement;
		static Delegate GetShouldReclusterOnMapMovementHandler ()
		{
			if (cb_shouldReclusterOnMapMovement == null)
				cb_shouldReclusterOnMapMovement = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_Z (n_ShouldReclusterOnMapMovement));
			return cb_shouldReclusterOnMapMovement;
		}

		static bool n_ShouldReclusterOnMapMovement (IntPtr jnienv, IntPtr native__this)
		{
			var __this = Java.Lang.Object.GetObject<IScreenBasedAlgorithm> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.ShouldReclusterOnMapMovement ();
		}

		IntPtr id_shouldReclusterOnMapMovement;
		/// <summary>
		/// A no-argument boolean call. The ID is cached on first use, like every other method here.
		/// </summary>
		public bool ShouldReclusterOnMapMovement ()
		{
			if (id_shouldReclusterOnMapMovement == IntPtr.Zero)
				id_shouldReclusterOnMapMovement = JNIEnv.GetMethodID (class_ref, "shouldReclusterOnMapMovement", "()Z");
			return JNIEnv.CallBooleanMethod (Handle, id_shouldReclusterOnMapMovement);
		}
	}
}
