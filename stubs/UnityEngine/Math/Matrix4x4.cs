// Stand-in for Unity's UnityEngine.Matrix4x4, with the members the scripts use.
namespace UnityEngine
{
	public struct Matrix4x4
	{
		internal float m00, m01, m02, m03;
		internal float m10, m11, m12, m13;
		internal float m20, m21, m22, m23;
		internal float m30, m31, m32, m33;

		// Sets this matrix to translation * rotation * scale.
		public void SetTRS(Vector3 pos, Quaternion q, Vector3 s)
		{
			float xx = q.x * q.x, yy = q.y * q.y, zz = q.z * q.z;
			float xy = q.x * q.y, xz = q.x * q.z, yz = q.y * q.z;
			float wx = q.w * q.x, wy = q.w * q.y, wz = q.w * q.z;
			m00 = (1f - 2f * (yy + zz)) * s.x; m01 = 2f * (xy - wz) * s.y; m02 = 2f * (xz + wy) * s.z; m03 = pos.x;
			m10 = 2f * (xy + wz) * s.x; m11 = (1f - 2f * (xx + zz)) * s.y; m12 = 2f * (yz - wx) * s.z; m13 = pos.y;
			m20 = 2f * (xz - wy) * s.x; m21 = 2f * (yz + wx) * s.y; m22 = (1f - 2f * (xx + yy)) * s.z; m23 = pos.z;
			m30 = 0f; m31 = 0f; m32 = 0f; m33 = 1f;
		}

		// Transforms a point by the rotation, scale and translation parts (no projection).
		public Vector3 MultiplyPoint3x4(Vector3 p)
		{
			return new Vector3(
				m00 * p.x + m01 * p.y + m02 * p.z + m03,
				m10 * p.x + m11 * p.y + m12 * p.z + m13,
				m20 * p.x + m21 * p.y + m22 * p.z + m23);
		}
	}
}
