/*
 * Base binding for data-layer geometry, exposing a type string and the underlying geometry value.
 * `IDataPolygon` builds on it with polygon coordinates.
 */
namespace Com.Google.Maps.Android.Data {
	/// <summary>
	///     An interface for geometry classes.
	/// </summary>
	/// <remarks>
	///     <para>
	///         An interface for geometry classes.
	///     </para>
	///     <para>
	///         Java docs for 'com.google.maps.android.data.Geometry':
	///         https://googlemaps.github.io/android-maps-utils/javadoc/com/google/maps/android/data/Geometry.html
	///     </para>
	/// </remarks>
	[global::Android.Runtime.Register ("com/google/maps/android/data/Geometry", "", "Com.Google.Maps.Android.Data.IGeometryInvoker")]
	[global::Java.Interop.JavaTypeParameters (new string[]{"T"})]
	public interface IGeometry : global::Android.Runtime.IJavaObject {

		// The generic `T` is not carried into .NET, so this comes back as a plain
		// `Java.Lang.Object`. The caller must check and convert it to the concrete type it
		// expects.
		Java.Lang.Object GeometryObject {
            /// <summary>
            ///     Geometry object of the current geometry. Will return null if there is no geometry object.
            /// </summary>
            /// <remarks>
            ///     Geometry object of the current geometry. Will return null if there is no geometry object.
            /// </remarks>
			[global::Android.Runtime.Register ("getGeometryObject", "()Ljava/lang/Object;", "GetGetGeometryObjectHandler:Com.Google.Maps.Android.Data.IGeometryInvoker, Xamarin.Bindings.Google.Maps.Utils.Android")] get;
		}

		// Returned as a .NET string from `getGeometryType`. Callers can use it to choose how to
		// treat `GeometryObject`.
		string GeometryType {
            /// <summary>
            ///     Type of the current geometry
            /// </summary>
			[global::Android.Runtime.Register ("getGeometryType", "()Ljava/lang/String;", "GetGetGeometryTypeHandler:Com.Google.Maps.Android.Data.IGeometryInvoker, Xamarin.Bindings.Google.Maps.Utils.Android")] get;
		}
	}
}
