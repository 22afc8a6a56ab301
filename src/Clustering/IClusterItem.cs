/*
 * Binding for the Java interface a map marker type implements so it can be clustered. Position,
 * title and snippet are exposed as getters, each tied by its `Register` attribute to the matching
 * Java method and an invoker handler.
 */
using Android.Gms.Maps.Model;

namespace Com.Google.Maps.Android.Clustering {
	/// <summary>
	///     ClusterItem represents a marker on the map.
	/// </summary>
	/// <remarks>
	///     <para>
	///         ClusterItem represents a marker on the map.
	///     </para>
	///     <para>
	///         Java docs for 'com.google.maps.android.clustering.ClusterItem':
	///         https://developers.google.com/android/reference/com/google/maps/android/clustering/ClusterItem
	///     </para>
	/// </remarks>
	[global::Android.Runtime.Register ("com/google/maps/android/clustering/ClusterItem", "", "Com.Google.Maps.Android.Clustering.IClusterItemInvoker")]
	public interface IClusterItem : global::Android.Runtime.IJavaObject {

		/// <summary>
		/// Clusters group items by location, which is why a changing value here would leave an item
		/// grouped under a stale position.
		/// </summary>
		global::Android.Gms.Maps.Model.LatLng Position {
            /// <summary>
            ///     The position of this marker. This must always return the same value.
            /// </summary>
			[global::Android.Runtime.Register ("getPosition", "()Lcom/google/android/gms/maps/model/LatLng;", "GetGetPositionHandler:Com.Google.Maps.Android.Clustering.IClusterItemInvoker, Xamarin.Bindings.Google.Maps.Utils.Android")] get;
		}

		/// <summary>
		/// Marshaled from a Java string per the `()Ljava/lang/String;` signature, so a Java null
		/// arrives as a .NET null.
		/// </summary>
		string Snippet {
            /// <summary>
            ///     The snippet of this marker, or null if there is none.
            /// </summary>
			[global::Android.Runtime.Register ("getSnippet", "()Ljava/lang/String;", "GetGetSnippetHandler:Com.Google.Maps.Android.Clustering.IClusterItemInvoker, Xamarin.Bindings.Google.Maps.Utils.Android")] get;
		}

		/// <summary>
		/// Same string marshaling as `Snippet`. Callers that show it need to handle null.
		/// </summary>
		string Title {
            /// <summary>
            ///     The title of this marker, or null if there is none.
            /// </summary>
			[global::Android.Runtime.Register ("getTitle", "()Ljava/lang/String;", "GetGetTitleHandler:Com.Google.Maps.Android.Clustering.IClusterItemInvoker, Xamarin.Bindings.Google.Maps.Utils.Android")] get;
		}
	}
}
