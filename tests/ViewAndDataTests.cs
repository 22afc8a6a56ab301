/*
 * Tests the renderer and data geometry bindings in both directions. Java renderers and polygons
 * are made by Jni.New, driven through the interfaces, then read back through Java getters. The
 * .NET Renderer and Polygon classes are called from Java by method IDs and record or return what
 * they get. Clusters come from a Java algorithm, and LatLng rings are compared as text.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Android.Gms.Maps.Model;
using Android.Runtime;
using Com.Google.Maps.Android.Clustering;
using Com.Google.Maps.Android.Clustering.Algo;
using Com.Google.Maps.Android.Clustering.View;
using Com.Google.Maps.Android.Data;
using Xunit;
using static Com.Google.Maps.Android.Clustering.ClusterManager;

namespace Tests {
	public class ViewAndDataTests {
		/// <summary>
		/// The six listener kinds; JavaDrivesDotNetRenderer builds each setter name and Java
		/// signature from them, so every entry must match a ClusterManager listener interface.
		/// </summary>
		static readonly string[] Listeners = { "ClusterClick", "ClusterInfoWindowClick", "ClusterInfoWindowLongClick", "ClusterItemClick", "ClusterItemInfoWindowClick", "ClusterItemInfoWindowLongClick" };

		/// <summary>
		/// One class implements all six listener interfaces, so one instance can be passed to every
		/// setter.
		/// </summary>
		class Listener : Java.Lang.Object, IOnClusterClickListener, IOnClusterInfoWindowClickListener, IOnClusterInfoWindowLongClickListener,
			IOnClusterItemClickListener, IOnClusterItemInfoWindowClickListener, IOnClusterItemInfoWindowLongClickListener {
		}

		/// <summary>
		/// At zoom 5 the two items 0.001 degrees apart are expected to form one cluster and the
		/// third its own, giving sizes 1 and 2.
		/// </summary>
		static ICollection Clusters ()
		{
			var algorithm = Jni.New<IAlgorithm> ("standin/DistanceAlgorithm", "()V");
			algorithm.AddItems (new [] { new Place (0, 0), new Place (0, 0.001), new Place (40, 40) });
			return algorithm.GetClusters (5);
		}

		[Fact]
		public void JavaRendererHoldsWhatDotNetSends ()
		{
			var renderer = Jni.New<IClusterRenderer> ("standin/Renderer", "()V");
			// Six distinct listeners, so the order Java keeps them in can be checked.
			var listeners = Listeners.Select (l => new Listener ()).ToArray ();
			var clusters = Clusters ();

			renderer.SetAnimation (false);
			renderer.SetOnClusterClickListener (listeners [0]);
			renderer.SetOnClusterInfoWindowClickListener (listeners [1]);
			renderer.SetOnClusterInfoWindowLongClickListener (listeners [2]);
			renderer.SetOnClusterItemClickListener (listeners [3]);
			renderer.SetOnClusterItemInfoWindowClickListener (listeners [4]);
			renderer.SetOnClusterItemInfoWindowLongClickListener (listeners [5]);
			renderer.OnAdd ();
			renderer.OnClustersChanged (clusters);
			Assert.False (Jni.Ask (renderer, "getAnimation", "()Z"));
			Assert.True (Jni.Ask (renderer, "isAdded", "()Z"));
			// The listeners are expected back as the same .NET objects, in the order the setters
			// were called.
			Assert.Equal (listeners, JavaList<Java.Lang.Object>.FromJniHandle (Jni.Call (renderer, "getListeners", "()Ljava/util/List;"), JniHandleOwnership.TransferLocalRef));
			Assert.Equal (clusters, JavaSet.FromJniHandle (Jni.Call (renderer, "getClusters", "()Ljava/util/Set;"), JniHandleOwnership.TransferLocalRef));
			renderer.OnRemove ();
			Assert.False (Jni.Ask (renderer, "isAdded", "()Z"));
		}

		class Renderer : Java.Lang.Object, IClusterRenderer {
			public List<object> Calls = new List<object> ();
			public void SetAnimation (bool p0) => Calls.Add (p0);
			public void SetOnClusterClickListener (IOnClusterClickListener p0) => Calls.Add (p0);
			public void SetOnClusterInfoWindowClickListener (IOnClusterInfoWindowClickListener p0) => Calls.Add (p0);
			public void SetOnClusterInfoWindowLongClickListener (IOnClusterInfoWindowLongClickListener p0) => Calls.Add (p0);
			public void SetOnClusterItemClickListener (IOnClusterItemClickListener p0) => Calls.Add (p0);
			public void SetOnClusterItemInfoWindowClickListener (IOnClusterItemInfoWindowClickListener p0) => Calls.Add (p0);
			public void SetOnClusterItemInfoWindowLongClickListener (IOnClusterItemInfoWindowLongClickListener p0) => Calls.Add (p0);
			public void OnAdd () => Calls.Add ("add");
			public void OnClustersChanged (ICollection p0) => Calls.Add (ClusteringTests.Sizes (p0));
			public void OnRemove () => Calls.Add ("remove");
		}

		[Fact]
		public void JavaDrivesDotNetRenderer ()
		{
			var renderer = new Renderer ();
			var listener = new Listener ();

			Jni.Do (renderer, "setAnimation", "(Z)V", new JValue (true));
			foreach (var l in Listeners)
				Jni.Do (renderer, $"setOn{l}Listener", $"(Lcom/google/maps/android/clustering/ClusterManager$On{l}Listener;)V", new JValue (listener.Handle));
			Jni.Do (renderer, "onAdd", "()V");
			// The Java clusters go back to Java as a set, which the Renderer records as sorted
			// sizes.
			Jni.Do (renderer, "onClustersChanged", "(Ljava/util/Set;)V", new JValue (JavaSet.ToLocalJniHandle (Clusters ())));
			Jni.Do (renderer, "onRemove", "()V");
			// The listener is recorded six times, once per setter, in the order of Listeners.
			Assert.Equal (new object [] { true, listener, listener, listener, listener, listener, listener, "add", new [] { 1, 2 }, "remove" }, renderer.Calls);
		}

		/// <summary>
		/// Reads the values in pairs as latitude and longitude: Ring (5, 6, 6, 7) gives (5, 6) and
		/// (6, 7); an odd last value is dropped.
		/// </summary>
		static LatLng[] Ring (params double[] c) => Enumerable.Range (0, c.Length / 2).Select (i => new LatLng (c [2 * i], c [2 * i + 1])).ToArray ();
		static readonly IList<LatLng> Outer = Ring (0, 0, 0, 10, 10, 10);
		static readonly IList<IList<LatLng>> Holes = new [] { Ring (1, 2, 2, 3, 1, 3), Ring (5, 6, 6, 7) };

		/// <summary>
		/// Renders a ring as text so that rings read back from Java compare by coordinates, not by
		/// object.
		/// </summary>
		static string Text (IEnumerable<LatLng> ring) => string.Join (" ", ring.Select (p => $"{p.Latitude},{p.Longitude}"));

		static void AssertRings (IList<LatLng> outer, IList<IList<LatLng>> holes)
		{
			Assert.Equal (Text (Outer), Text (outer));
			Assert.Equal (Holes.Select (Text), holes.Select (Text));
		}

		[Fact]
		public void JavaPolygonIsReadAsGeometryAndDataPolygon ()
		{
			var geometry = Jni.New<IGeometry> ("standin/Polygon", "(Ljava/util/List;Ljava/util/List;)V",
				new JValue (JavaList<LatLng>.ToLocalJniHandle (Outer)), new JValue (JavaList<IList<LatLng>>.ToLocalJniHandle (Holes)));
			Assert.Equal ("Polygon", geometry.GeometryType);
			// The Java polygon's geometry object is read as a list of rings, with the outer one
			// first and the holes after it; DoNotTransfer leaves the reference with
			// GeometryObject's peer.
			var rings = JavaList<IList<LatLng>>.FromJniHandle (geometry.GeometryObject.Handle, JniHandleOwnership.DoNotTransfer);
			AssertRings (rings [0], rings.Skip (1).ToList ());

			// The same Java object is read again as an IDataPolygon, which gives the rings through
			// their own getters.
			var polygon = Java.Lang.Object.GetObject<IDataPolygon> (geometry.Handle, JniHandleOwnership.DoNotTransfer);
			AssertRings (polygon.OuterBoundaryCoordinates, polygon.InnerBoundaryCoordinates);
			Assert.Equal ("Polygon", polygon.GeometryType);
		}

		class Polygon : Java.Lang.Object, IDataPolygon {
			public IList<IList<LatLng>> InnerBoundaryCoordinates => Holes;
			public IList<LatLng> OuterBoundaryCoordinates => Outer;
			/// <summary>
			/// Null here reaches Java as a null reference, which reads back as IntPtr.Zero.
			/// </summary>
			public Java.Lang.Object GeometryObject => null;
			public string GeometryType => "Polygon";
		}

		[Fact]
		public void JavaReadsDotNetPolygon ()
		{
			var polygon = new Polygon ();
			Assert.Equal ("Polygon", JNIEnv.GetString (Jni.Call (polygon, "getGeometryType", "()Ljava/lang/String;"), JniHandleOwnership.TransferLocalRef));
			Assert.Equal (IntPtr.Zero, Jni.Call (polygon, "getGeometryObject", "()Ljava/lang/Object;"));
			AssertRings (JavaList<LatLng>.FromJniHandle (Jni.Call (polygon, "getOuterBoundaryCoordinates", "()Ljava/util/List;"), JniHandleOwnership.TransferLocalRef),
				JavaList<IList<LatLng>>.FromJniHandle (Jni.Call (polygon, "getInnerBoundaryCoordinates", "()Ljava/util/List;"), JniHandleOwnership.TransferLocalRef));
		}

		[Fact]
		public void ObjectOfAnotherTypeIsNotAGeometry ()
		{
			var cluster = new StaticCluster (new LatLng (0, 0));
			// GetObject is expected to throw InvalidCastException, with a message that names the
			// Java class with dots in place of slashes.
			var e = Assert.Throws<InvalidCastException> (() => Java.Lang.Object.GetObject<IGeometry> (cluster.Handle, JniHandleOwnership.DoNotTransfer));
			Assert.Equal ("Unable to convert instance of type 'com.google.maps.android.clustering.algo.StaticCluster' to type 'com.google.maps.android.data.Geometry'.", e.Message);
		}
	}
}
