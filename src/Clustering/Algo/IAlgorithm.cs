/*
 * Binding for the Java clustering algorithm contract. Items are handed in one at a time or as
 * collections, can be updated, removed or cleared, and `GetClusters` returns the resulting groups
 * for a given float argument as an untyped collection. `MaxDistanceBetweenClusteredItems` tunes
 * how close items must be on screen to share a cluster. `Lock` and `Unlock` are separate calls, so
 * a caller that locks must unlock on its own, for example in a `finally` block. Item parameters
 * are typed as `Java.Lang.Object` even though the Java signatures expect a `ClusterItem`.
 */
using System.Collections;

namespace Com.Google.Maps.Android.Clustering.Algo {
    /// <summary>
    ///     Algorithm for grouping items into clusters.
    /// </summary>
    /// <remarks>
    ///     Algorithm for grouping items into clusters.
    /// </remarks>
	[global::Android.Runtime.Register ("com/google/maps/android/clustering/algo/Algorithm", "", "Com.Google.Maps.Android.Clustering.Algo.IAlgorithmInvoker")]
	[global::Java.Interop.JavaTypeParameters (new string[]{"T extends com.google.maps.android.clustering.ClusterItem"})]
	public interface IAlgorithm : global::Android.Runtime.IJavaObject {

		// Each read crosses JNI and yields an untyped collection whose elements are not checked at
		// compile time.
		global::System.Collections.ICollection Items {
            /// <summary>
            ///     Returns a copy of the collection of items being added to the Algorithm
            /// </summary>
			[global::Android.Runtime.Register ("getItems", "()Ljava/util/Collection;", "GetGetItemsHandler:Com.Google.Maps.Android.Clustering.Algo.IAlgorithmInvoker, Xamarin.Bindings.Google.Maps.Utils.Android")] get;
		}

		// An `int` of screen pixels, so whole pixels only. With a setting of 100, two items 120 px
		// apart on screen exceed the limit and cannot be grouped through that distance, while
		// items 80 px apart can. Because the measure is on screen, the same two places may group
		// at one zoom level and split at another.
		int MaxDistanceBetweenClusteredItems {
            /// <summary>
            ///     Returns the max allowed distance in pixels between two ClusterItems for them to be part of same cluster.
            /// </summary>
			[global::Android.Runtime.Register ("getMaxDistanceBetweenClusteredItems", "()I", "GetGetMaxDistanceBetweenClusteredItemsHandler:Com.Google.Maps.Android.Clustering.Algo.IAlgorithmInvoker, Xamarin.Bindings.Google.Maps.Utils.Android")] get;

            /// <summary>
            ///     Sets the maximum distance in pixels between two ClusterItems for them to be part of same cluster.
            /// </summary>
            /// <remarks>
            ///     Sets the maximum distance in pixels between two ClusterItems for them to be part of same cluster.
            /// </remarks>
			[global::Android.Runtime.Register ("setMaxDistanceBetweenClusteredItems", "(I)V", "GetSetMaxDistanceBetweenClusteredItems_IHandler:Com.Google.Maps.Android.Clustering.Algo.IAlgorithmInvoker, Xamarin.Bindings.Google.Maps.Utils.Android")] set;
		}

        /// <summary>
        ///     Adds an item to the list of items being managed by the algorithm i.e. will be clustered.
        /// </summary>
        /// <returns>
        ///     Whether the add was successful.
        /// </returns>
        /// <remarks>
        ///     Adds an item to the list of items being managed by the algorithm i.e. will be clustered.
        /// </remarks>
		[global::Android.Runtime.Register ("addItem", "(Lcom/google/maps/android/clustering/ClusterItem;)Z", "GetAddItem_Lcom_google_maps_android_clustering_ClusterItem_Handler:Com.Google.Maps.Android.Clustering.Algo.IAlgorithmInvoker, Xamarin.Bindings.Google.Maps.Utils.Android")]
		bool AddItem (Java.Lang.Object p0);

        /// <summary>
        ///     Adds a collection of items to the list of items being managed by the algorithm i.e. will be clustered.
        /// </summary>
        /// <returns>
        ///     Whether the add was successful.
        /// </returns>
        /// <remarks>
        ///     <para>
        ///         Adds a collection of items to the list of items being managed by the algorithm i.e. will be clustered.
        ///     </para>
        /// </remarks>
		[global::Android.Runtime.Register ("addItems", "(Ljava/util/Collection;)Z", "GetAddItems_Ljava_util_Collection_Handler:Com.Google.Maps.Android.Clustering.Algo.IAlgorithmInvoker, Xamarin.Bindings.Google.Maps.Utils.Android")]
		bool AddItems (global::System.Collections.ICollection p0);

        /// <summary>
        ///     Clears all the items added in the Algorithm
        /// </summary>
        /// <remarks>
        ///     Clears all the items added in the Algorithm
        /// </remarks>
		[global::Android.Runtime.Register ("clearItems", "()V", "GetClearItemsHandler:Com.Google.Maps.Android.Clustering.Algo.IAlgorithmInvoker, Xamarin.Bindings.Google.Maps.Utils.Android")]
		void ClearItems ();

        /// <summary>
        ///     Gets the clusters post clustering algorithm is applied on the added collection of items.
        /// </summary>
        /// <returns>
        ///     Returns clusters of items added as part of the algorithm.
        /// </returns>
        /// <remarks>
        ///     Gets the clusters post clustering algorithm is applied on the added collection of items.
        /// </remarks>
		[global::Android.Runtime.Register ("getClusters", "(F)Ljava/util/Set;", "GetGetClusters_FHandler:Com.Google.Maps.Android.Clustering.Algo.IAlgorithmInvoker, Xamarin.Bindings.Google.Maps.Utils.Android")]
		global::System.Collections.ICollection GetClusters (float p0);

        /// <summary>
        ///     Locks the algorithm.
        /// </summary>
        /// <remarks>
        ///     Locks the algorithm.
        /// </remarks>
		[global::Android.Runtime.Register ("lock", "()V", "GetLockHandler:Com.Google.Maps.Android.Clustering.Algo.IAlgorithmInvoker, Xamarin.Bindings.Google.Maps.Utils.Android")]
		void Lock ();

        /// <summary>
        ///     Removes an item from the list of items being managed by the algorithm i.e. will not be clustered.
        /// </summary>
        /// <returns>
        ///     Whether the remove was successful.
        /// </returns>
        /// <remarks>
        ///     Removes an item from the list of items being managed by the algorithm i.e. will not be clustered.
        /// </remarks>
		[global::Android.Runtime.Register ("removeItem", "(Lcom/google/maps/android/clustering/ClusterItem;)Z", "GetRemoveItem_Lcom_google_maps_android_clustering_ClusterItem_Handler:Com.Google.Maps.Android.Clustering.Algo.IAlgorithmInvoker, Xamarin.Bindings.Google.Maps.Utils.Android")]
		bool RemoveItem (Java.Lang.Object p0);

        /// <summary>
        ///     Removes a collection of items from the list of items being managed by the algorithm i.e. will not be clustered.
        /// </summary>
        /// <returns>
        ///     Whether the collection remove was successful.
        /// </returns>
        /// <remarks>
        ///     Removes a collection of items from the list of items being managed by the algorithm i.e. will not be clustered.
        /// </remarks>
		[global::Android.Runtime.Register ("removeItems", "(Ljava/util/Collection;)Z", "GetRemoveItems_Ljava_util_Collection_Handler:Com.Google.Maps.Android.Clustering.Algo.IAlgorithmInvoker, Xamarin.Bindings.Google.Maps.Utils.Android")]
		bool RemoveItems (global::System.Collections.ICollection p0);

        /// <summary>
        ///     Unlocking the algorithm.
        /// </summary>
        /// <remarks>
        ///     Unlocking the algorithm.
        /// </remarks>
		[global::Android.Runtime.Register ("unlock", "()V", "GetUnlockHandler:Com.Google.Maps.Android.Clustering.Algo.IAlgorithmInvoker, Xamarin.Bindings.Google.Maps.Utils.Android")]
		void Unlock ();

        /// <summary>
        ///     Updates the item.
        /// </summary>
        /// <returns>
        ///     Whether the update happened.
        /// </returns>
        /// <remarks>
        ///     Updates the item.
        /// </remarks>
		[global::Android.Runtime.Register ("updateItem", "(Lcom/google/maps/android/clustering/ClusterItem;)Z", "GetUpdateItem_Lcom_google_maps_android_clustering_ClusterItem_Handler:Com.Google.Maps.Android.Clustering.Algo.IAlgorithmInvoker, Xamarin.Bindings.Google.Maps.Utils.Android")]
		bool UpdateItem (Java.Lang.Object p0);
	}
}
