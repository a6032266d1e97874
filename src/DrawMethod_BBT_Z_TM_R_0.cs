/*
 * Builds one solid for the draw method keyed "BBT_Z_TM_R_0" from the numeric parameters in d. Two
 * closed four-point profiles are lofted into a solid, and the profiles are then deleted. The solid
 * is rotated by the north angle and moved to (x, y, z). Every string and numeric parameter is
 * attached to it as extended data, and it is colored from s["color"].
 */
using System;
using System.Collections.Generic;
using System.Web.UI.WebControls;
using MainFormWithIterface;
using Mrx.Plugin;

namespace DrawMethod_BBT_Z_TM_R_0
{
    public class DrawMethod_BBT_Z_TM_R_0 : IDrawMethod
    {
        /// <summary>
        /// Returns the key this plugin answers to, together with the drawing delegate. The delegate
        /// reads named values from d and throws if any key is missing.
        /// </summary>
        public (string[] methodType, Action<Dictionary<string, string>, Dictionary<string, double>, List<ulong>>
            method) DrawMethod()
        {
            return (
                new[] { "BBT_Z_TM_R_0", },
                delegate(Dictionary<string, string> s, Dictionary<string, double> d, List<ulong> tempIds)
                {
                    var tml1 = d["TML1"];//梯墩左顶长度
                    var tml2 = d["TML2"];
                    var tmh = d["TMH"];
                    var tmw1 = d["TMW1"];
                    var tmw2 = d["TMW2"];
                    // P and a are given in degrees. The tangent of P is the rise applied per unit
                    // of run in z3 and z4.
                    var judaoMove = Math.Tan(d["P"] * Math.PI / 180);
                    var gui = d["W"];//轨头厚度
                    var jd = d["a"] * Math.PI / 180;//角度
                    const double d3 = 5;//z方向起始
                    var roadBet = tmw1 + tmw2;
                    // Dividing by sin(a) stretches the lengths. For example, with a = 90 they are
                    // unchanged, and as a approaches 0 they grow without bound.
                    var z1 = tml1 / Math.Sin(jd);
                    var z2 = tml2 / Math.Sin(jd);
                    // d3 cancels out, because the profiles use only z3 - d3 and z4 - d3.
                    var z3 = d3 - (roadBet - gui) / Math.Sin(jd) * judaoMove;
                    var z4 = d3 - (roadBet - gui) / Math.Sin(jd) * judaoMove + (roadBet - tmw1) / Math.Sin(jd) * judaoMove;
                    // At a = 90, tan(0) = 0, so y1 and y2 are both zero and the two profiles line
                    // up in y.
                    var y1 = roadBet * Math.Tan(Math.Abs(jd - Math.PI / 2));
                    var y2 = (roadBet - tmw1) * Math.Tan(Math.Abs(jd - Math.PI / 2));
                    var x = d["x"];//坐标点x
                    var y = d["y"];//坐标点y
                    var z = d["z"];//坐标点z
                    var beiAngle = d["北偏角"];
                    // This rectangle lies in the plane x = -tmw1. It spans z1 along y and tmh
                    // downward along z.
                    var points1 = new[]
                    {
                        new Point(-tmw1, z2 - y1 + y2 - z1, z4 - d3),
                        new Point(-tmw1, z2 - y1 + y2 - z1, z4 - d3 - tmh),
                        new Point(-tmw1, z2 - y1 + y2, z4 - d3 - tmh),
                        new Point(-tmw1, z2 - y1 + y2, z4 - d3),
                    };
                    // The second rectangle has the same shape as the first but lies in the plane x
                    // = -roadBet, so the loft spans tmw2 along x.
                    var points2 = new[]
                    {
                        new Point(-roadBet, z2 - y1 - z1, z3 - d3),
                        new Point(-roadBet, z2 - y1 - z1, z3 - d3 - tmh),
                        new Point(-roadBet, z2 - y1, z3 - d3 - tmh),
                        new Point(-roadBet, z2 - y1, z3 - d3),
                    };
                    var plineId1 = CCreateObject.CreatePline(ref points1[0], points1.Length, true);
                    var plineId2 = CCreateObject.CreatePline(ref points2[0], points2.Length, true);
                    ulong[] plineIds = { plineId1, plineId2 };
                    var id = CCreateObject.LoftSolid(ref plineIds[0], plineIds.Length);
                    // Only the lofted solid is kept; the outline polylines are removed.
                    CCreateObject.ObjectDelete(plineId1);
                    CCreateObject.ObjectDelete(plineId2);
                    // The rotation runs before the move, so it acts on the shape in its local
                    // coordinates.
                    CCreateObject.ObjectTransform_Z(id, beiAngle);
                    CCreateObject.ObjectMove(id, new Point(), new Point(x, y, z));
                    foreach (var pair in s)
                    {
                        Tools.AddXData(id, pair.Key, pair.Value);
                    }
                    // Numeric values are stored as their ToString text.
                    foreach (var pair in d)
                    {
                        Tools.AddXData(id, pair.Key, pair.Value.ToString());
                    }
                    var color = (System.Drawing.Color)new WebColorConverter().ConvertFromString(s["color"]);
                    Tools.SetObjectColor(id, color.R, color.G, color.B);
                });
        }
    }
}
