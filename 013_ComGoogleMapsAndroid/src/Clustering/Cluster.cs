/*
 * Declares the C# view of the Java Cluster interface, a group of items with a position and a
 * count. The ClusterItem-bounded type parameter is erased, so items come back untyped.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Google.Maps.Android.Clustering {
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.google.maps.android.clustering']/interface[@name='Cluster']"

	[global::Android.Runtime.Register ("com/google/maps/android/clustering/Cluster", "", "Com.Google.Maps.Android.Clustering.IClusterInvoker")]
	[global::Java.Interop.JavaTypeParameters (new global::System.String [] {"T extends com.google.maps.android.clustering.ClusterItem"})]
	public interface ICluster : IJavaObject, IDisposable, IJavaPeerable {

		// The Java getItems returns a Collection, which arrives as a non-generic, nullable
		// ICollection.
		global::System.Collections.ICollection? Items {

			// Metadata.xml XPath method reference: path="/api/package[@name='com.google.maps.android.clustering']/interface[@name='Cluster']/method[@name='getItems' and count(parameter)=0]"
			[global::Android.Runtime.Register ("getItems", "()Ljava/util/Collection;", "GetGetItemsHandler:Com.Google.Maps.Android.Clustering.IClusterInvoker, GoogleMapUtils.Android")]
			get;
		}

		// Java getPosition, exposed as a nullable LatLng.
		global::Android.Gms.Maps.Model.LatLng? Position {

			// Metadata.xml XPath method reference: path="/api/package[@name='com.google.maps.android.clustering']/interface[@name='Cluster']/method[@name='getPosition' and count(parameter)=0]"
			[global::Android.Runtime.Register ("getPosition", "()Lcom/google/android/gms/maps/model/LatLng;", "GetGetPositionHandler:Com.Google.Maps.Android.Clustering.IClusterInvoker, GoogleMapUtils.Android")]
			get;
		}

		// Java getSize, "()I", exposed as a 32-bit int. The code does not tie it to the count of
		// Items.
		int Size {

			// Metadata.xml XPath method reference: path="/api/package[@name='com.google.maps.android.clustering']/interface[@name='Cluster']/method[@name='getSize' and count(parameter)=0]"
			[global::Android.Runtime.Register ("getSize", "()I", "GetGetSizeHandler:Com.Google.Maps.Android.Clustering.IClusterInvoker, GoogleMapUtils.Android")]
			get;
		}

	} // Com.Google.Maps.Android.Clustering.ICluster
}
