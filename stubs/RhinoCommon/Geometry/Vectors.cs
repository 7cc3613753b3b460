// Stand-in for Rhino's RhinoCommon: points, vectors and intervals (real arithmetic).
using System;
using System.Globalization;

namespace Rhino
{
  public static partial class RhinoMath
  {
    public const double UnsetValue = -1.23432101234321e+308;
    public const double ZeroTolerance = 2.3283064365386963e-10;
    public const double SqrtEpsilon = 1.490116119385e-8;
    public const double DefaultAngleTolerance = Math.PI / 180.0;
    public static double ToRadians(double degrees) { return degrees * Math.PI / 180.0; }
    public static bool IsValidDouble(double x) { return x != UnsetValue && !double.IsNaN(x) && !double.IsInfinity(x); }
    public static double Clamp(double value, double bound1, double bound2)
    {
      double min = Math.Min(bound1, bound2), max = Math.Max(bound1, bound2);
      return value < min ? min : value > max ? max : value;
    }
  }
}

namespace Rhino.Geometry
{
  public partial struct Point3d : IEquatable<Point3d>, IComparable<Point3d>
  {
    public double X, Y, Z;
    public Point3d(double x, double y, double z) { X = x; Y = y; Z = z; }
    public Point3d(Vector3d v) { X = v.X; Y = v.Y; Z = v.Z; }
    public Point3d(Point3d p) { this = p; }
    public static Point3d Origin => new Point3d(0, 0, 0);
    public static Point3d Unset => new Point3d(RhinoMath.UnsetValue, RhinoMath.UnsetValue, RhinoMath.UnsetValue);
    public bool IsValid => RhinoMath.IsValidDouble(X) && RhinoMath.IsValidDouble(Y) && RhinoMath.IsValidDouble(Z);
    public double this[int index]
    {
      get { return index == 0 ? X : index == 1 ? Y : index == 2 ? Z : throw new IndexOutOfRangeException(); }
      set { if (index == 0) X = value; else if (index == 1) Y = value; else if (index == 2) Z = value; else throw new IndexOutOfRangeException(); }
    }
    public double DistanceTo(Point3d other) { return (this - other).Length; }
    public double DistanceToSquared(Point3d other) { return (this - other).SquareLength; }
    public void Transform(Transform xform) { this = xform * this; }
    public static Point3d operator +(Point3d a, Vector3d b) { return new Point3d(a.X + b.X, a.Y + b.Y, a.Z + b.Z); }
    public static Vector3d operator -(Point3d a, Point3d b) { return new Vector3d(a.X - b.X, a.Y - b.Y, a.Z - b.Z); }
    public static Point3d operator /(Point3d a, double t) { return new Point3d(a.X / t, a.Y / t, a.Z / t); }
    public static bool operator ==(Point3d a, Point3d b) { return a.X == b.X && a.Y == b.Y && a.Z == b.Z; }
    public static bool operator !=(Point3d a, Point3d b) { return !(a == b); }
    public static explicit operator Vector3d(Point3d p) { return new Vector3d(p.X, p.Y, p.Z); }
    public static implicit operator Point3d(Point3f p) { return new Point3d(p.X, p.Y, p.Z); }
    public static explicit operator Point3f(Point3d p) { return new Point3f((float)p.X, (float)p.Y, (float)p.Z); }
    public int CompareTo(Point3d other)
    {
      int c = X.CompareTo(other.X);
      if (c == 0) c = Y.CompareTo(other.Y);
      if (c == 0) c = Z.CompareTo(other.Z);
      return c;
    }
    public bool Equals(Point3d other) { return this == other; }
    public override bool Equals(object obj) { return obj is Point3d p && this == p; }
    public override int GetHashCode() { return X.GetHashCode() ^ (Y.GetHashCode() * 397) ^ (Z.GetHashCode() * 7919); }
    public override string ToString() { return string.Format(CultureInfo.InvariantCulture, "{0},{1},{2}", X, Y, Z); }
  }

  public partial struct Vector3d : IEquatable<Vector3d>
  {
    public double X, Y, Z;
    public Vector3d(double x, double y, double z) { X = x; Y = y; Z = z; }
    public Vector3d(Point3d p) { X = p.X; Y = p.Y; Z = p.Z; }
    public Vector3d(Vector3d v) { this = v; }
    public static Vector3d Zero => new Vector3d(0, 0, 0);
    public static Vector3d XAxis => new Vector3d(1, 0, 0);
    public static Vector3d YAxis => new Vector3d(0, 1, 0);
    public static Vector3d ZAxis => new Vector3d(0, 0, 1);
    public static Vector3d Unset => new Vector3d(RhinoMath.UnsetValue, RhinoMath.UnsetValue, RhinoMath.UnsetValue);
    public double this[int index]
    {
      get { return index == 0 ? X : index == 1 ? Y : index == 2 ? Z : throw new IndexOutOfRangeException(); }
      set { if (index == 0) X = value; else if (index == 1) Y = value; else if (index == 2) Z = value; else throw new IndexOutOfRangeException(); }
    }
    public double Length => Math.Sqrt(X * X + Y * Y + Z * Z);
    public double SquareLength => X * X + Y * Y + Z * Z;
    public bool IsValid => RhinoMath.IsValidDouble(X) && RhinoMath.IsValidDouble(Y) && RhinoMath.IsValidDouble(Z);
    public bool IsZero => X == 0 && Y == 0 && Z == 0;
    public bool IsTiny() { return IsTiny(RhinoMath.ZeroTolerance); }
    public bool IsTiny(double tolerance) { return Math.Abs(X) <= tolerance && Math.Abs(Y) <= tolerance && Math.Abs(Z) <= tolerance; }
    public bool Unitize()
    {
      double l = Length;
      if (l <= 0 || !IsValid) return false;
      X /= l; Y /= l; Z /= l;
      return true;
    }
    public bool Rotate(double angleRadians, Vector3d rotationAxis)
    {
      if (rotationAxis.IsTiny()) return false;
      this = Geometry.Transform.Rotation(angleRadians, rotationAxis, Point3d.Origin) * this;
      return true;
    }
    public bool PerpendicularTo(Vector3d other)
    {
      // the two largest components are swapped (one negated), the smallest is zeroed
      double ax = Math.Abs(other.X), ay = Math.Abs(other.Y), az = Math.Abs(other.Z);
      int i, j, k; double a, b;
      if (ay > ax)
      {
        if (az > ay) { i = 2; j = 1; k = 0; a = other.Z; b = -other.Y; }
        else if (az >= ax) { i = 1; j = 2; k = 0; a = other.Y; b = -other.Z; }
        else { i = 1; j = 0; k = 2; a = other.Y; b = -other.X; }
      }
      else if (az > ax) { i = 2; j = 0; k = 1; a = other.Z; b = -other.X; }
      else if (az > ay) { i = 0; j = 2; k = 1; a = other.X; b = -other.Z; }
      else { i = 0; j = 1; k = 2; a = other.X; b = -other.Y; }
      this[i] = b; this[j] = a; this[k] = 0.0;
      return a != 0.0;
    }
    public int IsParallelTo(Vector3d other) { return IsParallelTo(other, RhinoMath.DefaultAngleTolerance); }
    public int IsParallelTo(Vector3d other, double angleTolerance)
    {
      double l = Length * other.Length;
      if (l <= 0) return 0;
      double c = (this * other) / l;
      double ct = Math.Cos(angleTolerance);
      return c >= ct ? 1 : c <= -ct ? -1 : 0;
    }
    public static Vector3d CrossProduct(Vector3d a, Vector3d b)
    {
      return new Vector3d(a.Y * b.Z - a.Z * b.Y, a.Z * b.X - a.X * b.Z, a.X * b.Y - a.Y * b.X);
    }
    public static double Multiply(Vector3d a, Vector3d b) { return a * b; }
    public static double VectorAngle(Vector3d a, Vector3d b)
    {
      if (!a.Unitize() || !b.Unitize()) return RhinoMath.UnsetValue;
      double d = a * b;
      return Math.Acos(d > 1 ? 1 : d < -1 ? -1 : d);
    }
    public static double VectorAngle(Vector3d a, Vector3d b, Plane plane)
    {
      // signed angle in the plane, 0..2pi counter-clockwise around plane.ZAxis
      double ax = a * plane.XAxis, ay = a * plane.YAxis, bx = b * plane.XAxis, by = b * plane.YAxis;
      double angle = Math.Atan2(by, bx) - Math.Atan2(ay, ax);
      if (angle < 0) angle += 2 * Math.PI;
      return angle;
    }
    public static Vector3d operator +(Vector3d a, Vector3d b) { return new Vector3d(a.X + b.X, a.Y + b.Y, a.Z + b.Z); }
    public static Vector3d operator -(Vector3d a, Vector3d b) { return new Vector3d(a.X - b.X, a.Y - b.Y, a.Z - b.Z); }
    public static Vector3d operator -(Vector3d a) { return new Vector3d(-a.X, -a.Y, -a.Z); }
    public static Vector3d operator *(Vector3d a, double t) { return new Vector3d(a.X * t, a.Y * t, a.Z * t); }
    public static Vector3d operator *(double t, Vector3d a) { return new Vector3d(a.X * t, a.Y * t, a.Z * t); }
    public static double operator *(Vector3d a, Vector3d b) { return a.X * b.X + a.Y * b.Y + a.Z * b.Z; }
    public static Vector3d operator /(Vector3d a, double t) { return new Vector3d(a.X / t, a.Y / t, a.Z / t); }
    public static bool operator ==(Vector3d a, Vector3d b) { return a.X == b.X && a.Y == b.Y && a.Z == b.Z; }
    public static bool operator !=(Vector3d a, Vector3d b) { return !(a == b); }
    public static explicit operator Vector3f(Vector3d v) { return new Vector3f((float)v.X, (float)v.Y, (float)v.Z); }
    public bool Equals(Vector3d other) { return this == other; }
    public override bool Equals(object obj) { return obj is Vector3d v && this == v; }
    public override int GetHashCode() { return X.GetHashCode() ^ (Y.GetHashCode() * 397) ^ (Z.GetHashCode() * 7919); }
    public override string ToString() { return string.Format(CultureInfo.InvariantCulture, "{0},{1},{2}", X, Y, Z); }
  }

  public partial struct Point3f : IEquatable<Point3f>
  {
    public float X, Y, Z;
    public Point3f(float x, float y, float z) { X = x; Y = y; Z = z; }
    public static bool operator ==(Point3f a, Point3f b) { return a.X == b.X && a.Y == b.Y && a.Z == b.Z; }
    public static bool operator !=(Point3f a, Point3f b) { return !(a == b); }
    public bool Equals(Point3f other) { return this == other; }
    public override bool Equals(object obj) { return obj is Point3f p && this == p; }
    public override int GetHashCode() { return X.GetHashCode() ^ (Y.GetHashCode() * 397) ^ (Z.GetHashCode() * 7919); }
    public override string ToString() { return string.Format(CultureInfo.InvariantCulture, "{0},{1},{2}", X, Y, Z); }
  }

  public partial struct Vector3f : IEquatable<Vector3f>
  {
    public float X, Y, Z;
    public Vector3f(float x, float y, float z) { X = x; Y = y; Z = z; }
    public static Vector3f Zero => new Vector3f(0, 0, 0);
    public static bool operator ==(Vector3f a, Vector3f b) { return a.X == b.X && a.Y == b.Y && a.Z == b.Z; }
    public static bool operator !=(Vector3f a, Vector3f b) { return !(a == b); }
    public bool Equals(Vector3f other) { return this == other; }
    public override bool Equals(object obj) { return obj is Vector3f v && this == v; }
    public override int GetHashCode() { return X.GetHashCode() ^ (Y.GetHashCode() * 397) ^ (Z.GetHashCode() * 7919); }
    public override string ToString() { return string.Format(CultureInfo.InvariantCulture, "{0},{1},{2}", X, Y, Z); }
  }

  public partial struct Point2d : IEquatable<Point2d>
  {
    public double X, Y;
    public Point2d(double x, double y) { X = x; Y = y; }
    public static bool operator ==(Point2d a, Point2d b) { return a.X == b.X && a.Y == b.Y; }
    public static bool operator !=(Point2d a, Point2d b) { return !(a == b); }
    public bool Equals(Point2d other) { return this == other; }
    public override bool Equals(object obj) { return obj is Point2d p && this == p; }
    public override int GetHashCode() { return X.GetHashCode() ^ (Y.GetHashCode() * 397); }
    public override string ToString() { return string.Format(CultureInfo.InvariantCulture, "{0},{1}", X, Y); }
  }

  public partial struct Interval : IEquatable<Interval>
  {
    double t0, t1;
    public Interval(double t0, double t1) { this.t0 = t0; this.t1 = t1; }
    public double T0 { get { return t0; } set { t0 = value; } }
    public double T1 { get { return t1; } set { t1 = value; } }
    public double Min => Math.Min(t0, t1);
    public double Max => Math.Max(t0, t1);
    public double Mid => 0.5 * (t0 + t1);
    public double Length => t1 - t0;
    public bool IsValid => RhinoMath.IsValidDouble(t0) && RhinoMath.IsValidDouble(t1);
    public bool IsDecreasing => t0 > t1;
    public double ParameterAt(double normalizedParameter) { return t0 + normalizedParameter * (t1 - t0); }
    public double NormalizedParameterAt(double intervalParameter) { return t1 == t0 ? 0 : (intervalParameter - t0) / (t1 - t0); }
    public bool IncludesParameter(double t) { return t >= Min && t <= Max; }
    public static bool operator ==(Interval a, Interval b) { return a.t0 == b.t0 && a.t1 == b.t1; }
    public static bool operator !=(Interval a, Interval b) { return !(a == b); }
    public bool Equals(Interval other) { return this == other; }
    public override bool Equals(object obj) { return obj is Interval i && this == i; }
    public override int GetHashCode() { return t0.GetHashCode() ^ (t1.GetHashCode() * 397); }
    public override string ToString() { return string.Format(CultureInfo.InvariantCulture, "{0},{1}", t0, t1); }
  }
}
