/*
 * Exposes the Java clustering algorithm interface to C# so managed code can call it and managed
 * classes can implement it. The Register attribute ties the interface to its Java type and names
 * IAlgorithmInvoker as the type that wraps Java objects which implement it. Each member's Register
 * attribute gives the Java method name, its JNI signature, and a connector naming the handler
 * method and assembly that the runtime looks up. The Java type parameter T, bounded by
 * ClusterItem, is declared through JavaTypeParameters, but C# sees it erased. Single items are
 * therefore typed as Java.Lang.Object and groups as the non-generic ICollection, so callers must
 * cast elements themselves.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Google.Maps.Android.Clustering.Algo {
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.google.maps.android.clustering.algo']/interface[@name='Algorithm']"

	[global::Android.Runtime.Register ("com/google/maps/android/clustering/algo/Algorithm", "", "Com.Google.Maps.Android.Clustering.Algo.IAlgorithmInvoker")]
	[global::Java.Interop.JavaTypeParameters (new global::System.String [] {"T extends com.google.maps.android.clustering.ClusterItem"})]
	public interface IAlgorithm : IJavaObject, IDisposable, IJavaPeerable {

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.maps.android.clustering.algo']/interface[@name='Algorithm']/method[@name='addItem' and count(parameter)=1 and parameter[1][@type='T extends com.google.maps.android.clustering.ClusterItem&TT;']]"
		[global::Android.Runtime.Register ("addItem", "(Lcom/google/maps/android/clustering/ClusterItem;)Z", "GetAddItem_Lcom_google_maps_android_clustering_ClusterItem_Handler:Com.Google.Maps.Android.Clustering.Algo.IAlgorithmInvoker, GoogleMapUtils.Android")]
		bool AddItem (Java.Lang.Object? p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.maps.android.clustering.algo']/interface[@name='Algorithm']/method[@name='addItems' and count(parameter)=1 and parameter[1][@type='java.util.Collection&lt;T&gt;']]"
		[global::Android.Runtime.Register ("addItems", "(Ljava/util/Collection;)Z", "GetAddItems_Ljava_util_Collection_Handler:Com.Google.Maps.Android.Clustering.Algo.IAlgorithmInvoker, GoogleMapUtils.Android")]
		bool AddItems (global::System.Collections.ICollection? p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.maps.android.clustering.algo']/interface[@name='Algorithm']/method[@name='clearItems' and count(parameter)=0]"
		[global::Android.Runtime.Register ("clearItems", "()V", "GetClearItemsHandler:Com.Google.Maps.Android.Clustering.Algo.IAlgorithmInvoker, GoogleMapUtils.Android")]
		void ClearItems ();

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.maps.android.clustering.algo']/interface[@name='Algorithm']/method[@name='getClusters' and count(parameter)=1 and parameter[1][@type='float']]"
		[global::Android.Runtime.Register ("getClusters", "(F)Ljava/util/Set;", "GetGetClusters_FHandler:Com.Google.Maps.Android.Clustering.Algo.IAlgorithmInvoker, GoogleMapUtils.Android")]
		global::System.Collections.ICollection? GetClusters (float p0);

		// The Java getItems method becomes a read-only property. Its "()Ljava/util/Collection;"
		// signature returns a Java collection, which comes back as a non-generic ICollection whose
		// elements have to be cast. It is declared nullable, so callers should handle a null
		// result.
		global::System.Collections.ICollection? Items {

			// Metadata.xml XPath method reference: path="/api/package[@name='com.google.maps.android.clustering.algo']/interface[@name='Algorithm']/method[@name='getItems' and count(parameter)=0]"
			[global::Android.Runtime.Register ("getItems", "()Ljava/util/Collection;", "GetGetItemsHandler:Com.Google.Maps.Android.Clustering.Algo.IAlgorithmInvoker, GoogleMapUtils.Android")]
			get;
		}

		// The Java getter "()I" and setter "(I)V" are joined into one read-write property. A JNI
		// int is 32 bits, the same width as a C# int, so values pass through unchanged in both
		// directions. The code does not state the unit or the allowed range; that is left to the
		// Java implementation.
		int MaxDistanceBetweenClusteredItems {

			// Metadata.xml XPath method reference: path="/api/package[@name='com.google.maps.android.clustering.algo']/interface[@name='Algorithm']/method[@name='getMaxDistanceBetweenClusteredItems' and count(parameter)=0]"
			[global::Android.Runtime.Register ("getMaxDistanceBetweenClusteredItems", "()I", "GetGetMaxDistanceBetweenClusteredItemsHandler:Com.Google.Maps.Android.Clustering.Algo.IAlgorithmInvoker, GoogleMapUtils.Android")]
			get;

			// Metadata.xml XPath method reference: path="/api/package[@name='com.google.maps.android.clustering.algo']/interface[@name='Algorithm']/method[@name='setMaxDistanceBetweenClusteredItems' and count(parameter)=1 and parameter[1][@type='int']]"
			[global::Android.Runtime.Register ("setMaxDistanceBetweenClusteredItems", "(I)V", "GetSetMaxDistanceBetweenClusteredItems_IHandler:Com.Google.Maps.Android.Clustering.Algo.IAlgorithmInvoker, GoogleMapUtils.Android")]
			set;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.maps.android.clustering.algo']/interface[@name='Algorithm']/method[@name='lock' and count(parameter)=0]"
		[global::Android.Runtime.Register ("lock", "()V", "GetLockHandler:Com.Google.Maps.Android.Clustering.Algo.IAlgorithmInvoker, GoogleMapUtils.Android")]
		void Lock ();

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.maps.android.clustering.algo']/interface[@name='Algorithm']/method[@name='removeItem' and count(parameter)=1 and parameter[1][@type='T extends com.google.maps.android.clustering.ClusterItem&TT;']]"
		[global::Android.Runtime.Register ("removeItem", "(Lcom/google/maps/android/clustering/ClusterItem;)Z", "GetRemoveItem_Lcom_google_maps_android_clustering_ClusterItem_Handler:Com.Google.Maps.Android.Clustering.Algo.IAlgorithmInvoker, GoogleMapUtils.Android")]
		bool RemoveItem (Java.Lang.Object? p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.maps.android.clustering.algo']/interface[@name='Algorithm']/method[@name='removeItems' and count(parameter)=1 and parameter[1][@type='java.util.Collection&lt;T&gt;']]"
		[global::Android.Runtime.Register ("removeItems", "(Ljava/util/Collection;)Z", "GetRemoveItems_Ljava_util_Collection_Handler:Com.Google.Maps.Android.Clustering.Algo.IAlgorithmInvoker, GoogleMapUtils.Android")]
		bool RemoveItems (global::System.Collections.ICollection? p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.maps.android.clustering.algo']/interface[@name='Algorithm']/method[@name='unlock' and count(parameter)=0]"
		[global::Android.Runtime.Register ("unlock", "()V", "GetUnlockHandler:Com.Google.Maps.Android.Clustering.Algo.IAlgorithmInvoker, GoogleMapUtils.Android")]
		void Unlock ();

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.maps.android.clustering.algo']/interface[@name='Algorithm']/method[@name='updateItem' and count(parameter)=1 and parameter[1][@type='T extends com.google.maps.android.clustering.ClusterItem&TT;']]"
		[global::Android.Runtime.Register ("updateItem", "(Lcom/google/maps/android/clustering/ClusterItem;)Z", "GetUpdateItem_Lcom_google_maps_android_clustering_ClusterItem_Handler:Com.Google.Maps.Android.Clustering.Algo.IAlgorithmInvoker, GoogleMapUtils.Android")]
		bool UpdateItem (Java.Lang.Object? p0);

	} // Com.Google.Maps.Android.Clustering.Algo.IAlgorithm
}
