/*
 * Wraps the Java StaticCluster class as a managed peer, so C# code can build clusters, read them,
 * and add or remove items. Calls from C# into Java go through the shared _members table, which
 * looks up each Java method by a "name.signature" key and invokes it virtually. Calls from Java
 * into C# go through static n_ callbacks. Each callback's delegate is created lazily by the
 * Get…Handler method named in the member's Register attribute, and it forwards to the virtual
 * managed member, so C# subclass overrides take effect. The public constructor creates the Java
 * object unless the peer is already bound to one.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Google.Maps.Android.Clustering.Algo {
	/// <summary>
	/// DoNotGenerateAcw=true binds this class to an existing Java class, so no Java wrapper class
	/// is generated for this type itself.
	/// </summary>
	[global::Android.Runtime.Register ("com/google/maps/android/clustering/algo/StaticCluster", DoNotGenerateAcw=true)]
	[global::Java.Interop.JavaTypeParameters (new global::System.String [] {"T extends com.google.maps.android.clustering.ClusterItem"})]
	public class StaticCluster : global::Java.Lang.Object, global::Com.Google.Maps.Android.Clustering.ICluster {
		// There is one table per class, shared by every instance. It caches the Java class and the
		// method IDs found through the "name.signature" keys used below.
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/google/maps/android/clustering/algo/StaticCluster", typeof (StaticCluster));

		// Raw JNI handle of the Java class, for use by other binding code in this assembly.
		internal static IntPtr class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		// Hands the base Java.Lang.Object the shared table, so base-class calls resolve against
		// this Java class.
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		// ThresholdClass and ThresholdType identify this binding class to the base runtime logic,
		// which compares them with the actual type of a peer.
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		// The runtime uses this constructor to wrap a Java object that already exists. transfer
		// states whether this peer takes over the given JNI reference.
		protected StaticCluster (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		// Cached callback delegate, built on the first request.
		static Delegate? cb_getItems;
#pragma warning disable 0169
		// The runtime reaches this method by the name given in the Register attribute of Items,
		// when it registers native methods for a Java-side subclass.
		static Delegate GetGetItemsHandler ()
		{
			if (cb_getItems is null)
				cb_getItems = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetItems);
			return cb_getItems;
		}

		// Entry point for Java calls to getItems. It finds the managed peer for native__this with
		// DoNotTransfer, which leaves the caller's reference untouched. It then reads the virtual
		// Items, so an override runs.
		static IntPtr n_GetItems (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<Com.Google.Maps.Android.Clustering.Algo.StaticCluster> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Converts the managed collection into a new local Java reference that is returned to
			// the Java caller.
			return global::Android.Runtime.JavaCollection.ToLocalJniHandle (__this.Items);
		}
#pragma warning restore 0169

		// Calls Java getItems. The returned local reference is wrapped with TransferLocalRef, so
		// the wrapper takes ownership of it and releases it.
		public virtual unsafe global::System.Collections.ICollection Items {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.google.maps.android.clustering.algo']/class[@name='StaticCluster']/method[@name='getItems' and count(parameter)=0]"
			[global::Android.Runtime.Register ("getItems", "()Ljava/util/Collection;", "GetGetItemsHandler")]
			get {
				// The key has the form "method name.JNI signature" and is used to find and cache
				// the method ID.
				const string __id = "getItems.()Ljava/util/Collection;";
				// The finally block is empty because this call passes no argument references that
				// need releasing.
				try {
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					return global::Android.Runtime.JavaCollection.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		static Delegate? cb_getPosition;
#pragma warning disable 0169
		static Delegate GetGetPositionHandler ()
		{
			if (cb_getPosition is null)
				cb_getPosition = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetPosition);
			return cb_getPosition;
		}

		// Entry point for Java calls to getPosition. It converts the managed LatLng into a local
		// reference for the Java caller.
		static IntPtr n_GetPosition (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<Com.Google.Maps.Android.Clustering.Algo.StaticCluster> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.ToLocalJniHandle (__this.Position);
		}
#pragma warning restore 0169

		// Calls Java getPosition and wraps the result as a LatLng that takes ownership of the
		// local reference.
		public virtual unsafe global::Android.Gms.Maps.Model.LatLng Position {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.google.maps.android.clustering.algo']/class[@name='StaticCluster']/method[@name='getPosition' and count(parameter)=0]"
			[global::Android.Runtime.Register ("getPosition", "()Lcom/google/android/gms/maps/model/LatLng;", "GetGetPositionHandler")]
			get {
				const string __id = "getPosition.()Lcom/google/android/gms/maps/model/LatLng;";
				try {
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					return global::Java.Lang.Object.GetObject<global::Android.Gms.Maps.Model.LatLng> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		static Delegate? cb_getSize;
#pragma warning disable 0169
		static Delegate GetGetSizeHandler ()
		{
			if (cb_getSize is null)
				cb_getSize = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I) n_GetSize);
			return cb_getSize;
		}

		// Entry point for Java calls to getSize. An int is returned directly, so there is no
		// reference to manage.
		static int n_GetSize (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<Com.Google.Maps.Android.Clustering.Algo.StaticCluster> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.Size;
		}
#pragma warning restore 0169

		// Calls Java getSize through the int-returning invoke, so the result needs no wrapping.
		public virtual unsafe int Size {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.google.maps.android.clustering.algo']/class[@name='StaticCluster']/method[@name='getSize' and count(parameter)=0]"
			[global::Android.Runtime.Register ("getSize", "()I", "GetGetSizeHandler")]
			get {
				const string __id = "getSize.()I";
				try {
					var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
					return __rm;
				} finally {
				}
			}
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.google.maps.android.clustering.algo']/class[@name='StaticCluster']/constructor[@name='StaticCluster' and count(parameter)=1 and parameter[1][@type='com.google.android.gms.maps.model.LatLng']]"
		[global::Android.Runtime.Register (".ctor", "(Lcom/google/android/gms/maps/model/LatLng;)V", "")]
		public unsafe StaticCluster (global::Android.Gms.Maps.Model.LatLng? center) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A nonzero handle means this peer is already bound to a Java object, so creating a
			// second one must be skipped.
			if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
				return;

			try {
				// One argument slot, matching the single LatLng parameter in the constructor
				// signature.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null center is passed to Java as a null reference (IntPtr.Zero).
				__args [0] = new JniArgumentValue ((center == null) ? IntPtr.Zero : ((global::Java.Lang.Object) center).Handle);
				var __r = _members.InstanceMethods.StartCreateInstance ("(Lcom/google/android/gms/maps/model/LatLng;)V", this.GetType (), __args);
				// The handle is set between StartCreateInstance and FinishCreateInstance. That way
				// the peer already holds the new object while the Java constructor runs, and
				// callbacks made during construction can find it.
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Lcom/google/android/gms/maps/model/LatLng;)V", this, __args);
			} finally {
				// Keeps center reachable until the Java constructor returns, because only its raw
				// handle was passed.
				GC.KeepAlive (center);
			}
		}

		static Delegate? cb_add_Lcom_google_maps_android_clustering_ClusterItem_;
#pragma warning disable 0169
		static Delegate GetAdd_Lcom_google_maps_android_clustering_ClusterItem_Handler ()
		{
			if (cb_add_Lcom_google_maps_android_clustering_ClusterItem_ is null)
				cb_add_Lcom_google_maps_android_clustering_ClusterItem_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_Z) n_Add_Lcom_google_maps_android_clustering_ClusterItem_);
			return cb_add_Lcom_google_maps_android_clustering_ClusterItem_;
		}

		// Entry point for Java calls to add. It wraps the incoming item without taking ownership
		// and forwards it to the virtual Add.
		static bool n_Add_Lcom_google_maps_android_clustering_ClusterItem_ (IntPtr jnienv, IntPtr native__this, IntPtr native_t)
		{
			var __this = global::Java.Lang.Object.GetObject<Com.Google.Maps.Android.Clustering.Algo.StaticCluster> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var p0 = global::Java.Lang.Object.GetObject<Java.Lang.Object> (native_t, JniHandleOwnership.DoNotTransfer)!;
			bool __ret = __this.Add (p0);
			return __ret;
		}
#pragma warning restore 0169

		[global::Android.Runtime.Register ("add", "(Lcom/google/maps/android/clustering/ClusterItem;)Z", "GetAdd_Lcom_google_maps_android_clustering_ClusterItem_Handler")]
		public virtual unsafe bool Add (Java.Lang.Object? t)
		{
			const string __id = "add.(Lcom/google/maps/android/clustering/ClusterItem;)Z";
			// Creates a local reference for t, or zero when t is null, and this method owns it.
			// The finally block deletes it, so repeated calls do not build up local references.
			IntPtr native_t = JNIEnv.ToLocalJniHandle (t);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_t);
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, __args);
				return __rm;
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_t);
				// Keeps t reachable until the Java call has finished with its handle.
				GC.KeepAlive (t);
			}
		}

		static Delegate? cb_remove_Lcom_google_maps_android_clustering_ClusterItem_;
#pragma warning disable 0169
		static Delegate GetRemove_Lcom_google_maps_android_clustering_ClusterItem_Handler ()
		{
			if (cb_remove_Lcom_google_maps_android_clustering_ClusterItem_ is null)
				cb_remove_Lcom_google_maps_android_clustering_ClusterItem_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_Z) n_Remove_Lcom_google_maps_android_clustering_ClusterItem_);
			return cb_remove_Lcom_google_maps_android_clustering_ClusterItem_;
		}

		// Entry point for Java calls to remove. It mirrors the add callback and forwards to the
		// virtual Remove.
		static bool n_Remove_Lcom_google_maps_android_clustering_ClusterItem_ (IntPtr jnienv, IntPtr native__this, IntPtr native_t)
		{
			var __this = global::Java.Lang.Object.GetObject<Com.Google.Maps.Android.Clustering.Algo.StaticCluster> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var p0 = global::Java.Lang.Object.GetObject<Java.Lang.Object> (native_t, JniHandleOwnership.DoNotTransfer)!;
			bool __ret = __this.Remove (p0);
			return __ret;
		}
#pragma warning restore 0169

		[global::Android.Runtime.Register ("remove", "(Lcom/google/maps/android/clustering/ClusterItem;)Z", "GetRemove_Lcom_google_maps_android_clustering_ClusterItem_Handler")]
		public virtual unsafe bool Remove (Java.Lang.Object? t)
		{
			const string __id = "remove.(Lcom/google/maps/android/clustering/ClusterItem;)Z";
			// Creates a local reference owned by this method. It is deleted in finally whether the
			// Java call returns or throws.
			IntPtr native_t = JNIEnv.ToLocalJniHandle (t);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_t);
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, __args);
				return __rm;
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_t);
				GC.KeepAlive (t);
			}
		}

	}
}
