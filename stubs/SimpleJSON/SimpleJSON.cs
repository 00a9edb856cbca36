// Stands in for SimpleJSON (the older API with JSONClass), with only what AMNetworkManager uses:
// objects of string values, built with Add, the [key] indexer and AsInt, written by ToString, and
// read back by Parse (which hands the reading on to System.Text.Json). As in SimpleJSON, a missing
// key reads as a placeholder that equals null and becomes a real entry once it is given a value.
using System.Collections.Generic;
using System.Text;
using System.Text.Json;

namespace SimpleJSON
{
	public class JSONNode
	{
		public virtual JSONNode this[string aKey]
		{
			get { return null; }
			set { }
		}

		public virtual string Value
		{
			get { return string.Empty; }
			set { }
		}

		public virtual int AsInt
		{
			get { int v; return int.TryParse(Value, out v) ? v : 0; }
			set { Value = value.ToString(); }
		}

		public virtual void Add(string aKey, JSONNode aItem)
		{
		}

		/// <summary>
		/// Returns null for text that is empty or not JSON.
		/// </summary>
		public static JSONNode Parse(string aJSON)
		{
			try
			{
				using (JsonDocument doc = JsonDocument.Parse(aJSON))
				{
					return FromElement(doc.RootElement);
				}
			}
			catch (JsonException)
			{
				return null;
			}
		}

		private static JSONNode FromElement(JsonElement e)
		{
			if (e.ValueKind != JsonValueKind.Object)
			{
				return new JSONData(e.ToString());
			}
			JSONClass node = new JSONClass();
			foreach (JsonProperty p in e.EnumerateObject())
			{
				node.Add(p.Name, FromElement(p.Value));
			}
			return node;
		}

		public static implicit operator JSONNode(string s)
		{
			return new JSONData(s);
		}

		public static implicit operator string(JSONNode d)
		{
			return d == null ? null : d.Value;
		}

		public static bool operator ==(JSONNode a, object b)
		{
			if (b == null && a is JSONLazyCreator)
			{
				return true;
			}
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(JSONNode a, object b)
		{
			return !(a == b);
		}

		public override bool Equals(object obj)
		{
			return this == obj;
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}
	}

	public class JSONClass : JSONNode
	{
		private readonly Dictionary<string, JSONNode> dict = new Dictionary<string, JSONNode>();

		public override JSONNode this[string aKey]
		{
			get
			{
				JSONNode node;
				return dict.TryGetValue(aKey, out node) ? node : new JSONLazyCreator(this, aKey);
			}
			set { dict[aKey] = value; }
		}

		public override void Add(string aKey, JSONNode aItem)
		{
			dict[aKey] = aItem;
		}

		public override string ToString()
		{
			StringBuilder sb = new StringBuilder("{");
			foreach (KeyValuePair<string, JSONNode> p in dict)
			{
				if (sb.Length > 1)
				{
					sb.Append(',');
				}
				sb.Append(JsonSerializer.Serialize(p.Key)).Append(':').Append(p.Value.ToString());
			}
			return sb.Append('}').ToString();
		}
	}

	public class JSONData : JSONNode
	{
		private string data;

		public JSONData(string aData)
		{
			data = aData;
		}

		public override string Value
		{
			get { return data; }
			set { data = value; }
		}

		public override string ToString()
		{
			return JsonSerializer.Serialize(data);
		}
	}

	/// <summary>
	/// What the indexer gives for a missing key: it adds itself to its object once a value is set.
	/// </summary>
	internal class JSONLazyCreator : JSONNode
	{
		private readonly JSONNode parent;
		private readonly string key;

		public JSONLazyCreator(JSONNode aParent, string aKey)
		{
			parent = aParent;
			key = aKey;
		}

		public override string Value
		{
			get { return string.Empty; }
			set { parent[key] = new JSONData(value); }
		}

		public override string ToString()
		{
			return string.Empty;
		}
	}
}
