/*
 * Declares a parameter store keyed by an enum type TEnum. For each ID it offers validity checks,
 * value ranges, definitions, reset, set and get, in uint, double and string forms and as arrays of
 * each. Import reads from a file, a string or a MetaData object, and export writes to a file or an
 * out string. The MarshalAs U1 attributes make each bool cross to native code as a single byte.
 */
using System.Runtime.InteropServices;
using Jalrono.Net;

namespace Jalrono.LFR.Net
{
    public interface IParameters<TEnum>
    {
        /// <summary>
        /// There is one scalar check per value type; the three overloads below check whole arrays
        /// against the same ID.
        /// </summary>
        [return: MarshalAs( UnmanagedType.U1 )]
        bool IsValueValid( TEnum eID, uint uValue );

        [return: MarshalAs( UnmanagedType.U1 )]
        bool IsValueValid( TEnum eID, double dValue );

        [return: MarshalAs( UnmanagedType.U1 )]
        bool IsValueValid( TEnum eID, string sValue );


        [return: MarshalAs( UnmanagedType.U1 )]
        bool IsValueValid( TEnum eID, uint[] auValue );

        [return: MarshalAs( UnmanagedType.U1 )]
        bool IsValueValid( TEnum eID, double[] adValue );

        [return: MarshalAs( UnmanagedType.U1 )]
        bool IsValueValid( TEnum eID, string[] asValue );


        /// <summary>
        /// The scalar range overloads return the lower and upper bound through out parameters of
        /// the matching type.
        /// </summary>
        void GetValueRange( TEnum eID, out uint uMin, out uint uMax );

        void GetValueRange( TEnum eID, out double dMin, out double dMax );

        /// <summary>
        /// The array forms report the allowed array length range as well as the bounds for each
        /// element.
        /// </summary>
        void GetValueRange( TEnum eID, out ulong nArrayLenMin, out ulong nArrayLenMax,
                                       out uint uMin, out uint uMax );

        void GetValueRange( TEnum eID, out ulong nArrayLenMin, out ulong nArrayLenMax,
                                       out double dMin, out double dMax );


        /// <summary>
        /// The short form yields only the name and GUID, while the longer overload also adds read
        /// and write flags and the value type.
        /// </summary>
        void GetDefinition( TEnum eID, out string sName,
                                       out string sGUID );

        void GetDefinition( TEnum eID, out string sName,
                                       out string sGUID,
                                       out bool bReadable,
                                       out bool bWritable,
                                       out Jalrono.Net.EValueType eType );


        /// <summary>
        /// There are two forms, one taking an ID and one without, and both pass the flag as a
        /// one-byte bool.
        /// </summary>
        void Reset( TEnum eID, [MarshalAs( UnmanagedType.U1 )] bool bResetToInitial );

        void Reset( [MarshalAs( UnmanagedType.U1 )] bool bResetToInitial );

        void SetValue( TEnum eID, uint uValue );

        void SetValue( TEnum eID, double dValue );

        void SetValue( TEnum eID, string sValue );



        void SetValue( TEnum eID, uint[] auValue );

        void SetValue( TEnum eID, double[] adValue );

        void SetValue( TEnum eID, string[] asValue );



        void GetValue( TEnum eID, out uint uValue );

        void GetValue( TEnum eID, out double dValue );

        void GetValue( TEnum eID, out string sValue );



        void GetValue( TEnum eID, out uint[] auValue );

        void GetValue( TEnum eID, out double[] adValue );

        void GetValue( TEnum eID, out string[] asValue );



        /// <summary>
        /// Takes Params.EGroup rather than TEnum, so every implementation names groups through the
        /// same enum type.
        /// </summary>
        string GetGroupName( Params.EGroup eGroup );


        /// <summary>
        /// There are three import sources, a file name, a string and a MetaData object, and two
        /// export targets, a file and an out string.
        /// </summary>
        void ImportFromFile( string sFilename );

        void ImportFromString( string sXmlString );

        void ImportFromMetaData( MetaData xMetaData );

        void ExportToFile( string sFilename );

        void ExportToString( out string sXmlString );
    };
}
