/*
 * Declares the managed type for the Java ClusterManager class. It also declares six nested
 * listener interfaces with no members, which the renderer wrapper uses as parameter types. Its
 * peer members and class handle both resolve to the ClusterManager class itself. An instance can
 * be made only from an existing Java reference, through the single protected constructor.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Google.Maps.Android.Clustering {
	/// <summary>
	/// DoNotGenerateAcw means no Java callable wrapper is produced for this type.
	/// JavaTypeParameters records the bound on the Java type parameter T.
	/// </summary>
	[global::Android.Runtime.Register ("com/google/maps/android/clustering/ClusterManager", DoNotGenerateAcw=true)]
	[global::Java.Interop.JavaTypeParameters (new string[]{"T extends com.google.maps.android.clustering.ClusterItem"})]
	public class ClusterManager : global::Java.Lang.Object {

		// Like the five listener interfaces after it, this one has no members here. It only types
		// the listener arguments passed to and from the renderer's setters.
		[global::Android.Runtime.Register ("com/google/maps/android/clustering/ClusterManager$OnClusterClickListener")]
		public interface IOnClusterClickListener : global::Android.Runtime.IJavaObject {
		}

		[global::Android.Runtime.Register ("com/google/maps/android/clustering/ClusterManager$OnClusterInfoWindowClickListener")]
		public interface IOnClusterInfoWindowClickListener : global::Android.Runtime.IJavaObject {
		}

		[global::Android.Runtime.Register ("com/google/maps/android/clustering/ClusterManager$OnClusterInfoWindowLongClickListener")]
		public interface IOnClusterInfoWindowLongClickListener : global::Android.Runtime.IJavaObject {
		}

		[global::Android.Runtime.Register ("com/google/maps/android/clustering/ClusterManager$OnClusterItemClickListener")]
		public interface IOnClusterItemClickListener : global::Android.Runtime.IJavaObject {
		}

		[global::Android.Runtime.Register ("com/google/maps/android/clustering/ClusterManager$OnClusterItemInfoWindowClickListener")]
		public interface IOnClusterItemInfoWindowClickListener : global::Android.Runtime.IJavaObject {
		}

		[global::Android.Runtime.Register ("com/google/maps/android/clustering/ClusterManager$OnClusterItemInfoWindowLongClickListener")]
		public interface IOnClusterItemInfoWindowLongClickListener : global::Android.Runtime.IJavaObject {
		}

		static readonly JniPeerMembers _members = new XAPeerMembers ("com/google/maps/android/clustering/ClusterManager", typeof (ClusterManager));

		// This handle is internal and static, so other code in the assembly can reach the
		// ClusterManager class without an instance.
		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			// Unlike the invoker classes, this returns the ClusterManager class itself rather than
			// an instance's runtime class.
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		// The transfer argument tells the base class whether to take over, copy or leave the given
		// reference. This is the only constructor in the type.
		protected ClusterManager (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}
	}
}
