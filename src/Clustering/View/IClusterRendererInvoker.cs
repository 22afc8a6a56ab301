/*
 * Wraps a Java object that implements ClusterRenderer, so managed code can set its animation flag,
 * register the six cluster listeners, signal add and remove, and pass it a changed set of
 * clusters. Each outbound method caches its Java method ID against the instance's class reference
 * and builds a one-element JValue array when there is an argument. Object arguments become local
 * references that are deleted in a finally block. The static n_ methods receive Java calls, wrap
 * the arguments without taking ownership and forward them to a managed IClusterRenderer. The
 * constructor requires the handle to implement ClusterRenderer and holds a global class reference
 * until Dispose.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Google.Maps.Android.Clustering.View {
	[Register ("com/google/maps/android/clustering/view/ClusterRenderer", DoNotGenerateAcw=true)]
	internal class IClusterRendererInvoker : Java.Lang.Object, IClusterRenderer {

		/// <summary>
		/// The peer members are bound to the Java ClusterRenderer interface. java_class_ref serves
		/// only the instance check in Validate.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/google/maps/android/clustering/view/ClusterRenderer", typeof (IClusterRendererInvoker));

		static IntPtr java_class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		public override JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Returns the wrapped object's own class, which is also what every method-ID lookup below
		/// uses.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// This global reference is set once in the constructor and cleared in Dispose. No method
		/// here can run correctly after it is cleared, because the lookups would use a zero handle.
		/// </summary>
		IntPtr class_ref;

		/// <summary>
		/// A handle whose object does not implement ClusterRenderer throws InvalidCastException,
		/// and the message names both the actual Java class and the expected one.
		/// </summary>
		static IntPtr Validate (IntPtr handle)
		{
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						JNIEnv.GetClassNameFromInstance (handle), "com.google.maps.android.clustering.view.ClusterRenderer"));
			return handle;
		}

		/// <summary>
		/// The global class reference is released before the base class disposes the object handle,
		/// and zeroing it stops a second delete.
		/// </summary>
		protected override void Dispose (bool disposing)
		{
			if (class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (class_ref);
			class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		/// <summary>
		/// The class comes back as a local reference. It is kept as a global one and the local one
		/// is deleted, so the constructor leaves no local reference behind.
		/// </summary>
		public IClusterRendererInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
			class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		/// <summary>
		/// The delegate is built on the first request and cached statically. The other handler
		/// getters in this class work the same way.
		/// </summary>
		static Delegate cb_setAnimation;
		static Delegate GetSetAnimation_ZHandler ()
		{
			if (cb_setAnimation == null)
				cb_setAnimation = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPZ_V (n_SetAnimation_Z));
			return cb_setAnimation;
		}

		/// <summary>
		/// The Java boolean arrives already converted, so only the this reference needs wrapping.
		/// </summary>
		static void n_SetAnimation_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			var __this = Java.Lang.Object.GetObject<IClusterRenderer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetAnimation (p0);
		}

		IntPtr id_setAnimation;
		/// <summary>
		/// The bool goes into a stack-allocated JValue that lives only for this call, and no
		/// reference needs deleting afterwards.
		/// </summary>
		public unsafe void SetAnimation (bool p0)
		{
			if (id_setAnimation == IntPtr.Zero)
				id_setAnimation = JNIEnv.GetMethodID (class_ref, "setAnimation", "(Z)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			JNIEnv.CallVoidMethod (Handle, id_setAnimation, __args);
		}

		static Delegate cb_setOnClusterClickListener;
		static Delegate GetSetOnClusterClickListener_Lcom_google_maps_android_clustering_ClusterManager_OnClusterClickListener_Handler ()
		{
			if (cb_setOnClusterClickListener == null)
				cb_setOnClusterClickListener = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPL_V (n_SetOnClusterClickListener_Lcom_google_maps_android_clustering_ClusterManager_OnClusterClickListener_));
			return cb_setOnClusterClickListener;
		}

		/// <summary>
		/// The listener is wrapped as the nested ClusterManager interface without taking ownership,
		/// because the Java caller keeps its reference.
		/// </summary>
		static void n_SetOnClusterClickListener_Lcom_google_maps_android_clustering_ClusterManager_OnClusterClickListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			var __this = Java.Lang.Object.GetObject<IClusterRenderer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var p0 = Java.Lang.Object.GetObject<global::Com.Google.Maps.Android.Clustering.ClusterManager.IOnClusterClickListener> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.SetOnClusterClickListener (p0);
		}

		IntPtr id_setOnClusterClickListener;
		/// <summary>
		/// The listener becomes a local reference for the duration of the call. The finally block
		/// deletes it whether or not the Java method throws.
		/// </summary>
		public unsafe void SetOnClusterClickListener (global::Com.Google.Maps.Android.Clustering.ClusterManager.IOnClusterClickListener p0)
		{
			if (id_setOnClusterClickListener == IntPtr.Zero)
				id_setOnClusterClickListener = JNIEnv.GetMethodID (class_ref, "setOnClusterClickListener", "(Lcom/google/maps/android/clustering/ClusterManager$OnClusterClickListener;)V");
			IntPtr native_p0 = JNIEnv.ToLocalJniHandle (p0);
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_p0);
				JNIEnv.CallVoidMethod (Handle, id_setOnClusterClickListener, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		static Delegate cb_setOnClusterInfoWindowClickListener;
		static Delegate GetSetOnClusterInfoWindowClickListener_Lcom_google_maps_android_clustering_ClusterManager_OnClusterInfoWindowClickListener_Handler ()
		{
			if (cb_setOnClusterInfoWindowClickListener == null)
				cb_setOnClusterInfoWindowClickListener = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPL_V (n_SetOnClusterInfoWindowClickListener_Lcom_google_maps_android_clustering_ClusterManager_OnClusterInfoWindowClickListener_));
			return cb_setOnClusterInfoWindowClickListener;
		}

		/// <summary>
		/// Same shape as the cluster-click handler, but the listener is typed as the info-window
		/// click interface.
		/// </summary>
		static void n_SetOnClusterInfoWindowClickListener_Lcom_google_maps_android_clustering_ClusterManager_OnClusterInfoWindowClickListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			var __this = Java.Lang.Object.GetObject<IClusterRenderer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var p0 = Java.Lang.Object.GetObject<global::Com.Google.Maps.Android.Clustering.ClusterManager.IOnClusterInfoWindowClickListener> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.SetOnClusterInfoWindowClickListener (p0);
		}

		IntPtr id_setOnClusterInfoWindowClickListener;
		/// <summary>
		/// The JNI signature names the nested Java interface with a '$' separator, which must match
		/// the Java class name exactly for GetMethodID to succeed.
		/// </summary>
		public unsafe void SetOnClusterInfoWindowClickListener (global::Com.Google.Maps.Android.Clustering.ClusterManager.IOnClusterInfoWindowClickListener p0)
		{
			if (id_setOnClusterInfoWindowClickListener == IntPtr.Zero)
				id_setOnClusterInfoWindowClickListener = JNIEnv.GetMethodID (class_ref, "setOnClusterInfoWindowClickListener", "(Lcom/google/maps/android/clustering/ClusterManager$OnClusterInfoWindowClickListener;)V");
			IntPtr native_p0 = JNIEnv.ToLocalJniHandle (p0);
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_p0);
				JNIEnv.CallVoidMethod (Handle, id_setOnClusterInfoWindowClickListener, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		static Delegate cb_setOnClusterInfoWindowLongClickListener;
		static Delegate GetSetOnClusterInfoWindowLongClickListener_Lcom_google_maps_android_clustering_ClusterManager_OnClusterInfoWindowLongClickListener_Handler ()
		{
			if (cb_setOnClusterInfoWindowLongClickListener == null)
				cb_setOnClusterInfoWindowLongClickListener = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPL_V (n_SetOnClusterInfoWindowLongClickListener_Lcom_google_maps_android_clustering_ClusterManager_OnClusterInfoWindowLongClickListener_));
			return cb_setOnClusterInfoWindowLongClickListener;
		}

		/// <summary>
		/// The long-click info-window listener is forwarded the same way, with DoNotTransfer on
		/// both references.
		/// </summary>
		static void n_SetOnClusterInfoWindowLongClickListener_Lcom_google_maps_android_clustering_ClusterManager_OnClusterInfoWindowLongClickListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			var __this = Java.Lang.Object.GetObject<IClusterRenderer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var p0 = Java.Lang.Object.GetObject<global::Com.Google.Maps.Android.Clustering.ClusterManager.IOnClusterInfoWindowLongClickListener> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.SetOnClusterInfoWindowLongClickListener (p0);
		}

		IntPtr id_setOnClusterInfoWindowLongClickListener;
		/// <summary>
		/// Same reference handling as the other listener setters: a local reference is created,
		/// passed in one JValue and deleted in finally.
		/// </summary>
		public unsafe void SetOnClusterInfoWindowLongClickListener (global::Com.Google.Maps.Android.Clustering.ClusterManager.IOnClusterInfoWindowLongClickListener p0)
		{
			if (id_setOnClusterInfoWindowLongClickListener == IntPtr.Zero)
				id_setOnClusterInfoWindowLongClickListener = JNIEnv.GetMethodID (class_ref, "setOnClusterInfoWindowLongClickListener", "(Lcom/google/maps/android/clustering/ClusterManager$OnClusterInfoWindowLongClickListener;)V");
			IntPtr native_p0 = JNIEnv.ToLocalJniHandle (p0);
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_p0);
				JNIEnv.CallVoidMethod (Handle, id_setOnClusterInfoWindowLongClickListener, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		static Delegate cb_setOnClusterItemClickListener;
		static Delegate GetSetOnClusterItemClickListener_Lcom_google_maps_android_clustering_ClusterManager_OnClusterItemClickListener_Handler ()
		{
			if (cb_setOnClusterItemClickListener == null)
				cb_setOnClusterItemClickListener = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPL_V (n_SetOnClusterItemClickListener_Lcom_google_maps_android_clustering_ClusterManager_OnClusterItemClickListener_));
			return cb_setOnClusterItemClickListener;
		}

		/// <summary>
		/// This handler unwraps the item-level click listener rather than the cluster-level one and
		/// forwards it to the managed renderer.
		/// </summary>
		static void n_SetOnClusterItemClickListener_Lcom_google_maps_android_clustering_ClusterManager_OnClusterItemClickListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			var __this = Java.Lang.Object.GetObject<IClusterRenderer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var p0 = Java.Lang.Object.GetObject<global::Com.Google.Maps.Android.Clustering.ClusterManager.IOnClusterItemClickListener> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.SetOnClusterItemClickListener (p0);
		}

		IntPtr id_setOnClusterItemClickListener;
		/// <summary>
		/// Passes the item-click listener to Java. Its method ID is cached separately from the
		/// cluster-click setter's ID, because the names and signatures differ.
		/// </summary>
		public unsafe void SetOnClusterItemClickListener (global::Com.Google.Maps.Android.Clustering.ClusterManager.IOnClusterItemClickListener p0)
		{
			if (id_setOnClusterItemClickListener == IntPtr.Zero)
				id_setOnClusterItemClickListener = JNIEnv.GetMethodID (class_ref, "setOnClusterItemClickListener", "(Lcom/google/maps/android/clustering/ClusterManager$OnClusterItemClickListener;)V");
			IntPtr native_p0 = JNIEnv.ToLocalJniHandle (p0);
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_p0);
				JNIEnv.CallVoidMethod (Handle, id_setOnClusterItemClickListener, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		static Delegate cb_setOnClusterItemInfoWindowClickListener;
		static Delegate GetSetOnClusterItemInfoWindowClickListener_Lcom_google_maps_android_clustering_ClusterManager_OnClusterItemInfoWindowClickListener_Handler ()
		{
			if (cb_setOnClusterItemInfoWindowClickListener == null)
				cb_setOnClusterItemInfoWindowClickListener = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPL_V (n_SetOnClusterItemInfoWindowClickListener_Lcom_google_maps_android_clustering_ClusterManager_OnClusterItemInfoWindowClickListener_));
			return cb_setOnClusterItemInfoWindowClickListener;
		}

		/// <summary>
		/// Forwards a Java call that registers the item info-window click listener, wrapping both
		/// references without taking ownership.
		/// </summary>
		static void n_SetOnClusterItemInfoWindowClickListener_Lcom_google_maps_android_clustering_ClusterManager_OnClusterItemInfoWindowClickListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			var __this = Java.Lang.Object.GetObject<IClusterRenderer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var p0 = Java.Lang.Object.GetObject<global::Com.Google.Maps.Android.Clustering.ClusterManager.IOnClusterItemInfoWindowClickListener> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.SetOnClusterItemInfoWindowClickListener (p0);
		}

		IntPtr id_setOnClusterItemInfoWindowClickListener;
		/// <summary>
		/// Same local-reference lifetime as the other setters. The reference is deleted in finally
		/// even if the call throws.
		/// </summary>
		public unsafe void SetOnClusterItemInfoWindowClickListener (global::Com.Google.Maps.Android.Clustering.ClusterManager.IOnClusterItemInfoWindowClickListener p0)
		{
			if (id_setOnClusterItemInfoWindowClickListener == IntPtr.Zero)
				id_setOnClusterItemInfoWindowClickListener = JNIEnv.GetMethodID (class_ref, "setOnClusterItemInfoWindowClickListener", "(Lcom/google/maps/android/clustering/ClusterManager$OnClusterItemInfoWindowClickListener;)V");
			IntPtr native_p0 = JNIEnv.ToLocalJniHandle (p0);
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_p0);
				JNIEnv.CallVoidMethod (Handle, id_setOnClusterItemInfoWindowClickListener, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		static Delegate cb_setOnClusterItemInfoWindowLongClickListener;
		static Delegate GetSetOnClusterItemInfoWindowLongClickListener_Lcom_google_maps_android_clustering_ClusterManager_OnClusterItemInfoWindowLongClickListener_Handler ()
		{
			if (cb_setOnClusterItemInfoWindowLongClickListener == null)
				cb_setOnClusterItemInfoWindowLongClickListener = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPL_V (n_SetOnClusterItemInfoWindowLongClickListener_Lcom_google_maps_android_clustering_ClusterManager_OnClusterItemInfoWindowLongClickListener_));
			return cb_setOnClusterItemInfoWindowLongClickListener;
		}

		/// <summary>
		/// This is the sixth listener handler, and it follows the same pattern as the five before
		/// it.
		/// </summary>
		static void n_SetOnClusterItemInfoWindowLongClickListener_Lcom_google_maps_android_clustering_ClusterManager_OnClusterItemInfoWindowLongClickListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			var __this = Java.Lang.Object.GetObject<IClusterRenderer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var p0 = Java.Lang.Object.GetObject<global::Com.Google.Maps.Android.Clustering.ClusterManager.IOnClusterItemInfoWindowLongClickListener> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.SetOnClusterItemInfoWindowLongClickListener (p0);
		}

		IntPtr id_setOnClusterItemInfoWindowLongClickListener;
		/// <summary>
		/// Passes the item info-window long-click listener to Java, building a one-element argument
		/// array on the stack.
		/// </summary>
		public unsafe void SetOnClusterItemInfoWindowLongClickListener (global::Com.Google.Maps.Android.Clustering.ClusterManager.IOnClusterItemInfoWindowLongClickListener p0)
		{
			if (id_setOnClusterItemInfoWindowLongClickListener == IntPtr.Zero)
				id_setOnClusterItemInfoWindowLongClickListener = JNIEnv.GetMethodID (class_ref, "setOnClusterItemInfoWindowLongClickListener", "(Lcom/google/maps/android/clustering/ClusterManager$OnClusterItemInfoWindowLongClickListener;)V");
			IntPtr native_p0 = JNIEnv.ToLocalJniHandle (p0);
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_p0);
				JNIEnv.CallVoidMethod (Handle, id_setOnClusterItemInfoWindowLongClickListener, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		static Delegate cb_onAdd;
		static Delegate GetOnAddHandler ()
		{
			if (cb_onAdd == null)
				cb_onAdd = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_V (n_OnAdd));
			return cb_onAdd;
		}

		/// <summary>
		/// A no-argument Java call that is forwarded directly to the managed renderer's OnAdd.
		/// </summary>
		static void n_OnAdd (IntPtr jnienv, IntPtr native__this)
		{
			var __this = Java.Lang.Object.GetObject<IClusterRenderer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.OnAdd ();
		}

		IntPtr id_onAdd;
		/// <summary>
		/// No arguments are sent, so the call needs only the cached method ID and the object
		/// handle.
		/// </summary>
		public void OnAdd ()
		{
			if (id_onAdd == IntPtr.Zero)
				id_onAdd = JNIEnv.GetMethodID (class_ref, "onAdd", "()V");
			JNIEnv.CallVoidMethod (Handle, id_onAdd);
		}

		static Delegate cb_onClustersChanged;
		static Delegate GetOnClustersChanged_Ljava_util_Set_Handler ()
		{
			if (cb_onClustersChanged == null)
				cb_onClustersChanged = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPL_V (n_OnClustersChanged_Ljava_util_Set_));
			return cb_onClustersChanged;
		}

		/// <summary>
		/// The incoming Java Set is wrapped as a managed collection without taking ownership of its
		/// reference.
		/// </summary>
		static void n_OnClustersChanged_Ljava_util_Set_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			var __this = Java.Lang.Object.GetObject<IClusterRenderer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var p0 = JavaSet.FromJniHandle (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.OnClustersChanged (p0);
		}

		IntPtr id_onClustersChanged;
		/// <summary>
		/// JavaSet.ToLocalJniHandle turns the managed collection into a Java Set reference to match
		/// the "(Ljava/util/Set;)V" signature. The finally block deletes that reference after the
		/// call.
		/// </summary>
		public unsafe void OnClustersChanged (global::System.Collections.ICollection p0)
		{
			if (id_onClustersChanged == IntPtr.Zero)
				id_onClustersChanged = JNIEnv.GetMethodID (class_ref, "onClustersChanged", "(Ljava/util/Set;)V");
			IntPtr native_p0 = JavaSet.ToLocalJniHandle (p0);
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_p0);
				JNIEnv.CallVoidMethod (Handle, id_onClustersChanged, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		static Delegate cb_onRemove;
		static Delegate GetOnRemoveHandler ()
		{
			if (cb_onRemove == null)
				cb_onRemove = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_V (n_OnRemove));
			return cb_onRemove;
		}

		/// <summary>
		/// Forwards a Java onRemove call to the managed renderer. Like OnAdd, it carries no data.
		/// </summary>
		static void n_OnRemove (IntPtr jnienv, IntPtr native__this)
		{
			var __this = Java.Lang.Object.GetObject<IClusterRenderer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.OnRemove ();
		}

		IntPtr id_onRemove;
		/// <summary>
		/// A void call with no arguments. The ID is resolved on first use and reused for later
		/// calls on this instance.
		/// </summary>
		public void OnRemove ()
		{
			if (id_onRemove == IntPtr.Zero)
				id_onRemove = JNIEnv.GetMethodID (class_ref, "onRemove", "()V");
			JNIEnv.CallVoidMethod (Handle, id_onRemove);
		}
	}
}
