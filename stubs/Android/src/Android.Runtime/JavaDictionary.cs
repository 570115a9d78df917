// Stand-in for Android.Runtime.JavaDictionary: a .NET dictionary view over a java.util.Map
// (held by the Java VM stand-in as a Hashtable); writes go to the Java map.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Java.Interop;

namespace Android.Runtime
{
	[Register("java/util/HashMap", DoNotGenerateAcw = true)]
	public partial class JavaDictionary : Java.Lang.Object, IDictionary
	{
		/// <summary>
		/// Backed by a .NET Hashtable, so a null key throws ArgumentNullException here, while a
		/// java.util.HashMap accepts a null key.
		/// </summary>
		public JavaDictionary() : base(JavaVm.Ref(new Hashtable()), JniHandleOwnership.TransferLocalRef)
		{
		}

		public JavaDictionary(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer)
		{
		}

		internal Hashtable Map => (Hashtable)JavaVm.Deref(Handle);

		public static IDictionary FromJniHandle(IntPtr handle, JniHandleOwnership transfer)
		{
			if (handle == IntPtr.Zero)
				return null;
			return new JavaDictionary(handle, transfer);
		}

		public static IntPtr ToLocalJniHandle(IDictionary dictionary)
		{
			if (dictionary == null)
				return IntPtr.Zero;
			if (dictionary is JavaDictionary own)
				return JavaVm.Ref(own.Map);
			var map = new Hashtable();
			foreach (DictionaryEntry e in dictionary)
				map[e.Key] = e.Value;
			return JavaVm.Ref(map);
		}

		public object this[object key] { get => Map[key]; set => Map[key] = value; }
		public ICollection Keys => Map.Keys;
		public ICollection Values => Map.Values;
		public bool IsReadOnly => false;
		public bool IsFixedSize => false;
		public int Count => Map.Count;
		public object SyncRoot => Map.SyncRoot;
		public bool IsSynchronized => false;
		public void Add(object key, object value) => Map.Add(key, value);
		public void Clear() => Map.Clear();
		public bool Contains(object key) => Map.ContainsKey(key);
		public IDictionaryEnumerator GetEnumerator() => Map.GetEnumerator();
		public void Remove(object key) => Map.Remove(key);
		public void CopyTo(Array array, int index) => Map.CopyTo(array, index);
		IEnumerator IEnumerable.GetEnumerator() => Map.GetEnumerator();
	}

	public partial class JavaDictionary<K, V> : JavaDictionary, IDictionary<K, V>
	{
		public JavaDictionary()
		{
		}

		public JavaDictionary(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer)
		{
		}

		public static new IDictionary<K, V> FromJniHandle(IntPtr handle, JniHandleOwnership transfer)
		{
			if (handle == IntPtr.Zero)
				return null;
			return JavaVm.Deref(handle) is IDictionary<K, V> own ? own : new JavaDictionary<K, V>(handle, transfer);
		}

		public static IntPtr ToLocalJniHandle(IDictionary<K, V> dictionary) =>
			JavaDictionary.ToLocalJniHandle(dictionary as IDictionary ?? dictionary?.ToDictionary(e => e.Key, e => e.Value));

		public V this[K key] { get => Map.ContainsKey(key) ? (V)Map[key] : throw new KeyNotFoundException(); set => Map[key] = value; }
		ICollection<K> IDictionary<K, V>.Keys => Map.Keys.Cast<K>().ToList();
		ICollection<V> IDictionary<K, V>.Values => Map.Values.Cast<V>().ToList();
		public void Add(K key, V value) => Map.Add(key, value);
		public bool ContainsKey(K key) => Map.ContainsKey(key);
		public bool Remove(K key)
		{
			var had = Map.ContainsKey(key);
			Map.Remove(key);
			return had;
		}

		public bool TryGetValue(K key, out V value)
		{
			var had = Map.ContainsKey(key);
			value = had ? (V)Map[key] : default;
			return had;
		}

		public void Add(KeyValuePair<K, V> item) => Add(item.Key, item.Value);
		public bool Contains(KeyValuePair<K, V> item) => TryGetValue(item.Key, out var v) && Equals(v, item.Value);
		public void CopyTo(KeyValuePair<K, V>[] array, int arrayIndex) => this.ToList().CopyTo(array, arrayIndex);
		public bool Remove(KeyValuePair<K, V> item) => Contains(item) && Remove(item.Key);

		public new IEnumerator<KeyValuePair<K, V>> GetEnumerator()
		{
			foreach (DictionaryEntry e in Map)
				yield return new KeyValuePair<K, V>((K)e.Key, (V)e.Value);
		}
	}
}
