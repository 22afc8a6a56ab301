// Stand-in for Java.Interop: the peer member tables that bound classes call Java through.
using System;
using Java.Interop.StandIn;

namespace Java.Interop {
	[AttributeUsage (AttributeTargets.Class | AttributeTargets.Interface | AttributeTargets.Method)]
	public sealed class JavaTypeParametersAttribute : Attribute {
		/// <summary>
		/// The type parameter names are dropped; the library's attribute keeps them in its
		/// TypeParameters property.
		/// </summary>
		public JavaTypeParametersAttribute (string[] typeParameters)
		{
		}
	}

	public struct JniObjectReference {
		public JniObjectReference (IntPtr handle) => Handle = handle;
		public IntPtr Handle { get; }
	}

	/// <summary>
	/// Holds only a pointer-sized value from an IntPtr; the library's struct also has a constructor
	/// for each JNI primitive type.
	/// </summary>
	public struct JniArgumentValue {
		IntPtr l;
		public JniArgumentValue (IntPtr value) => l = value;
	}

	public sealed class JniType {
		internal JniType (string name) => PeerReference = new JniObjectReference (Android.Runtime.JNIEnv.FindClass (name));
		public JniObjectReference PeerReference { get; }
	}

	public class JniPeerMembers {
		readonly string name;
		JniType type;

		public JniPeerMembers (string jniPeerTypeName, Type managedPeerType)
		{
			name = jniPeerTypeName;
			ManagedPeerType = managedPeerType;
			InstanceMethods = new JniInstanceMethods (this);
		}

		public Type ManagedPeerType { get; }
		public JniType JniPeerType => type ??= new JniType (name);
		public JniInstanceMethods InstanceMethods { get; }

		public sealed unsafe class JniInstanceMethods {
			readonly JniPeerMembers members;

			internal JniInstanceMethods (JniPeerMembers members) => this.members = members;

			JClass Class => Jvm.FindClass (members.name);

			// A .NET subclass gets a Java object of its own class; the constructor runs in FinishCreateInstance.
			public JniObjectReference StartCreateInstance (string constructorSignature, Type declaringType, JniArgumentValue* parameters)
			{
				return new JniObjectReference (Jvm.Ref (Jvm.ClassOf (declaringType).New ()));
			}

			public void FinishCreateInstance (string constructorSignature, Java.Lang.Object self, JniArgumentValue* parameters)
			{
				Jvm.Call (Jvm.Deref (self.Handle), "<init>" + constructorSignature, Jvm.ReadArgs (constructorSignature, (byte*) parameters), Class);
			}

			// On an instance of a .NET subclass the bound class's own Java method runs, so an
			// override is not re-entered.
			object Invoke (string encodedMember, Java.Lang.Object self, JniArgumentValue* parameters)
			{
				var key = encodedMember.Remove (encodedMember.IndexOf ('.'), 1);
				var args = Jvm.ReadArgs (key, (byte*) parameters);
				return Jvm.Result (Jvm.Call (Jvm.Deref (self.Handle), key, args, self.GetType () == members.ManagedPeerType ? null : Class));
			}

			public JniObjectReference InvokeVirtualObjectMethod (string encodedMember, Java.Lang.Object self, JniArgumentValue* parameters) => new JniObjectReference ((IntPtr) Invoke (encodedMember, self, parameters));
			public int InvokeVirtualInt32Method (string encodedMember, Java.Lang.Object self, JniArgumentValue* parameters) => (int) Invoke (encodedMember, self, parameters);
			public bool InvokeVirtualBooleanMethod (string encodedMember, Java.Lang.Object self, JniArgumentValue* parameters) => (bool) Invoke (encodedMember, self, parameters);
		}
	}
}
