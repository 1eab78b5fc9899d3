using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Security.Permissions;

namespace Jalrono.Net {
    /// <summary>
    ///     A <code>decimal</code> specail constraint class that supports services such as validity and fixing a value in the
    ///     following way:
    ///     any value that is lesser the minimum will be set to the minimum and any value that is greater than the maximum will
    ///     be set to the maximum.
    /// </summary>
    [Serializable]
    [TypeConverterAttribute(typeof(ExpandableObjectConverter))]
    public class DecimalRangeConstraint : ValueConstraint<decimal>, IDecimalRangeConstraintParameter {
        #region Construction and Destruction

        /// <summary>
        /// With decMin above decMax no value is valid, and MakeValid returns decMin.
        /// </summary>
        public DecimalRangeConstraint(decimal decMin, decimal decMax) {
            m_decMin = decMin;
            m_decMax = decMax;
        }

        /// <summary>
        /// This is the full decimal range, so every value is valid until Min or Max is set.
        /// </summary>
        public DecimalRangeConstraint() {
            m_decMin = decimal.MinValue;
            m_decMax = decimal.MaxValue;
        }

        #endregion

        #region IRangeDecimalConstraint Implementation

        public virtual decimal Min {
            get {
                return m_decMin;
            }
            // The setters raise ConstraintsChanged except between BeginInit and EndInit.
            set {
                m_decMin = value;

                if(!IsInitializing) {
                    raise_ConstraintsChanged(this, new EventArgs());
                }
            }
        }

        public virtual decimal Max {
            get {
                return m_decMax;
            }
            set {
                m_decMax = value;

                if(!IsInitializing) {
                    raise_ConstraintsChanged(this, new EventArgs());
                }
            }
        }

        #endregion

        #region ValueContraint Implementation

        [return: MarshalAs(UnmanagedType.U1)]
        public override bool IsValid(decimal decValue) {
            return decValue >= m_decMin && decValue <= m_decMax;
        }

        public override string GetReport(decimal decValue) {
            if(IsValid(decValue)) {
                return "Valid";
            }

            string sReport = "";

            // Both bounds are tested separately; with Min <= Max at most one message applies.
            if(decValue < m_decMin) {
                sReport += "Value '" + decValue.ToString() + "' is less than its minimum '" + m_decMin.ToString() + "'\n";
            }

            if(decValue > m_decMax) {
                sReport += "Value '" + decValue.ToString() + "' is greater than its maximum '" + m_decMax.ToString() +
                           "'\n";
            }

            return sReport;
        }

        public override decimal MakeValid(decimal decValue) {
            decimal decFixedValue;

            // Clamps to Max first and then to Min, so Min wins when the bounds cross. With Min 0
            // and Max 10, 12 becomes 10 and -3 becomes 0.
            decFixedValue = System.Math.Max(System.Math.Min(decValue, m_decMax), m_decMin);

            return decFixedValue;
        }

        /// <summary>
        ///     Returns a copy pointer of <see cref="T:DecimalRangeConstraint" />
        /// </summary>
        /// <returns></returns>
        public override IValueConstraint<decimal> Copy() {
            return new DecimalRangeConstraint(m_decMin, m_decMax);
        }

        #endregion

        #region Members

        decimal m_decMin;
        decimal m_decMax;

        #endregion
    }
}
