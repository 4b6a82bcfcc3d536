/*
 * Builds one solid for the drawing routine registered under a single name. The action reads sizes
 * and angles from the numeric dictionary and builds two four-corner outlines, one at y = -DKL and
 * one at y = 0. It lofts a solid between them, deletes the outlines, turns the solid about Z and
 * moves it from the origin to (x, y, z). It then copies every input entry onto the solid as
 * extended data and colours it from the "color" string. Any missing key throws when read.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Mrx.Plugin;
using MainFormWithIterface;
using System.Web.UI.WebControls;
using Point = Mrx.Plugin.Point;
namespace DrawMethod_QT_Z_WDK_N_S
{
    public class DrawMethod_QT_Z_WDK_N_S : IDrawMethod
    {




        public (string[], Action<Dictionary<string, string>, Dictionary<string, double>, List<ulong>>) DrawMethod()
        {
            return (new string[] { "QT_Z_WDK_N_S" }, (s, d, tempIds) =>
            {
                double DKH = d["DKH"];
                double DKL = d["DKL"];
                double DKW1 = d["DKW1"];
                double DKW2 = d["DKW2"];
                double DKW3 = d["DKW3"];

                double a = d["a"] * Math.PI / 180.0;//垂直于坡面的倾角
                // Widths are divided by sin(a): at a = 90° they stay the same, and at a = 30° they
                // double.
                double w1D = DKW1 / Math.Sin(a);
                double w2D = DKW2 / Math.Sin(a);
                double w3D = DKW3 / Math.Sin(a);
                double wxxD = w2D + w3D;
                double P = d["P"] * Math.PI / 180.0;
                double W = d["W"];

                double wk1D = W / Math.Sin(a);
                double wk2D = 4 / Math.Sin(a);
                // Shares the divisor with wk1D and wk2D, so wk3D always equals wk2D minus wk1D.
                double wk3D = (4 - W) / Math.Sin(a);

                // tan(π/2 − a) is cot a, so DKL·cot a offsets the far outline; at a = 90° the
                // offset is zero.
                double L20 = wk2D + DKL * Math.Tan(Math.PI / 2.0 - a);

                double LD1 = w1D + DKL * Math.Tan(Math.PI / 2.0 - a);
                double x = d["x"];
                double y = d["y"];
                double z = d["z"];
                // The rotation is the bearing plus the incline minus 90°. "北偏角" is in degrees,
                // like a and P.
                double betasecondplus = d["北偏角"] * Math.PI / 180.0 + a - Math.PI / 2.0;

                // Both arrays list matching corners in the same order. Corners 1 and 4 sit
                // DKH/cos(P) above the base line of corners 2 and 3, and every z falls by tan(P)
                // per unit of x.
                Point[] l2Line = new Point[]
                {
                    new Point(-LD1,-DKL,DKH / Math.Cos(P) - (LD1 - L20 + wk3D)* Math.Tan(P)),
                        new Point(-LD1, -DKL,-(LD1 - L20 + wk3D) * Math.Tan(P)),
                        new Point(-LD1+ wxxD,-DKL,-(LD1 - L20 + wk3D - wxxD) * Math.Tan(P)),
                        new Point(-LD1+ w2D , -DKL,DKH / Math.Cos(P) - (LD1 - L20 + wk3D - w2D) * Math.Tan(P))
                };

                Point[] l1Line = new Point[]
                {
                    new Point(-w1D,0,DKH / Math.Cos(P) - (w1D - wk1D)*Math.Tan(P)),
                        new Point(-w1D,0,-(w1D - wk1D) * Math.Tan(P)),
                        new Point(-w1D+ wxxD,0,-(w1D - wk1D - wxxD) * Math.Tan(P)),
                        new Point(-w1D+ w2D , 0,DKH / Math.Cos(P) - (w1D - wk1D - w2D) * Math.Tan(P))
                };
                // Passes the first element by ref plus the count, so the whole array is read from
                // that start.
                ulong pl1 = CCreateObject.CreatePline(ref l2Line[0], l2Line.Length, true);
                ulong pl2 = CCreateObject.CreatePline(ref l1Line[0], l1Line.Length, true);
                ulong[] plins = { pl1, pl2 };
                // The outlines are deleted only after the loft has used them.
                ulong id = CCreateObject.LoftSolid(ref plins[0], plins.Length);
                CCreateObject.ObjectDelete(pl1);
                CCreateObject.ObjectDelete(pl2);

                // Turning before the move means the solid turns while it still sits at the origin,
                // where its outlines were built.
                CCreateObject.ObjectTransform_Z(id, betasecondplus);

                CCreateObject.ObjectMove(id, new Point(0, 0, 0), new Point(x, y, z));
                
                foreach (var item in s)
                {
                    Tools.AddXData(id, item.Key, item.Value);
                }
                foreach (var item in d)
                {
                    // Numbers are stored as strings, so their text follows ToString's
                    // current-culture formatting.
                    Tools.AddXData(id, item.Key, item.Value.ToString());
                }
                var WebColor = new WebColorConverter();
                // Accepts colour names or #RRGGBB text.
                Color color = (Color)WebColor.ConvertFromString(s["color"]);
                Tools.SetObjectColor(id,color.R, color.G, color.B);
            });
        }

    }
}
