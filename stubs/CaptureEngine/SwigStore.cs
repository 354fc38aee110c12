// Stand-in for the capture engine's native object heap (native DLLs and device, not available):
// every object a SWIG proxy holds a handle to lives here as a bag of named fields.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Web.Script.Serialization;

namespace Obvoto.VideoCapture
{
	internal sealed class Bag : Dictionary<string, object>
	{
		public IntPtr Handle;
		public string Type;
	}

	internal static class SwigStore
	{
		static readonly Dictionary<IntPtr, Bag> bags = new Dictionary<IntPtr, Bag>();
		/// <summary>
		/// Handles are counter values that step by 16 from this base and serve only as keys into
		/// the bags table. Unlike real native pointers, they address no memory, so nothing can read
		/// or write through them with Marshal.
		/// </summary>
		static long next = 0x10000;

		public static IntPtr New(string type, params object[] fields)
		{
			Bag b = new Bag { Type = type };
			for (int i = 0; i + 1 < fields.Length; i += 2)
				b[(string)fields[i]] = fields[i + 1];
			return Register(b);
		}

		static IntPtr Register(Bag b)
		{
			lock (bags)
			{
				next += 16;
				b.Handle = new IntPtr(next);
				bags[b.Handle] = b;
			}
			return b.Handle;
		}

		public static Bag Of(HandleRef h) => Of(h.Handle);

		public static Bag Of(IntPtr p)
		{
			lock (bags)
				return bags.TryGetValue(p, out Bag b) ? b : null;
		}

		public static T Get<T>(HandleRef h, string field) => Get<T>(Of(h), field);

		public static T Get<T>(Bag b, string field)
		{
			if (b == null)
				return default(T);
			object v;
			lock (b)
				if (!b.TryGetValue(field, out v) || v == null)
					return default(T);
			if (v is T t)
				return t;
			return (T)Convert.ChangeType(v, typeof(T));
		}

		public static void Set(HandleRef h, string field, object value) => Set(Of(h), field, value);

		public static void Set(Bag b, string field, object value)
		{
			lock (b)
				b[field] = value;
		}

		/// <summary>An embedded object (borrowed handle): created on first use, freed with its parent.</summary>
		public static IntPtr Child(HandleRef h, string field) => ChildOf(Of(h), field).Handle;

		public static Bag ChildOf(Bag b, string field)
		{
			lock (b)
			{
				if (b.TryGetValue(field, out object v) && v is Bag c)
					return c;
				c = new Bag { Type = field };
				if (v is Dictionary<string, object> loaded)
					Copy(c, loaded);
				Register(c);
				b[field] = c;
				return c;
			}
		}

		/// <summary>Value assignment of an embedded object, as the native struct assignment does.</summary>
		public static void Assign(HandleRef h, string field, HandleRef src) => Copy(ChildOf(Of(h), field), Of(src));

		public static void Copy(Bag dst, Dictionary<string, object> src)
		{
			if (src == null || dst == null)
				return;
			KeyValuePair<string, object>[] items;
			lock (src)
				items = src.ToArray();
			foreach (var kv in items)
			{
				if (kv.Value is Dictionary<string, object> child)
					Copy(ChildOf(dst, kv.Key), child);
				else if (kv.Value is System.Collections.IList list && !(kv.Value is string))
					Set(dst, kv.Key, list.Cast<object>().Select(e => e is Dictionary<string, object> d ? CopyOf(d) : e).ToList());
				else
					Set(dst, kv.Key, kv.Value);
			}
		}

		static Bag CopyOf(Dictionary<string, object> d)
		{
			Bag copy = new Bag { Type = (d as Bag)?.Type };
			Register(copy);
			Copy(copy, d);
			return copy;
		}

		/// <summary>A new object of the same type holding a deep copy of the fields.</summary>
		public static IntPtr Clone(IntPtr p)
		{
			Bag src = Of(p);
			IntPtr copy = New(src?.Type);
			Copy(Of(copy), src);
			return copy;
		}

		public static void Delete(HandleRef h)
		{
			Bag b = Of(h);
			if (b == null)
				return;
			lock (bags)
				bags.Remove(h.Handle);
			lock (b)
				foreach (Bag c in b.Values.OfType<Bag>().ToArray())
					Delete(new HandleRef(null, c.Handle));
		}

		public static string ToJson(Bag b) => new JavaScriptSerializer().Serialize(Plain(b));

		public static Dictionary<string, object> FromJson(string json) => new JavaScriptSerializer().Deserialize<Dictionary<string, object>>(json);

		static Dictionary<string, object> Plain(Dictionary<string, object> b)
		{
			var d = new Dictionary<string, object>();
			lock (b)
				foreach (var kv in b)
					d[kv.Key] = kv.Value is Dictionary<string, object> c ? Plain(c) : kv.Value;
			return d;
		}
	}
}
