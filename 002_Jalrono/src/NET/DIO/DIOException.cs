/*
 * Declares four serializable exception types for the DIO namespace, each with the usual empty,
 * message and message-plus-inner constructors and a protected constructor taking serialization
 * info. Inside this namespace the name Exception means the class declared here, not
 * System.Exception.
 */
using System;

namespace Jalrono.NET.DIO
{
  [Serializable]
  public class Exception : System.Exception
  {
    public Exception() : base()
    {
    }

    public Exception(String Message) : base(Message)
    {
    }

    public Exception(String Message, System.Exception InnerException) : base(Message, InnerException)
    {
    }

    /// <summary>
    /// Calls the parameterless base constructor and does not read Info or Context.
    /// </summary>
    protected Exception(System.Runtime.Serialization.SerializationInfo Info, ValueType Context) : base()
    {
    }


  }

  /// <summary>
  /// Derives from System.Exception directly, not from the DIO Exception above, so catching the DIO
  /// Exception does not catch it; the same holds for the next two types.
  /// </summary>
  [Serializable]
  public class InvalidArgumentException : System.Exception
  {
    public InvalidArgumentException() : base()
    {
    }

    public InvalidArgumentException(String Message) : base(Message)
    {
    }

    public InvalidArgumentException(String Message, System.Exception InnerException) : base(Message, InnerException)
    {
    }

    protected InvalidArgumentException(System.Runtime.Serialization.SerializationInfo Info, ValueType Context) : base()
    {
    }
  }


  [Serializable]
  public class InvalidImageFormatException : System.Exception
  {
    public InvalidImageFormatException() : base()
    {
    }

    public InvalidImageFormatException(String Message) : base(Message)
    {
    }

    public InvalidImageFormatException(String Message, System.Exception InnerException) : base(Message, InnerException)
    {
    }

    protected InvalidImageFormatException(System.Runtime.Serialization.SerializationInfo Info, ValueType Context) : base()
    {
    }
  }


  [Serializable]
  public class EmptyResultException : System.Exception
  {
    public EmptyResultException() : base()
    {
    }

    public EmptyResultException(String Message) : base(Message)
    {
    }

    public EmptyResultException(String Message, System.Exception InnerException) : base(Message, InnerException)
    {
    }

    protected EmptyResultException(System.Runtime.Serialization.SerializationInfo Info, ValueType Context) : base()
    {
    }
  }

}
