using System;

namespace ElveZa
{
	/// <summary>
	/// Struct holds an epsilon tolerance for float value comparisons in
	/// return results
	/// </summary>
	[Serializable, System.Runtime.InteropServices.ComVisible(false)]
	public struct FloatEquals
	{
		/// <summary>
		/// Struct/value type constructor accepts new epsilon float value to be
		/// set for all subsequent approximate float comparisons.
		/// NOTE: constructor with no params will set epsilon to default value of
		/// 0.0
		/// </summary>
		/// <param name="epsilon">epsilon value near zero within which float is judged to be equal.</param>
		public FloatEquals(float epsilon) 
		{
			// The sign is dropped, so -0.01 and 0.01 behave the same. The default struct has
			// epsilon 0, and then nothing compares equal, not even identical values.
			this.m_epsilon = Math.Abs(epsilon);
		}
		
		/// <summary>
		/// Set the epsilon tolerance value as an absolute value
		/// </summary>
		public float Epsilon
		{
			get { return m_epsilon; }
			set { m_epsilon = Math.Abs(value); }
		}

		/// <summary>
		/// Returns true if f1 is within +/- the existing epsilon tolerance from f2; else false
		/// </summary>
		/// <param name="f1">float value</param>
		/// <param name="f2">float value</param>
		public bool ApproxEquals(float f1, float f2)
		{
			return ApproxEquals(f1, f2, this.m_epsilon);
		}

		/// <summary>
		/// Static helper method returns true if f1 is within +/- epsilon value from f2, else false
		/// </summary>
		/// <param name="f1">float value</param>
		/// <param name="f2">float value</param>
		/// <param name="epsilon"></param>
		/// <returns></returns>
		public static bool ApproxEquals(float f1, float f2, float epsilon)
		{
			float sub = f1 - f2;
			// The strict < excludes a difference equal to epsilon. NaN, or infinities of the same
			// sign, never compare equal. This static form does not take the absolute value, so a
			// negative epsilon always gives false.
			return (Math.Abs(sub) < epsilon);
		}

		// Implementation
		private float m_epsilon;
	}
}
