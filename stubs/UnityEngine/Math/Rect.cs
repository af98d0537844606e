// Stand-in for Unity's UnityEngine.Rect, with the members the scripts use.
namespace UnityEngine
{
	public struct Rect
	{
		float m_x;
		float m_y;
		float m_width;
		float m_height;

		public Rect(float x, float y, float width, float height) { m_x = x; m_y = y; m_width = width; m_height = height; }

		public float xMin { get { return m_x; } }
		public float yMin { get { return m_y; } }
		public float height { get { return m_height; } }
		/// <summary>
		/// Internal here, though Unity's Rect.width is public.
		/// </summary>
		internal float width { get { return m_width; } }

		public static bool operator ==(Rect a, Rect b) { return a.m_x == b.m_x && a.m_y == b.m_y && a.m_width == b.m_width && a.m_height == b.m_height; }
		public static bool operator !=(Rect a, Rect b) { return !(a == b); }

		public override bool Equals(object other) { return other is Rect && this == (Rect)other; }
		public override int GetHashCode() { return m_x.GetHashCode() ^ (m_width.GetHashCode() << 2) ^ (m_y.GetHashCode() >> 2) ^ (m_height.GetHashCode() >> 1); }
	}
}
