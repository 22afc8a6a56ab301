// Stand-in for the play-services binding of the map model classes that the library uses.
using System;
using Android.Runtime;
using Java.Interop.StandIn;

namespace Android.Gms.Maps.Model {
	[Register ("com/google/android/gms/maps/model/LatLng", DoNotGenerateAcw=true)]
	public sealed class LatLng : Java.Lang.Object {
		internal LatLng (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer)
		{
		}

		public LatLng (double latitude, double longitude)
			: base (Jvm.New ("com/google/android/gms/maps/model/LatLng(DD)V", latitude, longitude), JniHandleOwnership.TransferLocalRef)
		{
		}

		public double Latitude => ((JLatLng) Jvm.Deref (Handle)).Lat;

		public double Longitude => ((JLatLng) Jvm.Deref (Handle)).Lng;
	}

	[Register ("com/google/android/gms/maps/model/CameraPosition", DoNotGenerateAcw=true)]
	public sealed class CameraPosition : Java.Lang.Object {
		internal CameraPosition (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer)
		{
		}

		/// <summary>
		/// Takes only a target and zoom, unlike the Play services CameraPosition, whose public
		/// constructor also takes tilt and bearing.
		/// </summary>
		public CameraPosition (LatLng target, float zoom)
			: base (Jvm.New ("com/google/android/gms/maps/model/CameraPosition(Lcom/google/android/gms/maps/model/LatLng;F)V", Jvm.Deref (target.Handle), zoom), JniHandleOwnership.TransferLocalRef)
		{
		}

		public LatLng Target => GetObject<LatLng> (Jvm.Ref (((JCamera) Jvm.Deref (Handle)).Target), JniHandleOwnership.TransferLocalRef);

		public float Zoom => ((JCamera) Jvm.Deref (Handle)).Zoom;
	}
}
