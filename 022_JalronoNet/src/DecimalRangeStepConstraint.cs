/*
 * Extends the decimal range constraint with a step rule: a value passes only if the base range
 * check passes and it is a whole multiple of the step size, with minus one meaning no step.
 * GetReport and MakeValid take the base result first and then apply the step rule. Changing the
 * step notifies listeners unless initialization is in progress.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Security.Permissions;

namespace Jalrono.Net {
    /// <summary>
    ///     This constraint is able to ensure defined steps within your value.
    /// </summary>
    [Serializable]
    [TypeConverterAttribute(typeof(ExpandableObjectConverter))]
    public class DecimalRangeStepConstraint : DecimalRangeConstraint, IDecimalRangeStepConstraintParameter {
        #region Construction and Destruction

        public DecimalRangeStepConstraint(decimal decMin, decimal decMax, decimal decStepSize) : base(decMin, decMax) {
            m_decStep = decStepSize;
        }

        public DecimalRangeStepConstraint(decimal decMin, decimal decMax) : base(decMin, decMax) {
            // Without an explicit step, only whole numbers pass the step check.
            m_decStep = decimal.One;
        }

        public DecimalRangeStepConstraint() {
            m_decStep = decimal.One;
        }

        #endregion

        #region IRannge and ISteppedDecimalConstraint implementation

        public virtual decimal StepSize {
            get {
                return m_decStep;
            }
            set {
                m_decStep = value;

                // No event is raised while IsInitializing is true, so setting the step during
                // setup stays silent.
                if(!IsInitializing) {
                    raise_ConstraintsChanged(this, new EventArgs());
                }
            }
        }

        #endregion

        #region ValueContraint Implementation

        [return: MarshalAs(UnmanagedType.U1)]
        public override bool IsValid(decimal decValue) {
            // If sueper is valid and there is a step size that matches them, it's valid
            return base.IsValid(decValue) &&
                   (m_decStep == decimal.MinusOne || decValue % m_decStep == decimal.Zero);
        }

        public override string GetReport(decimal decValue) {
            if(IsValid(decValue)) {
                return "Valid";
            }

            string sReport = "";

            if(!base.IsValid(decValue)) {
                sReport += base.GetReport(decValue) + "'\n";
            }

            // Range and step failures can both appear in one report, each ending with a newline.
            if(m_decStep != decimal.MinusOne && decValue % m_decStep != decimal.Zero) {
                sReport += "Value '" + decValue.ToString() + "' doesn't match a valid step '" + m_decStep.ToString() +
                           "' between minimum '" + base.Min.ToString() + "' and maximum '" + base.Max.ToString() + "'\n";
            }

            return sReport;
        }

        public override decimal MakeValid(decimal decValue) {
            var decFormat = base.MakeValid(decValue);

            // A step size of minus one means no step, as in IsValid.
            if(m_decStep == decimal.MinusOne) {
                return decFormat;
            }

            // Scaling by the reciprocal rounds to the nearest step: step 0.5 gives factor 2, so
            // 3.3 becomes 6.6, rounds to 7 and returns 3.5. Math.Round on decimal rounds halves to
            // even, so 0.25 becomes 0.5, then 0.
            decimal decFactor = decimal.One / m_decStep;

            return System.Math.Round(decFormat * decFactor) / decFactor;
        }

        /// <summary>
        ///     Returns a copy of this object
        /// </summary>
        /// <returns></returns>
        public override IValueConstraint<decimal> Copy() {
            // The copy is a new instance with the same min, max and step.
            decimal max = base.Max;
            return new DecimalRangeStepConstraint(base.Min, max, m_decStep);
        }

        #endregion

        #region Members

        decimal m_decStep;

        #endregion
    }
}
