using System;
using System.Globalization;
using Rhino;
using Rhino.Geometry;

namespace valvilin
{
    public class Util
    {
        //-------------------------------
        // Numbers are typed with '.' or ',' as decimal separator (see
        // McDialogs.NumericalChecker); both are read. Text that is not a number gives 0.
        public static double DVal(string s)
        {
            if (s == null) return 0;
            double.TryParse(s.Trim().Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture, out double val);
            return val;
        }
        //-------------------------------
        public static float Val(string s)
        {
            return (float)DVal(s);
        }
        //-------------------------------
        public static string DoubleToStr(double val)
        {
            return val.ToString("0.######", CultureInfo.InvariantCulture);
        }
        //-------------------------------
        // "x,y,z" with '.' decimals; when the text holds ';' the coordinates are split on ';'
        // and ',' is read as a decimal separator. Missing coordinates are 0.
        public static void StrToThreedPoint(string s, out float x, out float y, out float z)
        {
            string[] parts = (s ?? "").Split(s != null && s.Contains(";") ? ';' : ',');
            x = parts.Length > 0 ? Val(parts[0]) : 0;
            y = parts.Length > 1 ? Val(parts[1]) : 0;
            z = parts.Length > 2 ? Val(parts[2]) : 0;
        }
        //-------------------------------
        public static string ThreedPointToStr(float x, float y, float z)
        {
            return DoubleToStr(x) + "," + DoubleToStr(y) + "," + DoubleToStr(z);
        }
        //-------------------------------
        public static Vector3d StrToVector3d(string s)
        {
            StrToThreedPoint(s, out float x, out float y, out float z);
            return new Vector3d(x, y, z);
        }
        //-------------------------------
        public static float[] Point3DToFloatPoint(Point3d p)
        {
            return new float[] { (float)p.X, (float)p.Y, (float)p.Z };
        }
        //-------------------------------
        public static float[] Vector3DToFloatVector(Vector3d v)
        {
            return new float[] { (float)v.X, (float)v.Y, (float)v.Z };
        }
        //-------------------------------
        // r = a x b
        public static void CrossProduct(Vector3d a, Vector3d b, ref Vector3d r)
        {
            r = new Vector3d(a.Y * b.Z - a.Z * b.Y, a.Z * b.X - a.X * b.Z, a.X * b.Y - a.Y * b.X);
        }
        //-------------------------------
        // scalar product a . b
        public static double DotProduct(Vector3d a, Vector3d b)
        {
            return a.X * b.X + a.Y * b.Y + a.Z * b.Z;
        }
        //-------------------------------
        // Index of the layer with that name in the active document, -1 when there is none.
        public static int FindLayer(string name)
        {
            Rhino.DocObjects.Tables.LayerTable layers = RhinoDoc.ActiveDoc.Layers;
            for (int i = 0; i < layers.Count; i++)
            {
                if (layers[i].Name == name)
                {
                    return i;
                }
            }
            return -1;
        }
        //-------------------------------
        public static void MessageBox(string text, string caption)
        {
            System.Windows.Forms.MessageBox.Show(text, caption);
        }
    }
}
