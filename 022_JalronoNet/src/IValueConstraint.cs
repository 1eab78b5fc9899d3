/*
 * Interfaces for value constraints: IValueConstraint checks, reports on and corrects a value and
 * signals changes, with BeginInit and EndInit around setup. The parameter interfaces describe no
 * constraint, a decimal range, or a range with step size.
 */
using System;

namespace Jalrono.Net {
    public interface IValueConstraint<TValue> {
        event EventHandler ConstraintsChanged;
        bool IsValid(TValue tValue);
        string GetReport(TValue tValue);
        TValue MakeValid(TValue tValue);
        IValueConstraint<TValue> Copy();
        void BeginInit();
        void EndInit();
    }

    public interface INoConstraintParameter {
    }

    public interface IDecimalRangeConstraintParameter {
        decimal Min { get; set; }
        decimal Max { get; set; }
    }

    public interface IDecimalRangeStepConstraintParameter : IDecimalRangeConstraintParameter {
        decimal StepSize { get; set; }
    }
}
