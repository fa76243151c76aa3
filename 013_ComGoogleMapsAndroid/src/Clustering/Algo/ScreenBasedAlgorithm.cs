using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Google.Maps.Android.Clustering.Algo {
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.google.maps.android.clustering.algo']/interface[@name='ScreenBasedAlgorithm']"

	[global::Android.Runtime.Register ("com/google/maps/android/clustering/algo/ScreenBasedAlgorithm", "", "Com.Google.Maps.Android.Clustering.Algo.IScreenBasedAlgorithmInvoker")]
	[global::Java.Interop.JavaTypeParameters (new global::System.String [] {"T extends com.google.maps.android.clustering.ClusterItem"})]
	public interface IScreenBasedAlgorithm : IAlgorithm, IJavaObject, IDisposable, IJavaPeerable {

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.maps.android.clustering.algo']/interface[@name='ScreenBasedAlgorithm']/method[@name='onCameraChange' and count(parameter)=1 and parameter[1][@type='com.google.android.gms.maps.model.CameraPosition']]"
		[global::Android.Runtime.Register ("onCameraChange", "(Lcom/google/android/gms/maps/model/CameraPosition;)V", "GetOnCameraChange_Lcom_google_android_gms_maps_model_CameraPosition_Handler:Com.Google.Maps.Android.Clustering.Algo.IScreenBasedAlgorithmInvoker, GoogleMapUtils.Android")]
		void OnCameraChange (global::Android.Gms.Maps.Model.CameraPosition? p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.maps.android.clustering.algo']/interface[@name='ScreenBasedAlgorithm']/method[@name='shouldReclusterOnMapMovement' and count(parameter)=0]"
		[global::Android.Runtime.Register ("shouldReclusterOnMapMovement", "()Z", "GetShouldReclusterOnMapMovementHandler:Com.Google.Maps.Android.Clustering.Algo.IScreenBasedAlgorithmInvoker, GoogleMapUtils.Android")]
		bool ShouldReclusterOnMapMovement ();

	} // Com.Google.Maps.Android.Clustering.Algo.IScreenBasedAlgorithm
}
