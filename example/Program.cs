/*
 * Builds three Place items, adds them to a cluster object with a fixed centre, removes one and
 * prints what is left. It then creates a Java algorithm object through raw JNI, wraps it as
 * IAlgorithm, adds all three places and prints the groups it returns at two zoom levels.
 */
using System;
using System.Linq;
using Android.Gms.Maps.Model;
using Android.Runtime;
using Com.Google.Maps.Android.Clustering;
using Com.Google.Maps.Android.Clustering.Algo;

/// <summary>
/// Deriving from Java.Lang.Object gives each Place a Java peer, so it can cross JNI wherever an
/// IClusterItem is expected.
/// </summary>
class Place : Java.Lang.Object, IClusterItem {
	public Place (string title, double latitude, double longitude)
	{
		Title = title;
		Position = new LatLng (latitude, longitude);
	}

	public LatLng Position { get; }
	public string Title { get; }
	public string Snippet => null;
}

static class Program {
	static void Main ()
	{
		var places = new [] { new Place ("Gate", 52.5163, 13.3777), new Place ("Tower", 52.5208, 13.4094), new Place ("Zoo", 52.5079, 13.3377) };
		var cluster = new StaticCluster (new LatLng (52.52, 13.40));
		foreach (var place in places)
			cluster.Add (place);
		// The removal happens before printing, so Size and the title list describe the cluster
		// after places [2] is gone.
		cluster.Remove (places [2]);
		Console.WriteLine ($"cluster of {cluster.Size} at {cluster.Position.Latitude}, {cluster.Position.Longitude}: "
			+ string.Join (", ", cluster.Items.Cast<IClusterItem> ().Select (i => i.Title)));

		// The Java distance-based algorithm, handed over as Java code would hand it.
		var type = JNIEnv.FindClass ("standin/DistanceAlgorithm");
		// "<init>" with "()V" selects the Java no-argument constructor. TransferLocalRef hands the
		// returned local reference to the IAlgorithm wrapper, which owns it from then on.
		var algorithm = Java.Lang.Object.GetObject<IAlgorithm> (JNIEnv.NewObject (type, JNIEnv.GetMethodID (type, "<init>", "()V")), JniHandleOwnership.TransferLocalRef);
		// The managed array is passed as an ICollection, and AddItems turns it into a Java
		// collection before the call.
		algorithm.AddItems (places);
		// The same item set is clustered at zoom 10 and again at zoom 15, so the two printed lines
		// can be compared.
		foreach (var zoom in new [] { 10f, 15f })
			Console.WriteLine ($"zoom {zoom}: " + string.Join (" | ", algorithm.GetClusters (zoom).Cast<ICluster> ()
				.Select (c => string.Join (", ", c.Items.Cast<IClusterItem> ().Select (i => i.Title)))));
	}
}
