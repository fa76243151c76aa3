/*
 * Gives managed code a handle on the Java class com.google.maps.android.clustering.ClusterManager
 * and its nested listener interfaces. Register ties the C# type to that JNI class name.
 * DoNotGenerateAcw=true stops the build from generating an Android callable wrapper, since the
 * Java class already exists. The Java class is generic, T extends ClusterItem, while the C# class
 * is not; JavaTypeParameters only records that bound. Each nested interface is registered under
 * its Java nested name, written with $, together with an invoker type for wrapping Java objects
 * that implement it.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Google.Maps.Android.Clustering {
	// The binding of ClusterManager, as far as the other bindings here name it: its listener interfaces.
	// Metadata.xml XPath class reference: path="/api/package[@name='com.google.maps.android.clustering']/class[@name='ClusterManager']"
	[global::Android.Runtime.Register ("com/google/maps/android/clustering/ClusterManager", DoNotGenerateAcw=true)]
	[global::Java.Interop.JavaTypeParameters (new global::System.String [] {"T extends com.google.maps.android.clustering.ClusterItem"})]
	public partial class ClusterManager : global::Java.Lang.Object {

		// Being protected, this constructor cannot be called with new from outside the class
		// hierarchy. The Xamarin.Android runtime calls it to wrap an existing Java ClusterManager
		// from its JNI reference. transfer tells the base Java.Lang.Object whether the wrapper
		// takes ownership of that reference, as with TransferLocalRef, or leaves it with the
		// caller, as with DoNotTransfer.
		protected ClusterManager (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		// Metadata.xml XPath interface reference: path="/api/package[@name='com.google.maps.android.clustering']/interface[@name='ClusterManager.OnClusterClickListener']"
		[global::Android.Runtime.Register ("com/google/maps/android/clustering/ClusterManager$OnClusterClickListener", "", "Com.Google.Maps.Android.Clustering.ClusterManager/IOnClusterClickListenerInvoker")]
		public interface IOnClusterClickListener : IJavaObject, IDisposable, IJavaPeerable {
		}

		// Metadata.xml XPath interface reference: path="/api/package[@name='com.google.maps.android.clustering']/interface[@name='ClusterManager.OnClusterInfoWindowClickListener']"
		[global::Android.Runtime.Register ("com/google/maps/android/clustering/ClusterManager$OnClusterInfoWindowClickListener", "", "Com.Google.Maps.Android.Clustering.ClusterManager/IOnClusterInfoWindowClickListenerInvoker")]
		public interface IOnClusterInfoWindowClickListener : IJavaObject, IDisposable, IJavaPeerable {
		}

		// Metadata.xml XPath interface reference: path="/api/package[@name='com.google.maps.android.clustering']/interface[@name='ClusterManager.OnClusterInfoWindowLongClickListener']"
		[global::Android.Runtime.Register ("com/google/maps/android/clustering/ClusterManager$OnClusterInfoWindowLongClickListener", "", "Com.Google.Maps.Android.Clustering.ClusterManager/IOnClusterInfoWindowLongClickListenerInvoker")]
		public interface IOnClusterInfoWindowLongClickListener : IJavaObject, IDisposable, IJavaPeerable {
		}

		// Metadata.xml XPath interface reference: path="/api/package[@name='com.google.maps.android.clustering']/interface[@name='ClusterManager.OnClusterItemClickListener']"
		[global::Android.Runtime.Register ("com/google/maps/android/clustering/ClusterManager$OnClusterItemClickListener", "", "Com.Google.Maps.Android.Clustering.ClusterManager/IOnClusterItemClickListenerInvoker")]
		public interface IOnClusterItemClickListener : IJavaObject, IDisposable, IJavaPeerable {
		}

		// Metadata.xml XPath interface reference: path="/api/package[@name='com.google.maps.android.clustering']/interface[@name='ClusterManager.OnClusterItemInfoWindowClickListener']"
		[global::Android.Runtime.Register ("com/google/maps/android/clustering/ClusterManager$OnClusterItemInfoWindowClickListener", "", "Com.Google.Maps.Android.Clustering.ClusterManager/IOnClusterItemInfoWindowClickListenerInvoker")]
		public interface IOnClusterItemInfoWindowClickListener : IJavaObject, IDisposable, IJavaPeerable {
		}

		// Metadata.xml XPath interface reference: path="/api/package[@name='com.google.maps.android.clustering']/interface[@name='ClusterManager.OnClusterItemInfoWindowLongClickListener']"
		[global::Android.Runtime.Register ("com/google/maps/android/clustering/ClusterManager$OnClusterItemInfoWindowLongClickListener", "", "Com.Google.Maps.Android.Clustering.ClusterManager/IOnClusterItemInfoWindowLongClickListenerInvoker")]
		public interface IOnClusterItemInfoWindowLongClickListener : IJavaObject, IDisposable, IJavaPeerable {
		}

	} // Com.Google.Maps.Android.Clustering.ClusterManager
}
