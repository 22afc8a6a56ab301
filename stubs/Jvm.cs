// Stand-in: a small in-process Java VM for the Android runtime these machines lack: a handle table of
// local and global references, classes by JNI name, and calls into .NET peers through `Register` connectors.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using Android.Runtime;

namespace Java.Interop.StandIn {
	delegate object JMethod (JObject self, object[] args);

	class JObject {
		public JClass Class;
		public Java.Lang.Object Peer;
	}

	class JString : JObject {
		public string Value;
	}

	// java/util/ArrayList and java/util/HashSet; a set adds an element only once.
	class JList : JObject {
		public List<JObject> Items = new List<JObject> ();
		public bool Add (JObject o)
		{
			// Membership uses .NET reference equality, since JObject defines no Equals;
			// java.util.HashSet compares with equals() and hashCode(), so two distinct objects
			// that Java calls equal both stay in the set here.
			if (Class.Name == "java/util/HashSet" && Items.Contains (o))
				return false;
			Items.Add (o);
			return true;
		}
	}

	class JClass : JObject {
		public string Name;
		public JClass Super;
		public JClass[] Interfaces = new JClass [0];
		public Func<JObject> Alloc;
		public Dictionary<string, JMethod> Methods = new Dictionary<string, JMethod> ();

		public bool Is (JClass c) => c == this || (Super != null && Super.Is (c)) || Interfaces.Any (i => i.Is (c));
		public JMethod Find (string key) => Methods.TryGetValue (key, out var m) ? m : Super?.Find (key);
		public JObject New ()
		{
			var o = Alloc ();
			o.Class = this;
			return o;
		}
		public JClass Def (string key, JMethod m)
		{
			Methods [key] = m;
			return this;
		}
	}

	static partial class Jvm {
		static readonly object gate = new object ();
		static readonly Dictionary<string, JClass> classes = new Dictionary<string, JClass> ();
		static readonly Dictionary<IntPtr, (JObject obj, bool global)> refs = new Dictionary<IntPtr, (JObject, bool)> ();
		static readonly List<string> methodIds = new List<string> ();
		static readonly Dictionary<Type, JClass> peerClasses = new Dictionary<Type, JClass> ();
		static Dictionary<string, Type> bound;
		static int seenAssemblies;
		static long next = 0x1000;

		/// <summary>
		/// A local reference made here stays live until Delete is called; JNI frees a native
		/// method's local references when the method returns, which this table never does.
		/// </summary>
		public static IntPtr Ref (JObject o, bool global = false)
		{
			if (o == null)
				return IntPtr.Zero;
			lock (gate) {
				var h = new IntPtr (next += 8);
				refs [h] = (o, global);
				return h;
			}
		}

		public static JObject Deref (IntPtr h)
		{
			if (h == IntPtr.Zero)
				return null;
			lock (gate)
				return refs.TryGetValue (h, out var r) ? r.obj : throw new InvalidOperationException ($"JNI: 0x{h:x} is not a live reference");
		}

		public static void Delete (IntPtr h, bool global)
		{
			if (h == IntPtr.Zero)
				return;
			lock (gate) {
				if (!refs.TryGetValue (h, out var r) || r.global != global)
					throw new InvalidOperationException ($"JNI: 0x{h:x} is not a live {(global ? "global" : "local")} reference");
				refs.Remove (h);
			}
		}

		public static void Release (IntPtr h, JniHandleOwnership transfer)
		{
			if (transfer != JniHandleOwnership.DoNotTransfer)
				Delete (h, transfer == JniHandleOwnership.TransferGlobalRef);
		}

		public static JClass FindClass (string name)
		{
			lock (gate) {
				if (classes.Count == 0)
					DefineClasses ();
				return classes [name];
			}
		}

		static JClass Define (string name, string super, params string[] interfaces)
		{
			var s = super == null ? null : classes [super];
			return classes [name] = new JClass { Name = name, Super = s, Alloc = s?.Alloc, Interfaces = interfaces.Select (Interface).ToArray () };
		}

		static JClass Interface (string name)
		{
			return classes.TryGetValue (name, out var c) ? c : Define (name, null);
		}

		/// <summary>
		/// The class is ignored: IDs are shared by name and signature across all classes, and an
		/// unknown method is not reported here, as JNI GetMethodID would with NoSuchMethodError,
		/// but only when it is called.
		/// </summary>
		public static IntPtr MethodId (JClass c, string name, string sig)
		{
			var key = name + sig;
			lock (gate) {
				int i = methodIds.IndexOf (key);
				if (i < 0)
					methodIds.Add (key);
				return new IntPtr (i < 0 ? methodIds.Count : i + 1);
			}
		}

		public static string MethodKey (IntPtr id)
		{
			lock (gate)
				return methodIds [(int) id - 1];
		}

		// Dispatches on the object's own class, or on `nonVirtual` when given.
		public static object Call (JObject self, string key, object[] args = null, JClass nonVirtual = null)
		{
			var m = (nonVirtual ?? self.Class).Find (key) ?? throw new MissingMethodException ($"java.lang.AbstractMethodError: {self.Class.Name}.{key}");
			return m (self, args ?? new object [0]);
		}

		public static IntPtr New (string classAndCtor, params object[] args)
		{
			int i = classAndCtor.IndexOf ('(');
			var c = FindClass (classAndCtor.Substring (0, i));
			var o = c.New ();
			Call (o, "<init>" + classAndCtor.Substring (i), args, c);
			return Ref (o);
		}

		public static unsafe object[] ReadArgs (string sig, byte* p)
		{
			var args = new List<object> ();
			for (int i = sig.IndexOf ('(') + 1; sig [i] != ')'; i++, p += 8) {
				char t = sig [i];
				while (sig [i] == '[')
					i++;
				if (sig [i] == 'L')
					i = sig.IndexOf (';', i);
				args.Add (t switch { 'Z' => *p != 0, 'I' => *(int*) p, 'J' => *(long*) p, 'F' => *(float*) p, 'D' => *(double*) p, _ => Deref (*(IntPtr*) p) });
			}
			return args.ToArray ();
		}

		public static object Result (object r) => r is JObject or null ? Ref ((JObject) r) : r;

		static RegisterAttribute Reg (MemberInfo m) => m.GetCustomAttribute<RegisterAttribute> (false);

		static bool IsBound (Type t) => Reg (t)?.DoNotGenerateAcw == true;

		// The Java class of a bound .NET type, or one made for a .NET type from its nearest bound
		// base class, the bound interfaces it adds and the members it overrides.
		public static JClass ClassOf (Type t)
		{
			if (IsBound (t))
				return FindClass (Reg (t).Name);
			lock (gate) {
				if (peerClasses.TryGetValue (t, out var c))
					return c;
				var b = t;
				while (!IsBound (b))
					b = b.BaseType;
				var ifaces = t.GetInterfaces ().Except (b.GetInterfaces ()).Where (i => Reg (i) != null).ToArray ();
				var s = FindClass (Reg (b).Name);
				c = new JClass { Name = "net/" + t.FullName.Replace ('.', '/'), Super = s, Alloc = s.Alloc, Interfaces = ifaces.Select (i => Interface (Reg (i).Name)).ToArray () };
				foreach (var m in ifaces.SelectMany (i => i.GetMethods ()).Where (m => Reg (m) != null))
					c.Methods [Reg (m).Name + Reg (m).Signature] = Native (Reg (m).Connector, m.DeclaringType);
				foreach (var m in t.GetMethods (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)) {
					var d = m.GetBaseDefinition ();
					if (d != m && !IsBound (m.DeclaringType) && Reg (d) is RegisterAttribute r && r.Connector != "")
						c.Methods [r.Name + r.Signature] = Native (r.Connector, d.DeclaringType);
				}
				return peerClasses [t] = c;
			}
		}

		// What the Android runtime does at registration: the connector gives the handler, the
		// handler the delegate, which is invoked with (jnienv, this, args…) as JNI would.
		static JMethod Native (string connector, Type declaring)
		{
			var parts = connector.Split (new [] { ':' }, 2);
			Delegate d = null;
			return (self, args) => {
				var type = parts.Length > 1 ? Type.GetType (parts [1], true) : declaring;
				d ??= (Delegate) type.GetMethod (parts [0], BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic).Invoke (null, null);
				var handles = new List<IntPtr> ();
				// The environment pointer passed first is a fixed IntPtr of 1, not a usable
				// JNIEnv.
				var native = new object [] { new IntPtr (1), self }.Concat (args).Select (a => {
					if (a is not JObject and not null)
						return a;
					var h = Ref ((JObject) a);
					handles.Add (h);
					return h;
				}).ToArray ();
				object r;
				try {
					r = d.DynamicInvoke (native);
				} catch (TargetInvocationException e) {
					ExceptionDispatchInfo.Capture (e.InnerException).Throw ();
					throw;
				}
				foreach (var h in handles)
					Delete (h, false);
				if (r is not IntPtr rh)
					return r;
				var o = Deref (rh);
				Delete (rh, false);
				return o;
			};
		}

		// The bound .NET class of a Java class or of its nearest bound superclass.
		public static Type BoundType (JClass c)
		{
			lock (gate) {
				var all = AppDomain.CurrentDomain.GetAssemblies ();
				if (bound == null || all.Length != seenAssemblies) {
					var mine = typeof (Jvm).Assembly;
					bound = all.Where (a => a == mine || a.GetReferencedAssemblies ().Any (n => n.Name == mine.GetName ().Name))
						.SelectMany (a => a.GetTypes ()).Where (t => !t.IsInterface && IsBound (t))
						.GroupBy (t => Reg (t).Name).ToDictionary (g => g.Key, g => g.First ());
					seenAssemblies = all.Length;
				}
				for (; c != null; c = c.Super)
					if (bound.TryGetValue (c.Name, out var t))
						return t;
				return null;
			}
		}
	}
}
