/*
 * Binding for a polygon geometry read from a map data layer. It adds its outer ring and any inner
 * rings of `LatLng` points to the general `IGeometry` members.
 */
using System.Collections.Generic;

namespace Com.Google.Maps.Android.Data {
	/// <summary>
	///     Represents a data layer object for Polygon
	/// </summary>
	/// <remarks>
	///     <para>
	///         Represents a data layer object for Polygon
	///     </para>
	///     <para>
	///         Java docs for 'com.google.maps.android.data.DataPolygon':
	///         https://googlemaps.github.io/android-maps-utils/javadoc/com/google/maps/android/data/DataPolygon.html
	///     </para>
	/// </remarks>
	[global::Android.Runtime.Register ("com/google/maps/android/data/DataPolygon", "", "Com.Google.Maps.Android.Data.IDataPolygonInvoker")]
	[global::Java.Interop.JavaTypeParameters (new string[]{"T"})]
	public interface IDataPolygon : global::Android.Runtime.IJavaObject, global::Com.Google.Maps.Android.Data.IGeometry {

		// One inner list per inner boundary; a polygon with two inner boundaries yields a list of
		// `Count` 2, each holding its own ring of points.
		global::System.Collections.Generic.IList<global::System.Collections.Generic.IList<global::Android.Gms.Maps.Model.LatLng>> InnerBoundaryCoordinates {
            /// <summary>
            ///     Inner boundary coordinates of a polygon
            /// </summary>
			[global::Android.Runtime.Register ("getInnerBoundaryCoordinates", "()Ljava/util/List;", "GetGetInnerBoundaryCoordinatesHandler:Com.Google.Maps.Android.Data.IDataPolygonInvoker, Xamarin.Bindings.Google.Maps.Utils.Android")] get;
		}

		// A single flat list of points for the outer ring, unlike the nested inner boundaries.
		global::System.Collections.Generic.IList<global::Android.Gms.Maps.Model.LatLng> OuterBoundaryCoordinates {
            /// <summary>
            ///     Outer boundary coordinates of a polygon
            /// </summary>
			[global::Android.Runtime.Register ("getOuterBoundaryCoordinates", "()Ljava/util/List;", "GetGetOuterBoundaryCoordinatesHandler:Com.Google.Maps.Android.Data.IDataPolygonInvoker, Xamarin.Bindings.Google.Maps.Utils.Android")] get;
		}
	}
}
