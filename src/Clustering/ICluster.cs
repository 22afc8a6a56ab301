/*
 * Binding for the Java cluster interface, implemented by `StaticCluster`. Each getter's `Register`
 * attribute gives the Java method, its JNI signature and the handler on the named invoker type
 * used when a Java object is seen through this interface.
 */
using System.Collections;
using Android.Gms.Maps.Model;

namespace Com.Google.Maps.Android.Clustering {
	/// <summary>
	///     A collection of ClusterItems that are nearby each other.
	/// </summary>
	/// <remarks>
	///     <para>
	///         A collection of ClusterItems that are nearby each other.
	///     </para>
	/// </remarks>
	[global::Android.Runtime.Register ("com/google/maps/android/clustering/Cluster", "", "Com.Google.Maps.Android.Clustering.IClusterInvoker")]
	[global::Java.Interop.JavaTypeParameters (new string[]{"T extends com.google.maps.android.clustering.ClusterItem"})]
	public interface ICluster : global::Android.Runtime.IJavaObject {

		// Untyped `ICollection`, so the element type is not checked at compile time.
		global::System.Collections.ICollection Items {
			[global::Android.Runtime.Register ("getItems", "()Ljava/util/Collection;", "GetGetItemsHandler:Com.Google.Maps.Android.Clustering.IClusterInvoker, Xamarin.Bindings.Google.Maps.Utils.Android")] get;
		}

		global::Android.Gms.Maps.Model.LatLng Position {
            /// <summary>
            ///     Get position of this cluster.
            /// </summary>
			[global::Android.Runtime.Register ("getPosition", "()Lcom/google/android/gms/maps/model/LatLng;", "GetGetPositionHandler:Com.Google.Maps.Android.Clustering.IClusterInvoker, Xamarin.Bindings.Google.Maps.Utils.Android")] get;
		}

		// Read from Java through `getSize` each time, not from counting `Items` locally.
		int Size {
            /// <summary>
            ///     Get the number of items in this cluster.
            /// </summary>
			[global::Android.Runtime.Register ("getSize", "()I", "GetGetSizeHandler:Com.Google.Maps.Android.Clustering.IClusterInvoker, Xamarin.Bindings.Google.Maps.Utils.Android")] get;
		}
	}
}
