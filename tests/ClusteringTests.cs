using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Android.Gms.Maps.Model;
using Android.Runtime;
using Com.Google.Maps.Android.Clustering;
using Com.Google.Maps.Android.Clustering.Algo;
using Xunit;

namespace Tests {
	public class ClusteringTests {
		// 80 px apart on the equator at zoom 10 (256 * 2^10 px for 360 degrees).
		const double Apart = 80 * 360.0 / (256 << 10);

		/// <summary>
		/// Sorts the sizes so the asserts don't depend on the order the clusters come back in;
		/// every element must be an ICluster, or the cast throws.
		/// </summary>
		internal static int[] Sizes (ICollection clusters) => clusters.Cast<ICluster> ().Select (c => c.Size).OrderBy (s => s).ToArray ();

		[Fact]
		public void JavaAlgorithmClustersDotNetItems ()
		{
			var algorithm = Jni.New<IAlgorithm> ("standin/DistanceAlgorithm", "()V");
			Place a = new Place (0, 0), b = new Place (0, Apart), far = new Place (40, 40);

			algorithm.Lock ();
			Assert.True (algorithm.AddItem (a));
			// The same item a second time is expected to be refused with false.
			Assert.False (algorithm.AddItem (a));
			Assert.True (algorithm.AddItems (new [] { b, far }));
			algorithm.Unlock ();
			Assert.True (algorithm.UpdateItem (b));
			algorithm.MaxDistanceBetweenClusteredItems = 100;
			Assert.Equal (100, algorithm.MaxDistanceBetweenClusteredItems);
			// Apart is 80 * 360 / 262144, about 0.11 degrees, so a and b are 80 px apart at zoom
			// 10, within 100, giving sizes 1 and 2; at zoom 11 the pixels double to 160, so all
			// three stand alone, and with 200 allowed they join again.
			Assert.Equal (new [] { 1, 2 }, Sizes (algorithm.GetClusters (10)));
			Assert.Equal (new [] { 1, 1, 1 }, Sizes (algorithm.GetClusters (11)));
			algorithm.MaxDistanceBetweenClusteredItems = 200;
			var clusters = algorithm.GetClusters (11).Cast<ICluster> ().OrderBy (c => c.Size).ToArray ();
			Assert.Equal (new [] { 1, 2 }, clusters.Select (c => c.Size));
			// After ordering by size, index 1 is the pair, and its items are the very Place peers
			// that were added.
			Assert.Equal (new object [] { a, b }, clusters [1].Items.Cast<object> ());

			Assert.True (algorithm.RemoveItem (far));
			Assert.False (algorithm.RemoveItem (far));
			Assert.Equal (new object [] { a, b }, algorithm.Items.Cast<object> ());
			// b is still held though far is gone, and the call is expected to report true.
			Assert.True (algorithm.RemoveItems (new [] { b, far }));
			Assert.Equal (new object [] { a }, algorithm.Items.Cast<object> ());
			algorithm.ClearItems ();
			Assert.Empty (algorithm.Items);
		}

		[Fact]
		public void ScreenBasedAlgorithmClustersWhatTheCameraSees ()
		{
			var algorithm = Jni.New<IScreenBasedAlgorithm> ("standin/ScreenAlgorithm", "()V");
			Place a = new Place (10, 10), b = new Place (10, 10.001), far = new Place (-30, 100);
			algorithm.AddItems (new [] { a, b, far });
			algorithm.MaxDistanceBetweenClusteredItems = 50;

			// The camera is centred on a and b at zoom 12, so far is expected to fall outside what
			// the algorithm clusters, while Items still holds all three.
			algorithm.OnCameraChange (new CameraPosition (new LatLng (10, 10), 12));
			// Its clusters' Java class has no bound class: they are read through IClusterInvoker.
			var found = (Java.Lang.Object) Assert.Single (algorithm.GetClusters (12));
			var cluster = Java.Lang.Object.GetObject<ICluster> (found.Handle, JniHandleOwnership.DoNotTransfer);
			Assert.Equal (2, cluster.Size);
			Assert.Equal (new object [] { a, b }, cluster.Items.Cast<object> ());
			Assert.Equal (10.0, cluster.Position.Latitude);
			Assert.True (algorithm.ShouldReclusterOnMapMovement ());
			Assert.Equal (50, algorithm.MaxDistanceBetweenClusteredItems);
			Assert.Equal (3, algorithm.Items.Count);
		}

		[Fact]
		public void JavaItemIsReadThroughTheInterface ()
		{
			// IntPtr.Zero is passed as a Java null for the snippet, which reads back as null.
			var item = Jni.New<IClusterItem> ("standin/Item", "(Lcom/google/android/gms/maps/model/LatLng;Ljava/lang/String;Ljava/lang/String;)V",
				new JValue (new LatLng (1.5, 2.5).Handle), new JValue (JNIEnv.NewString ("Tower")), new JValue (IntPtr.Zero));

			Assert.Equal ((1.5, 2.5), (item.Position.Latitude, item.Position.Longitude));
			Assert.Equal ("Tower", item.Title);
			Assert.Null (item.Snippet);
		}

		// A .NET algorithm and cluster that Java drives.
		class Algorithm : Java.Lang.Object, IScreenBasedAlgorithm, ICluster {
			/// <summary>
			/// Records the order of calls: lock and unlock as strings, and the zoom of getClusters
			/// and onCameraChange as floats.
			/// </summary>
			public List<object> Calls = new List<object> ();
			public List<Java.Lang.Object> Added = new List<Java.Lang.Object> ();
			public ICollection Items => Added;
			public int MaxDistanceBetweenClusteredItems { get; set; }
			public bool AddItem (Java.Lang.Object p0) { Added.Add (p0); return true; }
			public bool AddItems (ICollection p0) { Added.AddRange (p0.Cast<Java.Lang.Object> ()); return true; }
			public void ClearItems () => Added.Clear ();
			/// <summary>
			/// Returns itself as the one cluster, so the Algorithm also serves as the ICluster that
			/// Java reads.
			/// </summary>
			public ICollection GetClusters (float p0) { Calls.Add (p0); return new [] { this }; }
			public void Lock () => Calls.Add ("lock");
			public void Unlock () => Calls.Add ("unlock");
			public bool RemoveItem (Java.Lang.Object p0) => Added.Remove (p0);
			/// <summary>
			/// Count calls Added.Remove on every element without stopping early, and the result is
			/// true when any was removed; an item that was already removed gives false.
			/// </summary>
			public bool RemoveItems (ICollection p0) => p0.Cast<Java.Lang.Object> ().Count (Added.Remove) > 0;
			public bool UpdateItem (Java.Lang.Object p0) => false;
			public void OnCameraChange (CameraPosition p0) => Calls.Add (p0.Zoom);
			public bool ShouldReclusterOnMapMovement () => true;
			public LatLng Position => new LatLng (3, 4);
			public int Size => Added.Count;
		}

		[Fact]
		public void JavaDrivesDotNetImplementations ()
		{
			// The base constructor gives the object a Java peer of its own class, so method IDs
			// looked up from Java resolve to these members.
			var algorithm = new Algorithm ();
			var item = new Place (1, 2);

			Assert.True (Jni.Ask (algorithm, "addItem", "(Lcom/google/maps/android/clustering/ClusterItem;)Z", new JValue (item.Handle)));
			Assert.True (Jni.Ask (algorithm, "addItems", "(Ljava/util/Collection;)Z", new JValue (JavaCollection.ToLocalJniHandle (new [] { new Place (5, 6) }))));
			Assert.False (Jni.Ask (algorithm, "updateItem", "(Lcom/google/maps/android/clustering/ClusterItem;)Z", new JValue (item.Handle)));
			Assert.True (Jni.Ask (algorithm, "removeItem", "(Lcom/google/maps/android/clustering/ClusterItem;)Z", new JValue (item.Handle)));
			// item was removed just before, so nothing is removed and false comes back.
			Assert.False (Jni.Ask (algorithm, "removeItems", "(Ljava/util/Collection;)Z", new JValue (JavaCollection.ToLocalJniHandle (new [] { item }))));
			Jni.Do (algorithm, "setMaxDistanceBetweenClusteredItems", "(I)V", new JValue (70));
			Assert.Equal (70, JNIEnv.CallIntMethod (algorithm.Handle, Jni.Method (algorithm, "getMaxDistanceBetweenClusteredItems", "()I")));
			Jni.Do (algorithm, "lock", "()V");
			Jni.Do (algorithm, "onCameraChange", "(Lcom/google/android/gms/maps/model/CameraPosition;)V", new JValue (new CameraPosition (new LatLng (0, 0), 7).Handle));
			var clusters = JavaSet.FromJniHandle (Jni.Call (algorithm, "getClusters", "(F)Ljava/util/Set;", new JValue (9f)), JniHandleOwnership.TransferLocalRef);
			Jni.Do (algorithm, "unlock", "()V");
			Assert.True (Jni.Ask (algorithm, "shouldReclusterOnMapMovement", "()Z"));
			Assert.Equal (new object [] { "lock", 7f, 9f, "unlock" }, algorithm.Calls);
			Assert.Same (algorithm, Assert.Single (clusters));
			Assert.Single (JavaCollection.FromJniHandle (Jni.Call (algorithm, "getItems", "()Ljava/util/Collection;"), JniHandleOwnership.TransferLocalRef));
			Assert.Equal (1, JNIEnv.CallIntMethod (algorithm.Handle, Jni.Method (algorithm, "getSize", "()I")));
			Assert.Equal (4.0, Java.Lang.Object.GetObject<LatLng> (Jni.Call (algorithm, "getPosition", "()Lcom/google/android/gms/maps/model/LatLng;"), JniHandleOwnership.TransferLocalRef).Longitude);
			Jni.Do (algorithm, "clearItems", "()V");
			Assert.Empty (algorithm.Added);
		}
	}
}
