using System;
using System.Runtime.InteropServices;

namespace Jalrono.Net {
    /// <summary>
    ///     An interface providing the ability to check if a value is valid, fix a value to be valid or use a "no constraint"
    ///     object.
    /// </summary>
    /// <typeparam name="TValue"></typeparam>
    public abstract class ValueConstraint<TValue> : IValueConstraint<TValue> where TValue : IComparable {
        #region Events

        public virtual event EventHandler ConstraintsChanged;

        /// <summary>
        /// The handler is copied first, so a subscriber detaching between the null test and the
        /// call cannot cause a NullReferenceException.
        /// </summary>
        protected virtual void raise_ConstraintsChanged(object value0, EventArgs value1) {
            var handler = ConstraintsChanged;
            handler?.Invoke(value0, value1);
        }

        #endregion
        #region Construction and Destruction

        public ValueConstraint() {
            IsInitializing = false;
        }

        #endregion

        #region IValueConstaint implementation

        /// <summary>
        /// The base accepts every value, reports "Valid" and returns values unchanged. Derived
        /// classes override only what they restrict.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public virtual bool IsValid(TValue tValue) {
            return true;
        }

        public virtual string GetReport(TValue tValue) {
            return "Valid";
        }

        public virtual TValue MakeValid(TValue tValue) {
            return tValue;
        }

        #endregion

        #region IInitializer implementation

        /// <summary>
        /// Calls are not counted, so nested BeginInit calls all end at the first EndInit.
        /// </summary>
        public virtual void BeginInit() {
            IsInitializing = true;
        }

        public virtual void EndInit() {
            IsInitializing = false;
            // Raised once even if no property changed during initialization.
            raise_ConstraintsChanged(this, new EventArgs());
        }

        #endregion

        #region ICopy<out IValueConstraint<TValue>> implementation

        /// <summary>
        /// Returns null unless overridden; each concrete constraint returns its own copy.
        /// </summary>
        public virtual IValueConstraint<TValue> Copy() {
            return null;
        }

        #endregion

        #region Members

        /// <summary>
        /// Derived setters check this to hold back ConstraintsChanged until EndInit.
        /// </summary>
        protected bool IsInitializing;

        #endregion
    }

    /// <summary>
    ///     Just a an implementation providing an unconstraint value.
    /// </summary>
    /// <typeparam name="TValue"></typeparam>
    public class NoConstraint<TValue> : ValueConstraint<TValue>, INoConstraintParameter where TValue : IComparable {
        /// <summary>
        ///     Creates a pointer to an own copy of this constraint.
        /// </summary>
        /// <returns></returns>
        public override IValueConstraint<TValue> Copy() {
            // Holds no state of its own, so a fresh instance is a full copy.
            return new NoConstraint<TValue>();
        }
    }
}
