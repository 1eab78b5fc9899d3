using System;
using System.Linq;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace Jalrono.Net
{
  /// <summary>
  /// Represents a list of indices. It can be provided by a string (e.g. "1-3,5,8-10"),
  /// which is then parsed, or point-by-point.
  /// </summary>
  public class IndexList
  {        
    /// <summary>
    /// Parses the given string and initializes the index list. On failure an exception is thrown.
    /// </summary>
    /// <param name="sIndexString">The string to parse</param>
    /// <param name="uMaxIndex">The maximum allowed index</param>
    /// <param name="bZeroBased">Indicates whether the minimum index is 0 or 1</param>
    [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification="Loads of cases, but all straight forward. It's written in C and copied as 1:1 C#")]
    public IndexList(string sIndexString, uint uMaxIndex, bool bZeroBased)
    {
      // Both parse failures and any other exception are rethrown wrapped in a single "Error
      // creating index string" exception, so callers see one outer error type.
      try
      {
        m_luIndexList = new List<uint>();
        // The list is filled while parsing, so on failure it may already hold some indices. The
        // constructor throws in that case and the partial list is never exposed.
        ParseResult xParseResult = _TryParse(m_luIndexList, sIndexString, uMaxIndex, bZeroBased);
        if (xParseResult != ParseResult.Success)
        {
          // No error GUIDs are attached, so callers can only tell failures apart by the message
          // text.
          object[] axExceptionGUIDs = new object[] { };
          throw RxException.CreateFirst("The given string isn't a valid index string. Reason: '" + ToString(xParseResult) + "'", "x:\\rxsw_pkg_rxlive.4.0\\rxmod\\rxruntime.4.0\\source\\rx.corenet\\IndexList.h", "Rx::Net::IndexList::IndexList", 81, axExceptionGUIDs);
        }
      }
      catch (System.Exception xEx)
      {
        object[] axExceptionGUIDs = new object[] { };
        throw RxException.Create("Error creating index string", "x:\\rxsw_pkg_rxlive.4.0\\rxmod\\rxruntime.4.0\\source\\rx.corenet\\IndexList.h", "Rx::Net::IndexList::IndexList", 86, xEx, axExceptionGUIDs);
      }
    }

    /// <summary>
    /// Contains all parsed points. Can be used with a foreach loop.
    /// </summary>
    public List<uint> Indices
    {
      get
      {
        // Returns the internal list itself, so changes made by callers affect this instance.
        return m_luIndexList;
      }
    }



    /// <summary>
    /// Parses the given string and initializes the given list if not null. No exception is thrown, but the result code returned. If the list pointer is null, only
    /// the parsing result is returned. This can be used to check the string before actually parsing it.
    /// </summary>
    /// <param name="sIndexString">The string to parse</param>
    /// <param name="uMaxIndex">The maximum allowed index</param>
    /// <param name="bZeroBased">Indicates whether the minimum index is 0 or 1</param>
    public static ParseResult TryParse(string sIndexString, uint uMaxIndex, bool bZeroBased)
    {
      // Passing a null list makes the parser only validate. Nothing is allocated or collected.
      return _TryParse(null, sIndexString, uMaxIndex, bZeroBased);
    }

    /// <summary>
    /// Converts a parse result into a human readable string.
    /// </summary>
    public static string ToString(ParseResult eParseResult)
    {
      switch (eParseResult)
      {
        case ParseResult.Success:
          return "Successfully parsed";
        case ParseResult.UnfinishedRange:
          return "Missing index of range, e.g.: '9-' or '-9'";
        case ParseResult.OutOfRange:
          return "An index is larger than the maximum";
        case ParseResult.InvalidRangeFormat:
          return "An index range isn't complete";
        case ParseResult.InvertedRange:
          return "Index range is inverted, e.g.: 9-5";
        case ParseResult.NotANumber:
          return "Text contains invalid characters";
        case ParseResult.ZeroRange:
          return "Index range contains zero indices, e.g.: '4-4'";
        case ParseResult.InvalidSpecialEvery:
          return "The 'every' special string '; .' is invalid. It must follow a positive integer, e.g.: ';.2' for every second index";
        case ParseResult.IsNotZeroBased:
          return "Index 0 is not allowed. The first index is 1";
        case ParseResult.Empty:
          return "String is empty";
        default:
          return "Unknown parse error";
      }            
    }

    /// <summary>
    /// Possible parse results.
    /// </summary>
    public enum ParseResult
    {
      Success,
      UnfinishedRange,
      OutOfRange,
      InvalidRangeFormat,
      InvertedRange,
      NotANumber,
      ZeroRange,
      InvalidSpecialEvery,
      IsNotZeroBased,
      Empty,
    }

    #region Private methods

    /// <summary>
    /// Parses the given string and initializes the given list if not null. No exception is thrown, but the result code returned. If the list pointer is null, only
    /// the parsing result is returned. This can be used to check the string before actually parsing it.
    /// </summary>
    /// <param name="sIndexString">The string to parse</param>
    /// <param name="uMaxIndex">The maximum allowed index</param>
    /// <param name="bZeroBased">Indicates whether the minimum index is 0 or 1</param>
    private static ParseResult _TryParse(List<uint> lIndexList, string sIndexString, uint uMaxIndex, bool bZeroBased)
    {
      // Null and "" are treated the same and both give Empty.
      if (string.IsNullOrEmpty(sIndexString))
      {
        return ParseResult.Empty;
      }

      // A leading ';' selects the special syntax. The bZeroBased flag is ignored there and indices
      // always start at 0.
      if (sIndexString.StartsWith(";"))            
      {
        return _TryParse_Special(lIndexList, sIndexString, uMaxIndex);
      }
      else
      { 
        return _TryParse_Normal(lIndexList, sIndexString, uMaxIndex, bZeroBased);
      }
    }

    [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification="Loads of cases, but all straight forward. It's written in C and copied as 1:1 C#")]
    private static ParseResult _TryParse_Normal(List<uint> lIndexList, string sIndexString, uint uMaxIndex, bool bZeroBased)
    {
      // Empty parts, such as those from "1,,2" or a trailing comma, fail uint.TryParse and give
      // NotANumber.
      string[] asParts = sIndexString.Split(new char[] { ',' });

      for (int iIdx = 0; iIdx < asParts.Length; iIdx++)
      {          
        string sPart = asParts[iIdx];

        // Any '-' marks a range. A part like "-5" splits into "" and "5", and the empty first
        // element then fails parsing as InvalidRangeFormat.
        if (sPart.Contains("-"))
        {
          //A range of valid indices was found
          string[] asElements = sPart.Split(new char[] { '-' });
          // "1-2-3" splits into three elements and is rejected here.
          if (asElements.Length != 2)
          {
            return ParseResult.UnfinishedRange;
          }

          uint uFrom;
          if (!uint.TryParse(asElements[0], out uFrom))
          {
            return ParseResult.InvalidRangeFormat;
          }

          // Zero is checked before subtracting one, since 0 + MaxValue would wrap to MaxValue.
          if (!bZeroBased && uFrom == 0)
          {
            return ParseResult.IsNotZeroBased;
          }
                                             
          uint uTo;
          // uTo == 0 is not rejected for one-based input and becomes uint.MaxValue. That then
          // fails the OutOfRange check unless uMaxIndex is uint.MaxValue.
          if (!uint.TryParse(asElements[1], out uTo))
          {
            return ParseResult.InvalidRangeFormat;
          }

          //For one-based indexing start at 0
          if (!bZeroBased)
          {
            // Adding uint.MaxValue wraps around to the value minus one. For example, 5 +
            // 4294967295 gives 4 in unchecked arithmetic.
            uFrom += uint.MaxValue; //Subtract one, but for uint
            uTo += uint.MaxValue; //Subtract one, but for uint
          }
                                                          
          //Empty range is not allowed, e.g. 0-0
          if (uFrom == uTo)
          {
            // Single indices must be written without '-'. For example, "4-4" is rejected.
            return ParseResult.ZeroRange;
          }

          if (uFrom > uTo)
          {
            return ParseResult.InvertedRange;
          }

          // Only uTo needs checking, because uFrom < uTo at this point. uMaxIndex is inclusive and
          // is compared after the one-based shift.
          if (uTo > uMaxIndex)
          {
            return ParseResult.OutOfRange;
          }

          if(lIndexList != null)
          {
            // Both bounds are inclusive, so "1-3" zero-based adds 1, 2, 3. If uTo were
            // uint.MaxValue, uIdx++ would wrap and the loop would never end.
            for (uint uIdx = uFrom; uIdx <= uTo; uIdx++)
            {
              // Duplicates across parts are kept and order follows the input. For example, "1-3,2"
              // gives 1,2,3,2.
              lIndexList.Add(uIdx);
            }
          }
        }
        else
        {
          //No range, just a regular number
          uint uIdx;
          if (!uint.TryParse(sPart, out uIdx))
          {
            return ParseResult.NotANumber;
          }

          //For one-based indexing start at 0
          if (!bZeroBased)
          {
            if (uIdx == 0)
            {
              return ParseResult.IsNotZeroBased;
            }
            // Shifts one-based input to zero-based. For example, 1 becomes 0.
            uIdx += uint.MaxValue; //Subtract one, but for uint
          }

          if (uIdx > uMaxIndex)
          {
            return ParseResult.OutOfRange;
          }

          if (lIndexList != null)
          {
            lIndexList.Add((uint)uIdx);
          }
        }


      }
      return ParseResult.Success;
    }
    private static ParseResult _TryParse_Special(List<uint> lIndexList, string sIndexString, uint uMaxIndex)
    {
      // Any other ';'-prefixed text falls through and returns Success without adding indices.
      if (sIndexString.StartsWith(";."))
      {
        uint uStep;

        // Everything after ";." must be a positive step. A step of 0 would loop forever.
        if (!uint.TryParse(sIndexString.Remove(0, 2), out uStep) || uStep == 0)
        {
          return ParseResult.InvalidSpecialEvery;
        }

        //Add every 'uStep' element to the number, if possible.
        if (lIndexList != null)
        {
          // Always starts at index 0. For example, ";.3" with max 10 gives 0,3,6,9.
          uint uIdx = 0;
          // Index 0 is added even if uMaxIndex is exceeded. A sum that wraps past uint.MaxValue
          // would restart the loop from a small value.
          do
          {
            lIndexList.Add(uIdx);
            uIdx += uStep;

          } while (uIdx <= uMaxIndex);
        }
        
      }

      return ParseResult.Success;
    }
    #endregion

    #region Private members
    private List<uint> m_luIndexList;
    #endregion
  };
}
