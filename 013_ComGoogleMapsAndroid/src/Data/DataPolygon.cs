/*
 * Declares the C# view of the Java DataPolygon interface, a geometry described by boundary
 * coordinate lists. It extends IGeometry with the same unbounded type parameter T.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Google.Maps.Android.Data {
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.google.maps.android.data']/interface[@name='DataPolygon']"

	[global::Android.Runtime.Register ("com/google/maps/android/data/DataPolygon", "", "Com.Google.Maps.Android.Data.IDataPolygonInvoker")]
	[global::Java.Interop.JavaTypeParameters (new global::System.String [] {"T"})]
	public interface IDataPolygon : IGeometry, IJavaObject, IDisposable, IJavaPeerable {

		// Java returns a List of lists. Each inner list is one inner boundary given as LatLng
		// points, so an empty outer list means there are no inner boundaries.
		global::System.Collections.Generic.IList<global::System.Collections.Generic.IList<global::Android.Gms.Maps.Model.LatLng>>? InnerBoundaryCoordinates {

			// Metadata.xml XPath method reference: path="/api/package[@name='com.google.maps.android.data']/interface[@name='DataPolygon']/method[@name='getInnerBoundaryCoordinates' and count(parameter)=0]"
			[global::Android.Runtime.Register ("getInnerBoundaryCoordinates", "()Ljava/util/List;", "GetGetInnerBoundaryCoordinatesHandler:Com.Google.Maps.Android.Data.IDataPolygonInvoker, GoogleMapUtils.Android")]
			get;
		}

		// A single list of LatLng points describing the outer boundary, mapped from a Java List to
		// a nullable IList.
		global::System.Collections.Generic.IList<global::Android.Gms.Maps.Model.LatLng>? OuterBoundaryCoordinates {

			// Metadata.xml XPath method reference: path="/api/package[@name='com.google.maps.android.data']/interface[@name='DataPolygon']/method[@name='getOuterBoundaryCoordinates' and count(parameter)=0]"
			[global::Android.Runtime.Register ("getOuterBoundaryCoordinates", "()Ljava/util/List;", "GetGetOuterBoundaryCoordinatesHandler:Com.Google.Maps.Android.Data.IDataPolygonInvoker, GoogleMapUtils.Android")]
			get;
		}

	} // Com.Google.Maps.Android.Data.IDataPolygon
}
