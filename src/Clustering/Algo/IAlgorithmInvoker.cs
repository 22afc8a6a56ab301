/*
 * Wraps a Java object that implements the Algorithm interface so that managed code can call it
 * through IAlgorithm. Each outbound member looks up its Java method ID once per wrapper, against
 * the object's own class, and calls it through JNIEnv, converting arguments and results between
 * managed values and JNI references. The static n_ methods go the other way: each one receives a
 * Java this pointer, finds the managed IAlgorithm behind it and forwards the call. The matching
 * handler getters create one marshalling delegate per method and cache it. The constructor must
 * run Validate first, and it must hold the class reference that every method-ID lookup uses until
 * Dispose releases it.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Google.Maps.Android.Clustering.Algo {
	[Register ("com/google/maps/android/clustering/algo/Algorithm", DoNotGenerateAcw=true)]
	internal class IAlgorithmInvoker : Java.Lang.Object, IAlgorithm {

		/// <summary>
		/// The peer members are bound to the Java interface name. java_class_ref resolves that
		/// interface, and this file uses it only for the instance check in Validate.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/google/maps/android/clustering/algo/Algorithm", typeof (IAlgorithmInvoker));

		static IntPtr java_class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		public override JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Returns the wrapped object's concrete class rather than the interface class.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// A global reference to the runtime class of the wrapped object. The constructor sets it
		/// and Dispose releases it, and every GetMethodID call below resolves against it.
		/// </summary>
		IntPtr class_ref;

		/// <summary>
		/// Validate is evaluated as the base-constructor argument, so a handle whose object does
		/// not implement Algorithm throws InvalidCastException before the wrapper takes ownership
		/// or stores any state.
		/// </summary>
		static IntPtr Validate (IntPtr handle)
		{
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						JNIEnv.GetClassNameFromInstance (handle), "com.google.maps.android.clustering.algo.Algorithm"));
			return handle;
		}

		/// <summary>
		/// The class reference is deleted only while it is non-zero, and it is zeroed afterwards,
		/// so a second Dispose skips the delete. The base call then disposes the object handle
		/// itself.
		/// </summary>
		protected override void Dispose (bool disposing)
		{
			if (class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (class_ref);
			class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		/// <summary>
		/// GetObjectClass returns a local reference, which is valid only in the current JNI frame.
		/// It is promoted to a global reference so it outlives this call, and the local one is
		/// deleted at once so it does not take up a local-reference slot.
		/// </summary>
		public IAlgorithmInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
			class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		/// <summary>
		/// The delegate is created on the first request and then reused from the static field.
		/// Every cb_ field and handler getter below follows the same pattern.
		/// </summary>
		static Delegate cb_getItems;
		static Delegate GetGetItemsHandler ()
		{
			if (cb_getItems == null)
				cb_getItems = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_L (n_GetItems));
			return cb_getItems;
		}

		/// <summary>
		/// DoNotTransfer is used because the this reference belongs to the Java caller. The managed
		/// Items collection is turned into a new local Java reference, which is returned to that
		/// caller.
		/// </summary>
		static IntPtr n_GetItems (IntPtr jnienv, IntPtr native__this)
		{
			var __this = Java.Lang.Object.GetObject<IAlgorithm> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JavaCollection.ToLocalJniHandle (__this.Items);
		}

		/// <summary>
		/// The ID stays zero until the first call on this instance and is cached per instance,
		/// because class_ref can differ from one wrapped object to another.
		/// </summary>
		IntPtr id_getItems;
		public global::System.Collections.ICollection Items {
			get {
				if (id_getItems == IntPtr.Zero)
					id_getItems = JNIEnv.GetMethodID (class_ref, "getItems", "()Ljava/util/Collection;");
				// TransferLocalRef makes the returned collection wrapper own the local reference
				// produced by the call.
				return JavaCollection.FromJniHandle (JNIEnv.CallObjectMethod (Handle, id_getItems), JniHandleOwnership.TransferLocalRef);
			}
		}

		static Delegate cb_getMaxDistanceBetweenClusteredItems;
		static Delegate GetGetMaxDistanceBetweenClusteredItemsHandler ()
		{
			if (cb_getMaxDistanceBetweenClusteredItems == null)
				cb_getMaxDistanceBetweenClusteredItems = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_I (n_GetMaxDistanceBetweenClusteredItems));
			return cb_getMaxDistanceBetweenClusteredItems;
		}

		/// <summary>
		/// The Java int getter maps straight onto the managed property getter, so no conversion is
		/// needed.
		/// </summary>
		static int n_GetMaxDistanceBetweenClusteredItems (IntPtr jnienv, IntPtr native__this)
		{
			var __this = Java.Lang.Object.GetObject<IAlgorithm> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.MaxDistanceBetweenClusteredItems;
		}

		/// <summary>
		/// Only the getter uses this ID. The setter resolves and caches its own,
		/// id_setMaxDistanceBetweenClusteredItems.
		/// </summary>
		IntPtr id_getMaxDistanceBetweenClusteredItems;
		static Delegate cb_setMaxDistanceBetweenClusteredItems;
		static Delegate GetSetMaxDistanceBetweenClusteredItems_IHandler ()
		{
			if (cb_setMaxDistanceBetweenClusteredItems == null)
				cb_setMaxDistanceBetweenClusteredItems = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPI_V (n_SetMaxDistanceBetweenClusteredItems_I));
			return cb_setMaxDistanceBetweenClusteredItems;
		}

		static void n_SetMaxDistanceBetweenClusteredItems_I (IntPtr jnienv, IntPtr native__this, int value)
		{
			var __this = Java.Lang.Object.GetObject<IAlgorithm> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.MaxDistanceBetweenClusteredItems = value;
		}

		IntPtr id_setMaxDistanceBetweenClusteredItems;
		/// <summary>
		/// The property is marked unsafe because the setter builds its JNI argument array with
		/// stackalloc.
		/// </summary>
		public unsafe int MaxDistanceBetweenClusteredItems {
			get {
				if (id_getMaxDistanceBetweenClusteredItems == IntPtr.Zero)
					id_getMaxDistanceBetweenClusteredItems = JNIEnv.GetMethodID (class_ref, "getMaxDistanceBetweenClusteredItems", "()I");
				return JNIEnv.CallIntMethod (Handle, id_getMaxDistanceBetweenClusteredItems);
			}
			set {
				if (id_setMaxDistanceBetweenClusteredItems == IntPtr.Zero)
					id_setMaxDistanceBetweenClusteredItems = JNIEnv.GetMethodID (class_ref, "setMaxDistanceBetweenClusteredItems", "(I)V");
				// The one-element argument array lives on the stack for this call only. It holds
				// the int value as a JValue.
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (value);
				JNIEnv.CallVoidMethod (Handle, id_setMaxDistanceBetweenClusteredItems, __args);
			}
		}

		static Delegate cb_addItem;
		static Delegate GetAddItem_Lcom_google_maps_android_clustering_ClusterItem_Handler ()
		{
			if (cb_addItem == null)
				cb_addItem = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPL_Z (n_AddItem_Lcom_google_maps_android_clustering_ClusterItem_));
			return cb_addItem;
		}

		static bool n_AddItem_Lcom_google_maps_android_clustering_ClusterItem_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			var __this = Java.Lang.Object.GetObject<IAlgorithm> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The item is wrapped as a plain Java.Lang.Object, not as a cluster-item type, to
			// match the managed AddItem signature.
			var p0 = Java.Lang.Object.GetObject<Java.Lang.Object> (native_p0, JniHandleOwnership.DoNotTransfer);
			return __this.AddItem (p0);
		}

		IntPtr id_addItem;
		/// <summary>
		/// The item is turned into a local reference for the call. The finally block deletes that
		/// reference whether the call returns or throws, so repeated calls do not pile up local
		/// references.
		/// </summary>
		public unsafe bool AddItem (Java.Lang.Object p0)
		{
			if (id_addItem == IntPtr.Zero)
				id_addItem = JNIEnv.GetMethodID (class_ref, "addItem", "(Lcom/google/maps/android/clustering/ClusterItem;)Z");
			IntPtr native_p0 = JNIEnv.ToLocalJniHandle (p0);
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_p0);
				return JNIEnv.CallBooleanMethod (Handle, id_addItem, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		static Delegate cb_addItems;
		static Delegate GetAddItems_Ljava_util_Collection_Handler ()
		{
			if (cb_addItems == null)
				cb_addItems = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPL_Z (n_AddItems_Ljava_util_Collection_));
			return cb_addItems;
		}

		static bool n_AddItems_Ljava_util_Collection_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			var __this = Java.Lang.Object.GetObject<IAlgorithm> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The incoming Java collection is wrapped without taking ownership, because the Java
			// caller still owns the reference.
			var p0 = JavaCollection.FromJniHandle (native_p0, JniHandleOwnership.DoNotTransfer);
			return __this.AddItems (p0);
		}

		IntPtr id_addItems;
		/// <summary>
		/// Same shape as AddItem, but JavaCollection.ToLocalJniHandle turns the managed collection
		/// into a Java collection reference. With Program's three places, Java receives a
		/// collection of those three peers.
		/// </summary>
		public unsafe bool AddItems (global::System.Collections.ICollection p0)
		{
			if (id_addItems == IntPtr.Zero)
				id_addItems = JNIEnv.GetMethodID (class_ref, "addItems", "(Ljava/util/Collection;)Z");
			IntPtr native_p0 = JavaCollection.ToLocalJniHandle (p0);
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_p0);
				return JNIEnv.CallBooleanMethod (Handle, id_addItems, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		static Delegate cb_clearItems;
		static Delegate GetClearItemsHandler ()
		{
			if (cb_clearItems == null)
				cb_clearItems = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_V (n_ClearItems));
			return cb_clearItems;
		}

		static void n_ClearItems (IntPtr jnienv, IntPtr native__this)
		{
			var __this = Java.Lang.Object.GetObject<IAlgorithm> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.ClearItems ();
		}

		IntPtr id_clearItems;
		/// <summary>
		/// The Java method takes no arguments, so no JValue array is built.
		/// </summary>
		public void ClearItems ()
		{
			if (id_clearItems == IntPtr.Zero)
				id_clearItems = JNIEnv.GetMethodID (class_ref, "clearItems", "()V");
			JNIEnv.CallVoidMethod (Handle, id_clearItems);
		}

		static Delegate cb_getClusters;
		static Delegate GetGetClusters_FHandler ()
		{
			if (cb_getClusters == null)
				cb_getClusters = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPF_L (n_GetClusters_F));
			return cb_getClusters;
		}

		/// <summary>
		/// The managed result is turned into a Java Set with JavaSet, which matches the
		/// "Ljava/util/Set;" return type in the signature.
		/// </summary>
		static IntPtr n_GetClusters_F (IntPtr jnienv, IntPtr native__this, float p0)
		{
			var __this = Java.Lang.Object.GetObject<IAlgorithm> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JavaSet.ToLocalJniHandle (__this.GetClusters (p0));
		}

		IntPtr id_getClusters;
		/// <summary>
		/// The float zoom travels as a JValue. The returned Java Set is wrapped as an ICollection
		/// that owns its local reference, and Program enumerates that collection as ICluster
		/// values.
		/// </summary>
		public unsafe global::System.Collections.ICollection GetClusters (float p0)
		{
			if (id_getClusters == IntPtr.Zero)
				id_getClusters = JNIEnv.GetMethodID (class_ref, "getClusters", "(F)Ljava/util/Set;");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			return JavaSet.FromJniHandle (JNIEnv.CallObjectMethod (Handle, id_getClusters, __args), JniHandleOwnership.TransferLocalRef);
		}

		static Delegate cb_lock;
		static Delegate GetLockHandler ()
		{
			if (cb_lock == null)
				cb_lock = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_V (n_Lock));
			return cb_lock;
		}

		static void n_Lock (IntPtr jnienv, IntPtr native__this)
		{
			var __this = Java.Lang.Object.GetObject<IAlgorithm> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.Lock ();
		}

		IntPtr id_lock;
		/// <summary>
		/// Calls the Java lock method with no arguments. This wrapper does not check whether a
		/// matching Unlock follows.
		/// </summary>
		public void Lock ()
		{
			if (id_lock == IntPtr.Zero)
				id_lock = JNIEnv.GetMethodID (class_ref, "lock", "()V");
			JNIEnv.CallVoidMethod (Handle, id_lock);
		}

		static Delegate cb_removeItem;
		static Delegate GetRemoveItem_Lcom_google_maps_android_clustering_ClusterItem_Handler ()
		{
			if (cb_removeItem == null)
				cb_removeItem = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPL_Z (n_RemoveItem_Lcom_google_maps_android_clustering_ClusterItem_));
			return cb_removeItem;
		}

		static bool n_RemoveItem_Lcom_google_maps_android_clustering_ClusterItem_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			var __this = Java.Lang.Object.GetObject<IAlgorithm> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var p0 = Java.Lang.Object.GetObject<Java.Lang.Object> (native_p0, JniHandleOwnership.DoNotTransfer);
			return __this.RemoveItem (p0);
		}

		IntPtr id_removeItem;
		/// <summary>
		/// Same reference handling as AddItem: a local reference for the argument, deleted in
		/// finally.
		/// </summary>
		public unsafe bool RemoveItem (Java.Lang.Object p0)
		{
			if (id_removeItem == IntPtr.Zero)
				id_removeItem = JNIEnv.GetMethodID (class_ref, "removeItem", "(Lcom/google/maps/android/clustering/ClusterItem;)Z");
			IntPtr native_p0 = JNIEnv.ToLocalJniHandle (p0);
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_p0);
				return JNIEnv.CallBooleanMethod (Handle, id_removeItem, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		static Delegate cb_removeItems;
		static Delegate GetRemoveItems_Ljava_util_Collection_Handler ()
		{
			if (cb_removeItems == null)
				cb_removeItems = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPL_Z (n_RemoveItems_Ljava_util_Collection_));
			return cb_removeItems;
		}

		static bool n_RemoveItems_Ljava_util_Collection_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			var __this = Java.Lang.Object.GetObject<IAlgorithm> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var p0 = JavaCollection.FromJniHandle (native_p0, JniHandleOwnership.DoNotTransfer);
			return __this.RemoveItems (p0);
		}

		IntPtr id_removeItems;
		/// <summary>
		/// Same shape as AddItems, with the collection passed to the Java removeItems method.
		/// </summary>
		public unsafe bool RemoveItems (global::System.Collections.ICollection p0)
		{
			if (id_removeItems == IntPtr.Zero)
				id_removeItems = JNIEnv.GetMethodID (class_ref, "removeItems", "(Ljava/util/Collection;)Z");
			IntPtr native_p0 = JavaCollection.ToLocalJniHandle (p0);
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_p0);
				return JNIEnv.CallBooleanMethod (Handle, id_removeItems, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		static Delegate cb_unlock;
		static Delegate GetUnlockHandler ()
		{
			if (cb_unlock == null)
				cb_unlock = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_V (n_Unlock));
			return cb_unlock;
		}

		static void n_Unlock (IntPtr jnienv, IntPtr native__this)
		{
			var __this = Java.Lang.Object.GetObject<IAlgorithm> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.Unlock ();
		}

		IntPtr id_unlock;
		/// <summary>
		/// Calls the Java unlock method with no arguments, with the same per-instance ID caching as
		/// Lock.
		/// </summary>
		public void Unlock ()
		{
			if (id_unlock == IntPtr.Zero)
				id_unlock = JNIEnv.GetMethodID (class_ref, "unlock", "()V");
			JNIEnv.CallVoidMethod (Handle, id_unlock);
		}

		static Delegate cb_updateItem;
		static Delegate GetUpdateItem_Lcom_google_maps_android_clustering_ClusterItem_Handler ()
		{
			if (cb_updateItem == null)
				cb_updateItem = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPL_Z (n_UpdateItem_Lcom_google_maps_android_clustering_ClusterItem_));
			return cb_updateItem;
		}

		static bool n_UpdateItem_Lcom_google_maps_android_clustering_ClusterItem_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			var __this = Java.Lang.Object.GetObject<IAlgorithm> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var p0 = Java.Lang.Object.GetObject<Java.Lang.Object> (native_p0, JniHandleOwnership.DoNotTransfer);
			return __this.UpdateItem (p0);
		}

		IntPtr id_updateItem;
		/// <summary>
		/// Same reference handling as AddItem. The boolean result comes straight from the Java
		/// updateItem call.
		/// </summary>
		public unsafe bool UpdateItem (Java.Lang.Object p0)
		{
			if (id_updateItem == IntPtr.Zero)
				id_updateItem = JNIEnv.GetMethodID (class_ref, "updateItem", "(Lcom/google/maps/android/clustering/ClusterItem;)Z");
			IntPtr native_p0 = JNIEnv.ToLocalJniHandle (p0);
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_p0);
				return JNIEnv.CallBooleanMethod (Handle, id_updateItem, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}
	}
}
