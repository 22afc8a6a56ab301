/*
 * Wraps a Java cluster object so .NET code can create one around a center point, read its items,
 * position and item count, and add or remove items. Every call goes through JNI using the shared
 * `_members` table, with methods looked up by "name.signature" strings. Calls run in two
 * directions. The public members invoke the Java methods virtually, while the static `n_*` thunks,
 * reached through cached delegates named in the `Register` attributes, let calls coming from Java
 * land on .NET overrides. Arguments become local JNI references that are released in `finally`
 * blocks, and returned references pass their ownership to the wrapper that is handed back.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Android.Runtime;
using Android.Gms.Maps.Model;
using Java.Interop;

namespace Com.Google.Maps.Android.Clustering.Algo {
	/// <summary>
	///     StaticCluster
	/// </summary>
	// Metadata.xml XPath class reference: path="/api/package[@name='com.google.maps.android.clustering.algo']/class[@name='StaticCluster']"
	[global::Android.Runtime.Register("com/google/maps/android/clustering/algo/StaticCluster", DoNotGenerateAcw=true)]
	[global::Java.Interop.JavaTypeParameters (new string[]{"T extends com.google.maps.android.clustering.ClusterItem"})]
	public class StaticCluster : global::Java.Lang.Object, global::Com.Google.Maps.Android.Clustering.ICluster {

		// Single per-type lookup table tied to the Java class name. Every constructor, getter and
		// method below resolves its Java member through it, so the class string must match the
		// `Register` attribute above.
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/google/maps/android/clustering/algo/StaticCluster", typeof (StaticCluster));

		// Raw JNI handle of the Java class, read from the same `_members` table.
		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		// Hands the base `Java.Lang.Object` this class's member table, so inherited plumbing
		// resolves members against the Java `StaticCluster` class and not a base class.
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		// `ThresholdClass` and `ThresholdType` report this binding's Java class and .NET type to
		// the base runtime, which compares them against an instance's actual type when deciding
		// how to dispatch.
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		// Used when an existing Java instance is wrapped; `transfer` says whether this wrapper
		// takes over the given reference or only borrows it.
		protected StaticCluster (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

        /// <summary>
        ///     StaticCluster constructor
        /// </summary>
		[Register (".ctor", "(Lcom/google/android/gms/maps/model/LatLng;)V", "")]
		public unsafe StaticCluster (global::Android.Gms.Maps.Model.LatLng center) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
			// A non-zero handle at this point means the Java object already exists and this
			// constructor is running to attach a .NET peer to it. Returning here keeps a second
			// Java instance from being created.
			if (Handle != IntPtr.Zero)
				return;
				
			// A null `center` is passed to Java as a null reference (`IntPtr.Zero`). The `finally`
			// keeps the `center` wrapper and its handle alive until the JNI constructor call has
			// returned.
			try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue ((center == null) ? IntPtr.Zero : center.Handle);
        			// Passing this object's runtime type lets a .NET subclass be created as its
        			// matching Java type instead of the plain base class.
        			var __r = _members.InstanceMethods.StartCreateInstance ("(Lcom/google/android/gms/maps/model/LatLng;)V", GetType (), __args);
        			// The handle must be attached before `FinishCreateInstance` runs the Java
        			// constructor, so that any call back into .NET during construction finds this
        			// peer.
        			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
					_members.InstanceMethods.FinishCreateInstance ("(Lcom/google/android/gms/maps/model/LatLng;)V", this, __args);
				} finally {
                    global::System.GC.KeepAlive (center);
				}
		}

		// Delegate for Java-to-.NET calls of `getItems`, built on first request and reused
		// afterwards. `GetGetItemsHandler` is referenced only by name from the `Register`
		// attribute, which is why the unused-member warning is switched off around it.
		static Delegate cb_getItems;
#pragma warning disable 0169
		static Delegate GetGetItemsHandler ()
		{
			if (cb_getItems == null)
				cb_getItems = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetItems);
			return cb_getItems;
		}

		// Finds the .NET peer for the Java `this` without taking over its reference
		// (`DoNotTransfer`), then reads the virtual `Items`, so a .NET override is what Java sees.
		// The result is converted to a fresh local reference for Java to receive.
		static IntPtr n_GetItems (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Google.Maps.Android.Clustering.Algo.StaticCluster __this = global::Java.Lang.Object.GetObject<global::Com.Google.Maps.Android.Clustering.Algo.StaticCluster> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return global::Android.Runtime.JavaCollection.ToLocalJniHandle (__this.Items);
		}
#pragma warning restore 0169

		public virtual unsafe global::System.Collections.ICollection Items {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.google.maps.android.clustering.algo']/class[@name='StaticCluster']/method[@name='getItems' and count(parameter)=0]"
			[Register ("getItems", "()Ljava/util/Collection;", "GetGetItemsHandler")]
			get {
				const string __id = "getItems.()Ljava/util/Collection;";
				
		try {

					// No arguments, so `null` is passed. The returned local reference is handed to
					// the wrapper collection (`TransferLocalRef`), which then owns it; the caller
					// has nothing to release.
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					return global::Android.Runtime.JavaCollection.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		} finally {
		}
							}
		}

		static Delegate cb_getPosition;
#pragma warning disable 0169
		static Delegate GetGetPositionHandler ()
		{
			if (cb_getPosition == null)
				cb_getPosition = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetPosition);
			return cb_getPosition;
		}

		static IntPtr n_GetPosition (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Google.Maps.Android.Clustering.Algo.StaticCluster __this = global::Java.Lang.Object.GetObject<global::Com.Google.Maps.Android.Clustering.Algo.StaticCluster> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Same reverse-call pattern as `n_GetItems`: the virtual `Position` is read and turned
			// into a local reference for Java.
			return JNIEnv.ToLocalJniHandle (__this.Position);
		}
#pragma warning restore 0169

		public virtual unsafe global::Android.Gms.Maps.Model.LatLng Position {
            /// <summary>
            ///     Position of this cluster.
            /// </summary>
			// Metadata.xml XPath method reference: path="/api/package[@name='com.google.maps.android.clustering.algo']/class[@name='StaticCluster']/method[@name='getPosition' and count(parameter)=0]"
			[Register ("getPosition", "()Lcom/google/android/gms/maps/model/LatLng;", "GetGetPositionHandler")]
			get {
				const string __id = "getPosition.()Lcom/google/android/gms/maps/model/LatLng;";
				
		try {

					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					// The local reference returned by Java is taken over by the `LatLng` wrapper
					// that `GetObject` returns.
					return global::Java.Lang.Object.GetObject<global::Android.Gms.Maps.Model.LatLng> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		} finally {
		}
							}
		}

		static Delegate cb_getSize;
#pragma warning disable 0169
		static Delegate GetGetSizeHandler ()
		{
			if (cb_getSize == null)
				cb_getSize = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I) n_GetSize);
			return cb_getSize;
		}

		static int n_GetSize (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Google.Maps.Android.Clustering.Algo.StaticCluster __this = global::Java.Lang.Object.GetObject<global::Com.Google.Maps.Android.Clustering.Algo.StaticCluster> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.Size;
		}
#pragma warning restore 0169

		public virtual unsafe int Size {
            /// <summary>
            ///     get the num of items in this cluster
            /// </summary>
			// Metadata.xml XPath method reference: path="/api/package[@name='com.google.maps.android.clustering.algo']/class[@name='StaticCluster']/method[@name='getSize' and count(parameter)=0]"
			[Register ("getSize", "()I", "GetGetSizeHandler")]
			get {
				const string __id = "getSize.()I";
				
		try {

					// The count comes back as a plain `int`, so there is no reference to take over
					// or release.
					return _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
		} finally {
		}
							}
		}

		static Delegate cb_add_Lcom_google_maps_android_clustering_ClusterItem_;
#pragma warning disable 0169
		static Delegate GetAdd_Lcom_google_maps_android_clustering_ClusterItem_Handler ()
		{
			if (cb_add_Lcom_google_maps_android_clustering_ClusterItem_ == null)
				cb_add_Lcom_google_maps_android_clustering_ClusterItem_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_Z) n_Add_Lcom_google_maps_android_clustering_ClusterItem_);
			return cb_add_Lcom_google_maps_android_clustering_ClusterItem_;
		}

		// Java calls `add` on an instance with a .NET peer. Both the cluster and the item are
		// looked up without taking over their references, and the virtual `Add` decides the
		// boolean returned to Java.
		static bool n_Add_Lcom_google_maps_android_clustering_ClusterItem_ (IntPtr jnienv, IntPtr native__this, IntPtr native_t)
		{
			global::Com.Google.Maps.Android.Clustering.Algo.StaticCluster __this = global::Java.Lang.Object.GetObject<global::Com.Google.Maps.Android.Clustering.Algo.StaticCluster> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Java.Lang.Object p0 = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (native_t, JniHandleOwnership.DoNotTransfer);
			return __this.Add (p0);
		}
#pragma warning restore 0169

        /// <summary>
        ///     Add an object t into this cluster
        /// </summary>
		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.maps.android.clustering.algo']/class[@name='StaticCluster']/method[@name='add' and count(parameter)=1 and parameter[1][@type='T']]"
		[Register ("add", "(Lcom/google/maps/android/clustering/ClusterItem;)Z", "GetAdd_Lcom_google_maps_android_clustering_ClusterItem_Handler")]
		public virtual unsafe bool Add (Java.Lang.Object t)
		{
			const string __id = "add.(Lcom/google/maps/android/clustering/ClusterItem;)Z";

            // A local reference is made for the item so it can be passed as the single JNI
            // argument. The `finally` deletes it after the call, so repeated adds do not pile up
            // local references, and keeps `t` alive until Java has returned.
            var native_t = JNIEnv.ToLocalJniHandle (t);	

			try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_t);
					
					return _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, __args);
				} finally {
					JNIEnv.DeleteLocalRef (native_t);
                    GC.KeepAlive (t);
				}
		}

		static Delegate cb_remove_Lcom_google_maps_android_clustering_ClusterItem_;
#pragma warning disable 0169
		static Delegate GetRemove_Lcom_google_maps_android_clustering_ClusterItem_Handler ()
		{
			if (cb_remove_Lcom_google_maps_android_clustering_ClusterItem_ == null)
				cb_remove_Lcom_google_maps_android_clustering_ClusterItem_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_Z) n_Remove_Lcom_google_maps_android_clustering_ClusterItem_);
			return cb_remove_Lcom_google_maps_android_clustering_ClusterItem_;
		}

		// Mirror of `n_Add` for `remove`: the .NET `Remove` override's boolean result goes back to
		// Java.
		static bool n_Remove_Lcom_google_maps_android_clustering_ClusterItem_ (IntPtr jnienv, IntPtr native__this, IntPtr native_t)
		{
			global::Com.Google.Maps.Android.Clustering.Algo.StaticCluster __this = global::Java.Lang.Object.GetObject<global::Com.Google.Maps.Android.Clustering.Algo.StaticCluster> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Java.Lang.Object p0 = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (native_t, JniHandleOwnership.DoNotTransfer);
			return __this.Remove (p0);
		}
#pragma warning restore 0169

        /// <summary>
        ///     Remove an object t from this cluster if its present in the cluster. Returns boolean representing whether the deletion was successful or not.
        /// </summary>
		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.maps.android.clustering.algo']/class[@name='StaticCluster']/method[@name='remove' and count(parameter)=1 and parameter[1][@type='T']]"
		[Register ("remove", "(Lcom/google/maps/android/clustering/ClusterItem;)Z", "GetRemove_Lcom_google_maps_android_clustering_ClusterItem_Handler")]
		public virtual unsafe bool Remove (Java.Lang.Object t)
		{
			const string __id = "remove.(Lcom/google/maps/android/clustering/ClusterItem;)Z";

            // Same reference handling as `Add`. The boolean returned is whatever the Java `remove`
            // reports.
            var native_t = JNIEnv.ToLocalJniHandle (t);	

			try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_t);
					
					return _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, __args);
				} finally {
					JNIEnv.DeleteLocalRef (native_t);
                    GC.KeepAlive (t);
				}
		}

	}
}
