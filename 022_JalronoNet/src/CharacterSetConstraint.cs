/*
 * Restricts strings to characters from an allowed set. IsValid accepts a string only if each of
 * its characters occurs in that set. MakeValid keeps those characters and drops the rest,
 * preserving their order. A null or empty allowed set makes IsValid reject every string, even an
 * empty one, and makes MakeValid return an empty string. Changing AllowedCharacters raises the
 * base class's ConstraintsChanged event unless BeginInit has set IsInitializing.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Security.Permissions;

namespace Jalrono.Net {
    /// <summary>
    ///     Should only be used to restrict a string to only contain any combination of the specific characters.
    /// </summary>
    [Serializable]
    [TypeConverterAttribute(typeof(ExpandableObjectConverter))]
    public class CharacterSetConstraint : ValueConstraint<string> {
        #region Construction and Destruction

        public CharacterSetConstraint(string allowedCharacters) {
            m_sAllowedCharacters = allowedCharacters;
        }

        public CharacterSetConstraint() {
            m_sAllowedCharacters = "";
        }

        #endregion

        #region IRegularCharacterConstraint Implementation

        public string AllowedCharacters {
            get {
                return m_sAllowedCharacters;
            }
            set {
                m_sAllowedCharacters = value;

                // Between BeginInit and EndInit the event is held back; EndInit then raises it
                // once for all the changes made in between.
                if(!IsInitializing) {
                    raise_ConstraintsChanged(this, new EventArgs());
                }
            }
        }

        #endregion

        #region ValueConstraint Implementation

        [return: MarshalAs(UnmanagedType.U1)]
        public override bool IsValid(string sValue) {
            if(string.IsNullOrEmpty(m_sAllowedCharacters)) {
                return false;
            }

            for(int iTmp = 0; iTmp < sValue.Length; ++iTmp) {
                char chValue = sValue[iTmp];

                string sCheckChar = "" + chValue;

                // The single character is wrapped in a string and matched as a substring, so with
                // allowed "abc" the value "cab" passes, while "cad" fails at 'd'.
                if(!m_sAllowedCharacters.Contains(sCheckChar)) {
                    return false;
                }
            }

            return true;
        }

        public override string MakeValid(string sValue) {
            var sVerifiedString = "";

            // If no valid characters then return empty string
            if(string.IsNullOrEmpty(m_sAllowedCharacters)) {
                return sVerifiedString;
            }

            for(int iTmp = 0; iTmp < sValue.Length; ++iTmp) {
                char chValue = sValue[iTmp];

                var sCheckChar = "" + chValue;
                if(m_sAllowedCharacters.Contains(sCheckChar)) {
                    // With allowed "ab", the input "a1b2" yields "ab".
                    sVerifiedString += chValue;
                }
            }

            return sVerifiedString;
        }

        /// <summary>
        ///     Returns a IValueConstraint<string> interface pointing to a copy of this constraint
        /// </summary>
        /// <returns></returns>
        public override IValueConstraint<string> Copy() {
            // The copy is a new instance, so handlers subscribed to ConstraintsChanged on this
            // object are not attached to it.
            return new CharacterSetConstraint(m_sAllowedCharacters);
        }

        #endregion

        #region Members

        string m_sAllowedCharacters;

        #endregion
    }
}
