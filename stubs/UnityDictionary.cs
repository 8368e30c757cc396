// Replacement for the outside serialisable-dictionary script that ObjectDictionary derives from:
// pairs with a virtual key and value, and a dictionary whose subclass keeps the pairs.
using System.Collections.Generic;

[System.Serializable]
public class UnityKeyValuePair<K, V>
{
    public UnityKeyValuePair(K key, V value)
    {
        Key = key;
        Value = value;
    }

    public virtual K Key { get; set; }
    public virtual V Value { get; set; }
}

[System.Serializable]
public class UnityNameValuePair<V> : UnityKeyValuePair<string, V>
{
    public UnityNameValuePair(string key, V value) : base(key, value)
    {
    }
}

public abstract class UnityDictionary<K, V>
{
    /// <summary>A new dictionary starts empty, as a deserialised one does.</summary>
    protected UnityDictionary()
    {
        Clear();
    }

    protected abstract List<UnityKeyValuePair<K, V>> KeyValuePairs { get; set; }

    protected abstract void SetKeyValuePair(K k, V v);

    /// <summary>A missing key reads default.</summary>
    public V this[K key]
    {
        get
        {
            UnityKeyValuePair<K, V> pair = KeyValuePairs.Find(p => EqualityComparer<K>.Default.Equals(p.Key, key));
            return pair == null ? default(V) : pair.Value;
        }
        set { SetKeyValuePair(key, value); }
    }

    public int Count { get { return KeyValuePairs.Count; } }

    public void Clear()
    {
        KeyValuePairs = null;
    }
}

public abstract class UnityDictionary<V> : UnityDictionary<string, V>
{
}
