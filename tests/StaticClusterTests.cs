/*
 * Checks that StaticCluster adds, removes and reads items from .NET, and that Java calling getSize
 * on a .NET subclass reaches the override.
 */
using System.Linq;
using Android.Gms.Maps.Model;
using Android.Runtime;
using Com.Google.Maps.Android.Clustering.Algo;
using Xunit;

namespace Tests {
	public class StaticClusterTests {
		class OneCluster : StaticCluster {
			public OneCluster (LatLng center) : base (center)
			{
			}

			public override int Size => 1;
		}

		[Fact]
		public void AddsRemovesAndReadsItemsFromBothSides ()
		{
			var cluster = new StaticCluster (new LatLng (52.5, 13.4));
			Place a = new Place (52.5, 13.4), b = new Place (52.6, 13.5);

			Assert.True (cluster.Add (a));
			Assert.True (cluster.Add (b));
			// An item already held is refused with false.
			Assert.False (cluster.Add (a));
			Assert.True (cluster.Remove (b));
			Assert.False (cluster.Remove (b));
			Assert.True (cluster.Add (b));
			Assert.Equal (2, cluster.Size);
			// Position is the centre passed to the constructor, not one taken from the items.
			Assert.Equal ((52.5, 13.4), (cluster.Position.Latitude, cluster.Position.Longitude));
			Assert.Equal (new object [] { a, b }, cluster.Items.Cast<object> ());

			// Java calling getSize on a subclass reaches its override; the rest reaches Java.
			var one = new OneCluster (new LatLng (1, 2));
			one.Add (a);
			one.Add (b);
			var getSize = JNIEnv.GetMethodID (JNIEnv.GetObjectClass (one.Handle), "getSize", "()I");
			Assert.Equal (1, JNIEnv.CallIntMethod (one.Handle, getSize));
			// Items still holds both items, though the override reports Size 1.
			Assert.Equal (2, one.Items.Count);
			Assert.Equal (1.0, one.Position.Latitude);
		}
	}
}
