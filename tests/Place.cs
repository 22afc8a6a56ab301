using Android.Gms.Maps.Model;
using Com.Google.Maps.Android.Clustering;

namespace Tests {
	// A .NET cluster item, as an app writes one.
	class Place : Java.Lang.Object, IClusterItem {
		public Place (double latitude, double longitude, string title = null, string snippet = null)
		{
			Position = new LatLng (latitude, longitude);
			Title = title;
			Snippet = snippet;
		}

		public LatLng Position { get; }
		public string Title { get; }
		public string Snippet { get; }
	}
}
