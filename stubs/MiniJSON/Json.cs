// Stands in for the MiniJSON plug-in (namespace MiniJSON, class Json) that ClNetwork uses for the server protocol.
// Parsing and writing are handed to System.Text.Json; the shapes are MiniJSON's: objects are
// Dictionary<string, object> in insertion order, arrays List<object>, integers long, other numbers double,
// then bool, string and null. Deserialize returns null on bad input; Serialize writes compact JSON.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using System.Text.Json;

namespace MiniJSON
{
	public static class Json
	{
		/// <summary>Parses JSON text; null when the text is null or not valid JSON.</summary>
		public static object Deserialize(string json)
		{
			if (json == null)
			{
				return null;
			}
			if (json.Length > 0 && json[0] == '\uFEFF')
			{
				json = json.Substring(1);
			}
			try
			{
				using (JsonDocument doc = JsonDocument.Parse(json))
				{
					return ToObject(doc.RootElement);
				}
			}
			catch (JsonException)
			{
				return null;
			}
		}

		static object ToObject(JsonElement e)
		{
			switch (e.ValueKind)
			{
				case JsonValueKind.Object:
					Dictionary<string, object> dict = new Dictionary<string, object>();
					foreach (JsonProperty p in e.EnumerateObject())
					{
						dict[p.Name] = ToObject(p.Value);
					}
					return dict;
				case JsonValueKind.Array:
					List<object> list = new List<object>();
					foreach (JsonElement item in e.EnumerateArray())
					{
						list.Add(ToObject(item));
					}
					return list;
				case JsonValueKind.String:
					return e.GetString();
				case JsonValueKind.Number:
					long l;
					if (e.TryGetInt64(out l))
					{
						return l;
					}
					return e.GetDouble();
				case JsonValueKind.True:
					return true;
				case JsonValueKind.False:
					return false;
				default:
					return null;
			}
		}

		/// <summary>Writes a value (dictionary, list or array, string, bool, number, enum, null) as compact JSON.</summary>
		public static string Serialize(object obj)
		{
			using (MemoryStream stream = new MemoryStream())
			{
				using (Utf8JsonWriter writer = new Utf8JsonWriter(stream, new JsonWriterOptions { Indented = false, SkipValidation = true }))
				{
					WriteValue(writer, obj);
				}
				return Encoding.UTF8.GetString(stream.ToArray());
			}
		}

		static void WriteValue(Utf8JsonWriter w, object value)
		{
			if (value == null)
			{
				w.WriteNullValue();
			}
			else if (value is string s)
			{
				w.WriteRawValue(Quote(s), true);
			}
			else if (value is char c)
			{
				w.WriteRawValue(Quote(c.ToString()), true);
			}
			else if (value is bool b)
			{
				w.WriteBooleanValue(b);
			}
			else if (value is Enum)
			{
				WriteValue(w, Convert.ChangeType(value, Enum.GetUnderlyingType(value.GetType()), CultureInfo.InvariantCulture));
			}
			else if (value is IDictionary dict)
			{
				w.WriteStartObject();
				foreach (DictionaryEntry entry in dict)
				{
					w.WritePropertyName(JsonEncodedText.Encode(entry.Key.ToString(), System.Text.Encodings.Web.JavaScriptEncoder.UnsafeRelaxedJsonEscaping));
					WriteValue(w, entry.Value);
				}
				w.WriteEndObject();
			}
			else if (value is IEnumerable seq)
			{
				w.WriteStartArray();
				foreach (object item in seq)
				{
					WriteValue(w, item);
				}
				w.WriteEndArray();
			}
			else if (value is float f)
			{
				WriteNumber(w, f, f.ToString("R", CultureInfo.InvariantCulture));
			}
			else if (value is double d)
			{
				WriteNumber(w, d, d.ToString("R", CultureInfo.InvariantCulture));
			}
			else if (value is decimal m)
			{
				w.WriteNumberValue(m);
			}
			else if (value is ulong ul)
			{
				w.WriteNumberValue(ul);
			}
			else if (value is sbyte || value is byte || value is short || value is ushort || value is int || value is uint || value is long)
			{
				w.WriteNumberValue(Convert.ToInt64(value, CultureInfo.InvariantCulture));
			}
			else
			{
				w.WriteRawValue(Quote(value.ToString()), true);
			}
		}

		static void WriteNumber(Utf8JsonWriter w, double value, string text)
		{
			if (double.IsNaN(value) || double.IsInfinity(value))
			{
				w.WriteNullValue();
			}
			else
			{
				w.WriteRawValue(text, true);
			}
		}

		// Printable ASCII stays as it is; quotes, backslashes and control characters take their short escapes,
		// every other character a \uXXXX escape.
		static string Quote(string s)
		{
			StringBuilder sb = new StringBuilder(s.Length + 2);
			sb.Append('"');
			foreach (char c in s)
			{
				switch (c)
				{
					case '"': sb.Append("\\\""); break;
					case '\\': sb.Append("\\\\"); break;
					case '\b': sb.Append("\\b"); break;
					case '\f': sb.Append("\\f"); break;
					case '\n': sb.Append("\\n"); break;
					case '\r': sb.Append("\\r"); break;
					case '\t': sb.Append("\\t"); break;
					default:
						if (c >= 32 && c <= 126)
						{
							sb.Append(c);
						}
						else
						{
							sb.Append("\\u").Append(((int)c).ToString("x4", CultureInfo.InvariantCulture));
						}
						break;
				}
			}
			sb.Append('"');
			return sb.ToString();
		}
	}
}
