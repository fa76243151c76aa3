/*
 * Declares the C# view of the Java ClusterItem interface: the position, text and stacking values
 * read for each item. Each getter maps to a Java method named in its Register attribute.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Google.Maps.Android.Clustering {
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.google.maps.android.clustering']/interface[@name='ClusterItem']"
	[global::Android.Runtime.Register ("com/google/maps/android/clustering/ClusterItem", "", "Com.Google.Maps.Android.Clustering.IClusterItemInvoker")]
	public interface IClusterItem : IJavaObject, IDisposable, IJavaPeerable {

		/// <summary>
		/// Java getPosition, exposed as a nullable LatLng.
		/// </summary>
		global::Android.Gms.Maps.Model.LatLng? Position {

			// Metadata.xml XPath method reference: path="/api/package[@name='com.google.maps.android.clustering']/interface[@name='ClusterItem']/method[@name='getPosition' and count(parameter)=0]"
			[global::Android.Runtime.Register ("getPosition", "()Lcom/google/android/gms/maps/model/LatLng;", "GetGetPositionHandler:Com.Google.Maps.Android.Clustering.IClusterItemInvoker, GoogleMapUtils.Android")]
			get;
		}

		/// <summary>
		/// Java getSnippet, exposed as a nullable string, so implementations may return null.
		/// </summary>
		string? Snippet {

			// Metadata.xml XPath method reference: path="/api/package[@name='com.google.maps.android.clustering']/interface[@name='ClusterItem']/method[@name='getSnippet' and count(parameter)=0]"
			[global::Android.Runtime.Register ("getSnippet", "()Ljava/lang/String;", "GetGetSnippetHandler:Com.Google.Maps.Android.Clustering.IClusterItemInvoker, GoogleMapUtils.Android")]
			get;
		}

		/// <summary>
		/// Java getTitle, exposed as a nullable string.
		/// </summary>
		string? Title {

			// Metadata.xml XPath method reference: path="/api/package[@name='com.google.maps.android.clustering']/interface[@name='ClusterItem']/method[@name='getTitle' and count(parameter)=0]"
			[global::Android.Runtime.Register ("getTitle", "()Ljava/lang/String;", "GetGetTitleHandler:Com.Google.Maps.Android.Clustering.IClusterItemInvoker, GoogleMapUtils.Android")]
			get;
		}

		/// <summary>
		/// The signature "()Ljava/lang/Float;" returns a boxed Java Float instead of a primitive
		/// float. That is why this is a nullable Java.Lang.Float, and callers must handle null
		/// before reading a value.
		/// </summary>
		global::Java.Lang.Float? ZIndex {

			// Metadata.xml XPath method reference: path="/api/package[@name='com.google.maps.android.clustering']/interface[@name='ClusterItem']/method[@name='getZIndex' and count(parameter)=0]"
			[global::Android.Runtime.Register ("getZIndex", "()Ljava/lang/Float;", "GetGetZIndexHandler:Com.Google.Maps.Android.Clustering.IClusterItemInvoker, GoogleMapUtils.Android")]
			get;
		}

	} // Com.Google.Maps.Android.Clustering.IClusterItem
}
