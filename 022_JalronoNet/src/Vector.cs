using System;
using c_uint32_t = System.UInt32;

namespace Jalrono.Net
{
  /// <summary>
  /// Represents a 2D vector. Double values are used to fit a greater range of compatibility (e.g. OpenGL).
  /// </summary>
  public struct Vector2D
  {
    /// <summary>
    /// Plain value type. Copies are independent and the default is (0, 0).
    /// </summary>
    public Vector2D(double X, double Y)
    {
      this.X = X;
      this.Y = Y;
    }

    /// <summary>
    /// Set all values in one line.
    /// </summary>
    public void Set(double X, double Y)
    {
      this.X = X;
      this.Y = Y;
    }

    /// <summary>
    /// Value in X direction.
    /// </summary>
    public double X;

    /// <summary>
    /// Value in Y direction.
    /// </summary>
    public double Y;


    #region Arithmetic operations

    /// <summary>
    /// Exact floating-point comparison. Values differing by rounding are unequal, and NaN
    /// components never compare equal.
    /// </summary>
    public static bool operator ==(Vector2D vA, Vector2D vB)
    {
      if ((vA.X == vB.X) && (vA.Y == vB.Y))
        return true;

      return false;
    }

    public static bool operator !=(Vector2D vA, Vector2D vB)
    {
      return !(vA == vB);
    }

    /// <summary>
    /// Component-wise subtraction, used by Distance.
    /// </summary>
    public static Vector2D operator -(Vector2D vA, Vector2D vB)
    {
      Vector2D vResult;

      vResult.X = vA.X - vB.X;
      vResult.Y = vA.Y - vB.Y;

      return vResult;
    }

    public static Vector2D operator +(Vector2D vA, Vector2D vB)
    {
      Vector2D vResult;

      vResult.X = vA.X + vB.X;
      vResult.Y = vA.Y + vB.Y;

      return vResult;
    }

    /// <summary>
    /// Both operand orders are defined so that s*v and v*s both compile.
    /// </summary>
    public static Vector2D operator *(double dScalar, Vector2D vA)
    {
      Vector2D vResult;

      vResult.X = vA.X * dScalar;
      vResult.Y = vA.Y * dScalar;

      return vResult;
    }

    public static Vector2D operator *(Vector2D vA, double dScalar)
    {
      Vector2D vResult;

      vResult.X = vA.X * dScalar;
      vResult.Y = vA.Y * dScalar;

      return vResult;
    }

    /// <summary>
    /// Dividing by 0 gives Infinity or NaN components rather than throwing.
    /// </summary>
    public static Vector2D operator /(Vector2D vA, double dScalar)
    {
      Vector2D vResult;

      vResult.X = vA.X / dScalar;
      vResult.Y = vA.Y / dScalar;

      return vResult;
    }

    /// <summary>
    /// Euclidean norm. For example, (3, 4) gives 5.
    /// </summary>
    public static double Length(Vector2D vA)
    {
      return System.Math.Sqrt((vA.X * vA.X) + (vA.Y * vA.Y));
    }

    public static double Distance(Vector2D vA, Vector2D vB)
    {
      return Length(vA - vB);
    }

    #endregion


    /// <summary>
    /// Get string representation for this vector.
    /// </summary>
    public override string ToString()
    {
      return string.Format("{0}, {1}", this.X, this.Y);
    }
  }


  /// <summary>
  /// Represents a 3D vector. Double values are used to fit a greater range of compatibility (e.g. OpenGL').
  /// </summary>
  public struct Vector3D
  {
    /// <summary>
    /// Plain value type, defaulting to (0, 0, 0).
    /// </summary>
    public Vector3D(double X, double Y, double Z)
    {
      this.X = X;
      this.Y = Y;
      this.Z = Z;
    }

    /// <summary>
    /// Set all values in one line.
    /// </summary>
    public void Set(double X, double Y, double Z)
    {
      this.X = X;
      this.Y = Y;
      this.Z = Z;
    }

    /// <summary>
    /// Value in X direction.
    /// </summary>
    public double X;

    /// <summary>
    /// Value in Y direction.
    /// </summary>
    public double Y;

    /// <summary>
    /// Value in Z direction.
    /// </summary>
    public double Z;

    #region Arithmetic operations

    /// <summary>
    /// Exact comparison, as in Vector2D.
    /// </summary>
    public static bool operator ==(Vector3D vA, Vector3D vB)
    {
      if ((vA.X == vB.X) && (vA.Y == vB.Y) && (vA.Z == vB.Z))
        return true;

      return false;
    }

    public static bool operator !=(Vector3D vA, Vector3D vB)
    {
      return !(vA == vB);
    }

    public static Vector3D operator -(Vector3D vA, Vector3D vB)
    {
      Vector3D vResult;

      vResult.X = vA.X - vB.X;
      vResult.Y = vA.Y - vB.Y;
      vResult.Z = vA.Z - vB.Z;

      return vResult;
    }

    public static Vector3D operator +(Vector3D vA, Vector3D vB)
    {
      Vector3D vResult;

      vResult.X = vA.X + vB.X;
      vResult.Y = vA.Y + vB.Y;
      vResult.Z = vA.Z + vB.Z;

      return vResult;
    }

    public static Vector3D operator *(double dScalar, Vector3D vA)
    {
      Vector3D vResult;

      vResult.X = vA.X * dScalar;
      vResult.Y = vA.Y * dScalar;
      vResult.Z = vA.Z * dScalar;

      return vResult;
    }

    public static Vector3D operator *(Vector3D vA, double dScalar)
    {
      Vector3D vResult;

      vResult.X = vA.X * dScalar;
      vResult.Y = vA.Y * dScalar;
      vResult.Z = vA.Z * dScalar;

      return vResult;
    }

    public static Vector3D operator /(Vector3D vA, double dScalar)
    {
      Vector3D vResult;

      vResult.X = vA.X / dScalar;
      vResult.Y = vA.Y / dScalar;
      vResult.Z = vA.Z / dScalar;

      return vResult;
    }

    /// <summary>
    /// Euclidean norm. For example, (1, 2, 2) gives 3.
    /// </summary>
    public static double Length(Vector3D vA)
    {
      return System.Math.Sqrt((vA.X * vA.X) + (vA.Y * vA.Y) + (vA.Z * vA.Z));
    }

    public static double Distance(Vector3D vA, Vector3D vB)
    {
      return Length(vA - vB);
    }

    #endregion


    /// <summary>
    /// Get string representation for this vector.
    /// </summary>
    public override string ToString()
    {
      return string.Format("{0}, {1}, {2}", this.X, this.Y, this.Z);
    }
  }

  /// <summary>
  /// Represents a 4D vector. Double values are used to fit a greater range of compatibility (e.g. OpenGL').
  /// </summary>
  public struct Vector4D
  {
    /// <summary>
    /// Generate a new color by a System.Drawing.Color instance.
    /// </summary>
    /// <param name="xColor"></param>
    public Vector4D(System.Drawing.Color xColor)
    {
      // Maps 0..255 channel bytes to 0.0..1.0. For example, R=255 gives 1.0 and 128 gives about
      // 0.502.
      this.X = (double)xColor.R / 255.0;
      this.Y = (double)xColor.G / 255.0;
      this.Z = (double)xColor.B / 255.0;

      this.W = (double)xColor.A / 255.0;
    }

    public Vector4D(double X, double Y, double Z, double W)
    {
      this.X = X;
      this.Y = Y;
      this.Z = Z;
      this.W = W;
    }

    /// <summary>
    /// Same mapping as the Color constructor. Both must be kept in sync.
    /// </summary>
    public static Vector4D FromColor(System.Drawing.Color xColor)
    {
      Vector4D vColor;

      vColor.X = (double)xColor.R / 255.0;
      vColor.Y = (double)xColor.G / 255.0;
      vColor.Z = (double)xColor.B / 255.0;

      vColor.W = (double)xColor.A / 255.0;

      return vColor;
    }

    /// <summary>
    /// Set all values in one line.
    /// </summary>
    public void Set(double X, double Y, double Z, double W)
    {
      this.X = X;
      this.Y = Y;
      this.Z = Z;
      this.W = W;
    }

    /// <summary>
    /// Lets a System.Drawing.Color be passed wherever a Vector4D colour is expected.
    /// </summary>
    public static implicit operator Vector4D(System.Drawing.Color xColor)
    {
      return Vector4D.FromColor(xColor);
    }

    /// <summary>
    /// Intensity of red / X value.
    /// </summary>
    public double X;

    /// <summary>
    /// Intensity of green / Y value.
    /// </summary>
    public double Y;

    /// <summary>
    /// Intensity of blue / Z value.
    /// </summary>
    public double Z;

    /// <summary>
    /// Alpha value / W value.
    /// </summary>
    public double W;

    #region Arithmetic operations

    /// <summary>
    /// Exact comparison of all four components.
    /// </summary>
    public static bool operator ==(Vector4D vA, Vector4D vB)
    {
      if ((vA.X == vB.X) && (vA.Y == vB.Y) && (vA.Z == vB.Z) && (vA.W == vB.W))
        return true;

      return false;
    }

    public static bool operator !=(Vector4D vA, Vector4D vB)
    {
      return !(vA == vB);
    }

    public static Vector4D operator -(Vector4D vA, Vector4D vB)
    {
      Vector4D vResult;

      vResult.X = vA.X - vB.X;
      vResult.Y = vA.Y - vB.Y;
      vResult.Z = vA.Z - vB.Z;
      vResult.W = vA.W - vB.W;

      return vResult;
    }

    public static Vector4D operator +(Vector4D vA, Vector4D vB)
    {
      Vector4D vResult;

      vResult.X = vA.X + vB.X;
      vResult.Y = vA.Y + vB.Y;
      vResult.Z = vA.Z + vB.Z;
      vResult.W = vA.W + vB.W;

      return vResult;
    }

    /// <summary>
    /// The norm includes W, so Distance between colours counts alpha differences too.
    /// </summary>
    public static double Length(Vector4D vA)
    {
      return System.Math.Sqrt((vA.X * vA.X) + (vA.Y * vA.Y) + (vA.Z * vA.Z) + (vA.W * vA.W));
    }

    public static double Distance(Vector4D vA, Vector4D vB)
    {
      return Length(vA - vB);
    }

    #endregion


    /// <summary>
    /// Get string representation for this vector.
    /// </summary>
    public override string ToString()
    {
      return string.Format("{0}, {1}, {2}, {3}", this.X, this.Y, this.Z, this.W);
    }
  }

  /// <summary>
  /// One line strip. Can provide point data and color to be drawn by a LineStripRenderer.
  /// </summary>
  public class LineStrip2D 
  {
    /// <summary>
    /// Public array. Its length is fixed at construction and callers fill the elements.
    /// </summary>
    public Vector2D[] PntList;
    public Vector4D Col;

    /// <summary>
    /// Initializes a line and allocates memory for the given coordinate count.
    /// </summary>
    /// <param name="iPntCnt">Number of points the line can hold.</param>
    public LineStrip2D(int iPntCnt, Vector4D xColor)
      : base()
    {
      this.PntList = new Vector2D[iPntCnt];
      this.Col = xColor;
    }

    /// <summary>
    /// Initializes a line and allocates memory for the given coordinate count. Use white by deafult.
    /// </summary>
    /// <param name="iPntCnt">Number of points the line can hold.</param>
    public LineStrip2D(int iPntCnt)
      : base()
    {
      // Default colour is opaque white (1, 1, 1, 1).
      this.PntList = new Vector2D[iPntCnt];
      Col.X = 1.0;
      Col.Y = 1.0;
      Col.Z = 1.0;
      Col.W = 1.0;
    }

    /// <summary>
    /// Initializes a line w/o memory allocation. Use white by deafult.
    /// </summary>
    public LineStrip2D()
      : base()
    {
      // An empty array rather than null, so PntList is never null after construction.
      this.PntList = new Vector2D[0];
      Col.X = 1.0;
      Col.Y = 1.0;
      Col.Z = 1.0;
      Col.W = 1.0;
    } 
  }

  /// <summary>
  /// 3 dimensional line strip.
  /// </summary>
  public class LineStrip3D
  {
    public Vector3D[] PntList;
    public Vector4D Col;

    /// <summary>
    /// Initializes a line and allocates memory for the given coordinate count.
    /// </summary>
    /// <param name="iPntCnt">Number of points the line can hold.</param>
    public LineStrip3D(int iPntCnt)
      : base()
    {
      // Default colour is opaque white. Unlike LineStrip2D, there is no constructor taking a
      // colour.
      this.PntList = new Vector3D[iPntCnt];
      Col.X = 1.0;
      Col.Y = 1.0;
      Col.Z = 1.0;
      Col.W = 1.0;
    }

    /// <summary>
    /// Initializes a line w/o memory allocation. Use white by deafult.
    /// </summary>
    public LineStrip3D()
      : base()
    {
      this.PntList = new Vector3D[0];
      Col.X = 1.0;
      Col.Y = 1.0;
      Col.Z = 1.0;
      Col.W = 1.0;
    }
  }

} //end namespace
