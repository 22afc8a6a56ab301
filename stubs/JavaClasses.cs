// Stand-in: the Java classes of the map library and of Java itself that the jobs use, written
// from their callers. A renderer is not rebuilt: it records what it is told and draws nothing.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace Java.Interop.StandIn {
	class JLatLng : JObject {
		public double Lat, Lng;
	}

	class JCamera : JObject {
		public JObject Target;
		public float Zoom;
	}

	// StaticCluster and the screen-based algorithm's own cluster class.
	class JCluster : JObject {
		public JObject Center;
		public JList Items;
	}

	class JItem : JObject {
		public JObject Position, Title, Snippet;
	}

	class JAlgorithm : JObject {
		public JList Items;
		public int MaxDistance = 100;
		public JCamera Camera;
	}

	class JRenderer : JObject {
		public bool Animation = true, Added;
		public JObject[] Listeners = new JObject [6];
		public JObject Clusters;
	}

	class JPolygon : JObject {
		public JList Outer, Inner;
	}

	static partial class Jvm {
		const string Pkg = "com/google/maps/android/", LatLngSig = "()Lcom/google/android/gms/maps/model/LatLng;";
		const int ScreenWidth = 1080, ScreenHeight = 1920;

		public static JString Str (string s) => s == null ? null : new JString { Class = FindClass ("java/lang/String"), Value = s };

		public static JList List (IEnumerable<JObject> items, bool set = false)
		{
			var l = (JList) FindClass (set ? "java/util/HashSet" : "java/util/ArrayList").New ();
			foreach (var o in items)
				l.Add (o);
			return l;
		}

		// Web Mercator pixels of a position, 256 px for the world at zoom 0.
		static (double x, double y) Pixels (JObject position, float zoom)
		{
			var p = (JLatLng) position;
			double size = 256 * Math.Pow (2, zoom), sin = Math.Sin (p.Lat * Math.PI / 180);
			return ((p.Lng + 180) / 360 * size, (0.5 - Math.Log ((1 + sin) / (1 - sin)) / (4 * Math.PI)) * size);
		}

		static JObject Position (JObject item) => (JObject) Call (item, "getPosition" + LatLngSig);

		static JList Clusters (IEnumerable<JObject> items, float zoom, int maxDistance, JClass clusterClass)
		{
			var left = items.Select (i => (item: i, px: Pixels (Position (i), zoom))).ToList ();
			var clusters = new List<JObject> ();
			while (left.Count > 0) {
				var first = left [0];
				// Greedy grouping: each pass takes the first remaining item and puts every
				// remaining item within maxDistance pixels, a circle, into one cluster centred on
				// that item's position. The library's distance-based algorithm instead searches a
				// square around each item and moves an item to the nearest cluster.
				var near = left.Where (o => Math.Sqrt (Math.Pow (o.px.x - first.px.x, 2) + Math.Pow (o.px.y - first.px.y, 2)) <= maxDistance).ToList ();
				var c = (JCluster) clusterClass.New ();
				c.Center = Position (first.item);
				c.Items = List (near.Select (o => o.item), true);
				clusters.Add (c);
				left.RemoveAll (near.Contains);
			}
			return List (clusters, true);
		}

		static void DefineClasses ()
		{
			Define ("java/lang/Object", null).Alloc = () => new JObject ();
			classes ["java/lang/Object"].Def ("<init>()V", (s, a) => null);
			Define ("java/lang/Class", "java/lang/Object");
			Define ("java/lang/String", "java/lang/Object");
			Define ("java/util/ArrayList", "java/lang/Object", "java/util/List").Alloc = () => new JList ();
			Define ("java/util/HashSet", "java/lang/Object", "java/util/Set").Alloc = () => new JList ();

			var latLng = Define ("com/google/android/gms/maps/model/LatLng", "java/lang/Object");
			latLng.Alloc = () => new JLatLng ();
			latLng.Def ("<init>(DD)V", (s, a) => { var p = (JLatLng) s; p.Lat = (double) a [0]; p.Lng = (double) a [1]; return null; });
			var camera = Define ("com/google/android/gms/maps/model/CameraPosition", "java/lang/Object");
			camera.Alloc = () => new JCamera ();
			camera.Def ("<init>(Lcom/google/android/gms/maps/model/LatLng;F)V", (s, a) => { var c = (JCamera) s; c.Target = (JObject) a [0]; c.Zoom = (float) a [1]; return null; });

			JClass Cluster (string name)
			{
				var c = Define (name, "java/lang/Object", Pkg + "clustering/Cluster");
				c.Alloc = () => new JCluster ();
				return c.Def ("getItems()Ljava/util/Collection;", (s, a) => ((JCluster) s).Items)
					.Def ("getPosition" + LatLngSig, (s, a) => ((JCluster) s).Center)
					.Def ("getSize()I", (s, a) => ((JCluster) s).Items.Items.Count);
			}
			Cluster (Pkg + "clustering/algo/StaticCluster")
				.Def ("<init>(Lcom/google/android/gms/maps/model/LatLng;)V", (s, a) => { var c = (JCluster) s; c.Center = (JObject) a [0]; c.Items = List (new JObject [0], true); return null; })
				.Def ("add(Lcom/google/maps/android/clustering/ClusterItem;)Z", (s, a) => ((JCluster) s).Items.Add ((JObject) a [0]))
				.Def ("remove(Lcom/google/maps/android/clustering/ClusterItem;)Z", (s, a) => ((JCluster) s).Items.Items.Remove ((JObject) a [0]));
			var screenCluster = Cluster ("standin/ScreenCluster");

			var item = Define ("standin/Item", "java/lang/Object", Pkg + "clustering/ClusterItem");
			item.Alloc = () => new JItem ();
			item.Def ("<init>(Lcom/google/android/gms/maps/model/LatLng;Ljava/lang/String;Ljava/lang/String;)V", (s, a) => { var i = (JItem) s; i.Position = (JObject) a [0]; i.Title = (JObject) a [1]; i.Snippet = (JObject) a [2]; return null; })
				.Def ("getPosition" + LatLngSig, (s, a) => ((JItem) s).Position)
				.Def ("getTitle()Ljava/lang/String;", (s, a) => ((JItem) s).Title)
				.Def ("getSnippet()Ljava/lang/String;", (s, a) => ((JItem) s).Snippet);

			Interface (Pkg + "clustering/algo/Algorithm");
			var algorithm = Define ("standin/DistanceAlgorithm", "java/lang/Object", Pkg + "clustering/algo/Algorithm");
			algorithm.Alloc = () => new JAlgorithm ();
			JList Items (JObject s) => ((JAlgorithm) s).Items;
			bool Remove (JObject s, JObject o) => Items (s).Items.Remove (o);
			algorithm.Def ("<init>()V", (s, a) => { ((JAlgorithm) s).Items = List (new JObject [0], true); return null; })
				.Def ("addItem(Lcom/google/maps/android/clustering/ClusterItem;)Z", (s, a) => Items (s).Add ((JObject) a [0]))
				.Def ("addItems(Ljava/util/Collection;)Z", (s, a) => ((JList) a [0]).Items.Aggregate (false, (changed, o) => Items (s).Add (o) | changed))
				.Def ("updateItem(Lcom/google/maps/android/clustering/ClusterItem;)Z", (s, a) => Remove (s, (JObject) a [0]) && Items (s).Add ((JObject) a [0]))
				.Def ("removeItem(Lcom/google/maps/android/clustering/ClusterItem;)Z", (s, a) => Remove (s, (JObject) a [0]))
				.Def ("removeItems(Ljava/util/Collection;)Z", (s, a) => ((JList) a [0]).Items.Aggregate (false, (changed, o) => Remove (s, o) | changed))
				.Def ("clearItems()V", (s, a) => { Items (s).Items.Clear (); return null; })
				.Def ("getItems()Ljava/util/Collection;", (s, a) => List (Items (s).Items))
				.Def ("getMaxDistanceBetweenClusteredItems()I", (s, a) => ((JAlgorithm) s).MaxDistance)
				.Def ("setMaxDistanceBetweenClusteredItems(I)V", (s, a) => { ((JAlgorithm) s).MaxDistance = (int) a [0]; return null; })
				.Def ("lock()V", (s, a) => { Monitor.Enter (s); return null; })
				.Def ("unlock()V", (s, a) => { Monitor.Exit (s); return null; })
				.Def ("getClusters(F)Ljava/util/Set;", (s, a) => Clusters (Items (s).Items, (float) a [0], ((JAlgorithm) s).MaxDistance, classes [Pkg + "clustering/algo/StaticCluster"]));

			Interface (Pkg + "clustering/algo/ScreenBasedAlgorithm").Interfaces = new [] { classes [Pkg + "clustering/algo/Algorithm"] };
			Define ("standin/ScreenAlgorithm", "standin/DistanceAlgorithm", Pkg + "clustering/algo/ScreenBasedAlgorithm")
				.Def ("onCameraChange(Lcom/google/android/gms/maps/model/CameraPosition;)V", (s, a) => { ((JAlgorithm) s).Camera = (JCamera) a [0]; return null; })
				.Def ("shouldReclusterOnMapMovement()Z", (s, a) => true)
				.Def ("getClusters(F)Ljava/util/Set;", (s, a) => {
					var cam = ((JAlgorithm) s).Camera;
					// Visibility uses a fixed 1080 by 1920 pixel view centred on the last camera
					// target at the camera's zoom, while clustering uses the zoom argument; with
					// no camera yet, every item counts as seen. The library's view-based algorithm
					// takes the screen size in its constructor instead.
					var center = cam == null ? default : Pixels (cam.Target, cam.Zoom);
					var seen = Items (s).Items.Where (i => {
						var p = Pixels (Position (i), cam?.Zoom ?? 0);
						return cam == null || (Math.Abs (p.x - center.x) <= ScreenWidth / 2 && Math.Abs (p.y - center.y) <= ScreenHeight / 2);
					});
					return Clusters (seen, (float) a [0], ((JAlgorithm) s).MaxDistance, screenCluster);
				});

			var renderer = Define ("standin/Renderer", "java/lang/Object", Pkg + "clustering/view/ClusterRenderer");
			renderer.Alloc = () => new JRenderer ();
			renderer.Def ("<init>()V", (s, a) => null)
				.Def ("setAnimation(Z)V", (s, a) => { ((JRenderer) s).Animation = (bool) a [0]; return null; })
				.Def ("onAdd()V", (s, a) => { ((JRenderer) s).Added = true; return null; })
				.Def ("onRemove()V", (s, a) => { ((JRenderer) s).Added = false; return null; })
				.Def ("onClustersChanged(Ljava/util/Set;)V", (s, a) => { ((JRenderer) s).Clusters = (JObject) a [0]; return null; })
				.Def ("getAnimation()Z", (s, a) => ((JRenderer) s).Animation)
				.Def ("isAdded()Z", (s, a) => ((JRenderer) s).Added)
				.Def ("getClusters()Ljava/util/Set;", (s, a) => ((JRenderer) s).Clusters)
				.Def ("getListeners()Ljava/util/List;", (s, a) => List (((JRenderer) s).Listeners));
			var listeners = new [] { "OnClusterClickListener", "OnClusterInfoWindowClickListener", "OnClusterInfoWindowLongClickListener",
				"OnClusterItemClickListener", "OnClusterItemInfoWindowClickListener", "OnClusterItemInfoWindowLongClickListener" };
			for (int i = 0; i < listeners.Length; i++) {
				int slot = i;
				renderer.Def ($"set{listeners [i]}(L{Pkg}clustering/ClusterManager${listeners [i]};)V", (s, a) => { ((JRenderer) s).Listeners [slot] = (JObject) a [0]; return null; });
			}

			Interface (Pkg + "data/DataPolygon").Interfaces = new [] { Interface (Pkg + "data/Geometry") };
			var polygon = Define ("standin/Polygon", "java/lang/Object", Pkg + "data/DataPolygon");
			polygon.Alloc = () => new JPolygon ();
			polygon.Def ("<init>(Ljava/util/List;Ljava/util/List;)V", (s, a) => { var p = (JPolygon) s; p.Outer = (JList) a [0]; p.Inner = (JList) a [1]; return null; })
				.Def ("getGeometryType()Ljava/lang/String;", (s, a) => Str ("Polygon"))
				.Def ("getGeometryObject()Ljava/lang/Object;", (s, a) => List (((JPolygon) s).Inner.Items.Prepend (((JPolygon) s).Outer)))
				.Def ("getOuterBoundaryCoordinates()Ljava/util/List;", (s, a) => ((JPolygon) s).Outer)
				.Def ("getInnerBoundaryCoordinates()Ljava/util/List;", (s, a) => ((JPolygon) s).Inner);
		}
	}
}
