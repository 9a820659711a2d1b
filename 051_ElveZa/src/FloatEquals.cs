#region Using Directive

using System;
using System.Runtime.InteropServices;
using Globalization = System.Globalization;
using Text = System.Text;

#endregion Using Directive
namespace ElveZa {
    /// <summary>
    /// A small struct that methodizes the comparison of a pair of floats by the 
    /// use of the static ApproxEquals() along with the instance version of 
    /// ApproxEquals() overload. It has one property, Epsilon, and a 
    /// constructor to set that property.
    /// </summary>
    [ComVisible(false)]
    public struct FloatEquals {
        #region public methods and propertys
        public FloatEquals(float epsilon) {
            // The constructor stores the magnitude, so -0.01 acts as 0.01. The Epsilon setter
            // stores the value unchanged.
            m_epsilon = Math.Abs(epsilon);
        }

        public float Epsilon {
            get {
                return m_epsilon;
            }

            set {
                m_epsilon = value;
            }
        }

        public bool ApproxEquals(float f1, float f2) {
            return ApproxEquals(f1, f2, m_epsilon);
        }


        public static bool ApproxEquals(float f1, float f2, float epsilon) {
            // The comparison is strict, so a difference exactly equal to epsilon is not equal.
            // With epsilon 0.01, 1.000 and 1.005 compare equal. A zero or negative epsilon, or
            // NaN, always gives false.
            return (Math.Abs(f1 - f2) < epsilon);
        }
        #endregion public methods and propertys
        #region private member
        private float m_epsilon;
        #endregion private member

    } // FloatEquals


}
