// Stand-in for Mono.Android's Java.Lang.Object: the .NET peer of an object in the stand-in Java VM.
using System;
using System.Reflection;
using System.Runtime.ExceptionServices;
using Android.Runtime;
using Java.Interop;
using Java.Interop.StandIn;

namespace Java.Lang {
	[Register ("java/lang/Object", DoNotGenerateAcw=true)]
	public class Object : IJavaObject, IDisposable {
		static readonly JniPeerMembers _members = new XAPeerMembers ("java/lang/Object", typeof (Object));

		// A .NET subclass gets a Java object of its own, whose class names what it implements.
		public Object ()
		{
			SetHandle (Jvm.Ref (Jvm.ClassOf (GetType ()).New ()), JniHandleOwnership.TransferLocalRef);
		}

		public Object (IntPtr handle, JniHandleOwnership transfer)
		{
			if (handle != IntPtr.Zero)
				SetHandle (handle, transfer);
		}

		public IntPtr Handle { get; private set; }

		public virtual JniPeerMembers JniPeerMembers => _members;

		protected virtual IntPtr ThresholdClass => JniPeerMembers.JniPeerType.PeerReference.Handle;

		protected virtual Type ThresholdType => JniPeerMembers.ManagedPeerType;

		// The peer holds a global reference of its own; the first peer of a Java object is the one GetObject returns.
		protected void SetHandle (IntPtr value, JniHandleOwnership transfer)
		{
			var o = Jvm.Deref (value);
			Handle = Jvm.Ref (o, true);
			Jvm.Release (value, transfer);
			o.Peer ??= this;
		}

		public void Dispose ()
		{
			Dispose (true);
		}

		protected virtual void Dispose (bool disposing)
		{
			if (Handle == IntPtr.Zero)
				return;
			var o = Jvm.Deref (Handle);
			if (o.Peer == this)
				o.Peer = null;
			JNIEnv.DeleteGlobalRef (Handle);
			Handle = IntPtr.Zero;
		}

		public static T GetObject<T> (IntPtr jnienv, IntPtr handle, JniHandleOwnership transfer) where T : class, IJavaObject
		{
			return GetObject<T> (handle, transfer);
		}

		public static T GetObject<T> (IntPtr handle, JniHandleOwnership transfer) where T : class, IJavaObject
		{
			return (T) GetObject (handle, transfer, typeof (T));
		}

		// The registered peer; else the bound class of the object's Java class when it fits;
		// else the invoker that an interface's Register attribute names.
		internal static object GetObject (IntPtr handle, JniHandleOwnership transfer, Type type)
		{
			var o = Jvm.Deref (handle);
			try {
				if (o == null || type.IsInstanceOfType (o.Peer))
					return o?.Peer;
				var wrapper = Jvm.BoundType (o.Class);
				if (!type.IsAssignableFrom (wrapper) && type.IsInterface)
					wrapper = type.Assembly.GetType (type.GetCustomAttribute<RegisterAttribute> ().Connector);
				if (wrapper == null || !type.IsAssignableFrom (wrapper))
					throw new InvalidCastException ($"Unable to convert instance of type '{JNIEnv.GetClassNameFromInstance (handle)}' to type '{type}'.");
				var ctor = wrapper.GetConstructor (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, new [] { typeof (IntPtr), typeof (JniHandleOwnership) });
				return ctor.Invoke (new object [] { handle, JniHandleOwnership.DoNotTransfer });
			} catch (TargetInvocationException e) {
				ExceptionDispatchInfo.Capture (e.InnerException).Throw ();
				throw;
			} finally {
				Jvm.Release (handle, transfer);
			}
		}
	}
}
