/*
 * Declares the C# view of the Java Geometry interface, with an unbounded type parameter T that C#
 * sees erased.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Google.Maps.Android.Data {
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.google.maps.android.data']/interface[@name='Geometry']"

	[global::Android.Runtime.Register ("com/google/maps/android/data/Geometry", "", "Com.Google.Maps.Android.Data.IGeometryInvoker")]
	[global::Java.Interop.JavaTypeParameters (new global::System.String [] {"T"})]
	public interface IGeometry : IJavaObject, IDisposable, IJavaPeerable {

		// Because T is erased, the geometry object arrives as Java.Lang.Object and callers must
		// cast it.
		Java.Lang.Object? GeometryObject {

			// Metadata.xml XPath method reference: path="/api/package[@name='com.google.maps.android.data']/interface[@name='Geometry']/method[@name='getGeometryObject' and count(parameter)=0]"
			[global::Android.Runtime.Register ("getGeometryObject", "()Ljava/lang/Object;", "GetGetGeometryObjectHandler:Com.Google.Maps.Android.Data.IGeometryInvoker, GoogleMapUtils.Android")]
			get;
		}

		// Java getGeometryType, exposed as a nullable string.
		string? GeometryType {

			// Metadata.xml XPath method reference: path="/api/package[@name='com.google.maps.android.data']/interface[@name='Geometry']/method[@name='getGeometryType' and count(parameter)=0]"
			[global::Android.Runtime.Register ("getGeometryType", "()Ljava/lang/String;", "GetGetGeometryTypeHandler:Com.Google.Maps.Android.Data.IGeometryInvoker, GoogleMapUtils.Android")]
			get;
		}

	} // Com.Google.Maps.Android.Data.IGeometry
}
