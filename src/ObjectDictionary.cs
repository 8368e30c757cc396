/*
 * Backs a string-to-string UnityDictionary with a serialized list of ObjectKvp entries, each
 * keeping its value in a public field. The base class reads pairs through KeyValuePairs and writes
 * single entries through SetKeyValuePair, and this class converts between ObjectKvp and
 * UnityKeyValuePair in both directions.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public sealed class ObjectKvp : UnityNameValuePair<string>
{
    public string value;
    public ObjectKvp(string key, string value) : base(key, value) { }
    public override string Value { get { return value; } set { this.value = value; } }
}

[System.Serializable]
public class ObjectDictionary : UnityDictionary<string>
{
    // When serializing, one can use inheritance to simplify the key/value pairs into a typed/named pair for each entry being stored.
    public List<ObjectKvp> values;

    /// <summary>
    /// Each get returns a newly built list of converted copies, so changing that list leaves values
    /// untouched; the setter appends to values instead of replacing it, and only a null value
    /// resets it to empty.
    /// </summary>
    protected override List<UnityKeyValuePair<string, string>> KeyValuePairs
    {
        get
        {
            if (values == null) { values = new List<ObjectKvp>(); }
            var result = new List<UnityKeyValuePair<string, string>>();
            foreach (var item in values) { result.Add(ConvertOkvp(item)); }
            return result;
        }

        set
        {
            if (value == null) {values = new List<ObjectKvp>(); return; }
            foreach (var item in value) { values.Add(ConvertUkvp(item)); }
        }
    }

    public ObjectKvp ConvertUkvp(UnityKeyValuePair<string, string> ukvp)
    {
        return new ObjectKvp(ukvp.Key, ukvp.Value);
    }

    public UnityKeyValuePair<string, string> ConvertOkvp(ObjectKvp okvp)
    {
        return new UnityKeyValuePair<string, string>(okvp.Key, okvp.Value);
    }

    /// <summary>
    /// Matches the first entry whose key equals k: a null v removes it, any other v replaces it
    /// with a new pair, and an unknown key is appended.
    /// </summary>
    protected override void SetKeyValuePair(string k, string v)
    {
        int index = values.FindIndex(x => x.Key == k);
        if (index != -1) { if (v == null) { values.RemoveAt(index); } else { values[index] = new ObjectKvp(k, v); } }
        else { values.Add(new ObjectKvp(k, v)); }
    }
}
