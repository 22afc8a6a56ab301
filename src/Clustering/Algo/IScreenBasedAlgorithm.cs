using Android.Gms.Maps.Model;

namespace Com.Google.Maps.Android.Clustering.Algo {
	/// <summary>
	///     Represents an algorithm that needs to work according to current visible region of map.
	/// </summary>
	/// <remarks>
	///     <para>
	///         Represents an algorithm that needs to work according to current visible region of map.
	///     </para>
	///     <para>
	///         Java docs for 'com.google.maps.android.clustering.algo.ScreenBasedAlgorithm':
	///         https://googlemaps.github.io/android-maps-utils/javadoc/com/google/maps/android/clustering/algo/ScreenBasedAlgorithm.html
	///     </para>
	/// </remarks>
	[global::Android.Runtime.Register ("com/google/maps/android/clustering/algo/ScreenBasedAlgorithm", "", "Com.Google.Maps.Android.Clustering.Algo.IScreenBasedAlgorithmInvoker")]
	[global::Java.Interop.JavaTypeParameters (new string[]{"T extends com.google.maps.android.clustering.ClusterItem"})]
	public interface IScreenBasedAlgorithm : global::Android.Runtime.IJavaObject, global::Com.Google.Maps.Android.Clustering.Algo.IAlgorithm {

        /// <summary>
        ///     Method to be called when camera is changed.
        /// </summary>
		[global::Android.Runtime.Register ("onCameraChange", "(Lcom/google/android/gms/maps/model/CameraPosition;)V", "GetOnCameraChange_Lcom_google_android_gms_maps_model_CameraPosition_Handler:Com.Google.Maps.Android.Clustering.Algo.IScreenBasedAlgorithmInvoker, Xamarin.Bindings.Google.Maps.Utils.Android")]
		void OnCameraChange (global::Android.Gms.Maps.Model.CameraPosition p0);

        /// <summary>
        ///     Signifies whether any activity or API requests need to be triggered whenever screen movement happens.
        /// </summary>
		[global::Android.Runtime.Register ("shouldReclusterOnMapMovement", "()Z", "GetShouldReclusterOnMapMovementHandler:Com.Google.Maps.Android.Clustering.Algo.IScreenBasedAlgorithmInvoker, Xamarin.Bindings.Google.Maps.Utils.Android")]
		bool ShouldReclusterOnMapMovement ();
	}
}
