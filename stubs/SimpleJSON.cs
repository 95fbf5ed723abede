// Replacement for the SimpleJSON plug-in: the JSON nodes the game's scripts use to save their
// ingredients; parsing hands on to System.Text.Json.
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;

namespace SimpleJSON
{
	public class JSONNode
	{
		public virtual JSONNode this[int index] { get { return null; } set { } }
		public virtual JSONNode this[string key] { get { return null; } set { } }
		public virtual int Count { get { return 0; } }
		public virtual string Value { get { return string.Empty; } }
		public JSONClass AsObject { get { return this as JSONClass; } }

		public virtual void Add(JSONNode item)
		{
		}

		public static implicit operator JSONNode(string value)
		{
			return new JSONText(value);
		}

		public static implicit operator string(JSONNode node)
		{
			return ReferenceEquals(node, null) ? null : node.Value;
		}

		/// <summary>
		/// A missing key never equals null in this stub, unlike SimpleJSON, where its placeholder
		/// compares equal to null.
		/// </summary>
		public static bool operator ==(JSONNode a, object b)
		{
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(JSONNode a, object b)
		{
			return !ReferenceEquals(a, b);
		}

		public override bool Equals(object o)
		{
			return ReferenceEquals(this, o);
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		public static JSONNode Parse(string text)
		{
			return Read(JsonDocument.Parse(text).RootElement);
		}

		private static JSONNode Read(JsonElement element)
		{
			JSONNode node;
			switch (element.ValueKind)
			{
				case JsonValueKind.Object:
					node = new JSONClass();
					foreach (JsonProperty property in element.EnumerateObject()) { node[property.Name] = Read(property.Value); }
					return node;
				case JsonValueKind.Array:
					node = new JSONArray();
					foreach (JsonElement item in element.EnumerateArray()) { node.Add(Read(item)); }
					return node;
				case JsonValueKind.String:
					return new JSONText(element.GetString());
				default:
					return new JSONText(element.GetRawText());
			}
		}
	}

	/// <summary>
	/// Count stays 0 in this stub, unlike SimpleJSON, where an object counts its keys.
	/// </summary>
	public class JSONClass : JSONNode
	{
		private Dictionary<string, JSONNode> nodes = new Dictionary<string, JSONNode>();

		// A missing key reads as an empty node that turns into an array on Add.
		public override JSONNode this[string key]
		{
			get { return nodes.ContainsKey(key) ? nodes[key] : new JSONMissingKey(this, key); }
			set { nodes[key] = value; }
		}

		public override string ToString()
		{
			return "{" + string.Join(",", nodes.Select(n => JsonSerializer.Serialize(n.Key) + ":" + n.Value.ToString())) + "}";
		}
	}

	public class JSONArray : JSONNode
	{
		private List<JSONNode> nodes = new List<JSONNode>();

		public override JSONNode this[int index] { get { return nodes[index]; } set { nodes[index] = value; } }
		public override int Count { get { return nodes.Count; } }

		public override void Add(JSONNode item)
		{
			nodes.Add(item);
		}

		public override string ToString()
		{
			return "[" + string.Join(",", nodes) + "]";
		}
	}

	public class JSONText : JSONNode
	{
		private string value;

		public JSONText(string value)
		{
			this.value = value;
		}

		public override string Value { get { return value; } }

		public override string ToString()
		{
			return JsonSerializer.Serialize(value);
		}
	}

	internal class JSONMissingKey : JSONNode
	{
		private JSONClass parent;
		private string key;

		public JSONMissingKey(JSONClass parent, string key)
		{
			this.parent = parent;
			this.key = key;
		}

		public override void Add(JSONNode item)
		{
			JSONArray array = new JSONArray();
			array.Add(item);
			parent[key] = array;
		}
	}
}
