// Stands in for Prime31's Utils (namespace Prime31): logObject writes an object, its dictionaries and lists
// spelt out, to the log.
using System.Collections;
using System.Text;
using UnityEngine;

namespace Prime31
{
	public static class Utils
	{
		public static void logObject(object obj)
		{
			StringBuilder sb = new StringBuilder();
			Append(sb, obj);
			Debug.Log(sb.ToString());
		}

		static void Append(StringBuilder sb, object obj)
		{
			if (obj == null)
			{
				sb.Append("null");
			}
			else if (obj is string)
			{
				sb.Append('"').Append((string)obj).Append('"');
			}
			else if (obj is IDictionary)
			{
				sb.Append('{');
				bool first = true;
				foreach (DictionaryEntry entry in (IDictionary)obj)
				{
					if (!first)
					{
						sb.Append(", ");
					}
					first = false;
					sb.Append(entry.Key).Append(": ");
					Append(sb, entry.Value);
				}
				sb.Append('}');
			}
			else if (obj is IEnumerable)
			{
				sb.Append('[');
				bool first = true;
				foreach (object item in (IEnumerable)obj)
				{
					if (!first)
					{
						sb.Append(", ");
					}
					first = false;
					Append(sb, item);
				}
				sb.Append(']');
			}
			else
			{
				sb.Append(obj);
			}
		}
	}
}
