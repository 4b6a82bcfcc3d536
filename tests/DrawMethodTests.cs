/*
 * Runs the QT_Z_WDK_N_S draw method directly against the in-memory stub drawing and checks what it
 * leaves there. The first test compares the one new object's kind, points, xdata and colour, while
 * the second leaves out the colour and expects a lookup failure. Both share the static
 * CCreateObject.Drawing, which keeps objects between tests.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MainFormWithIterface;
using Mrx.Plugin;
using Xunit;

public class DrawMethodTests
{
    /// <summary>
    /// Each call builds a new dictionary, so values one draw call reads or changes never carry into
    /// the other test.
    /// </summary>
    static Dictionary<string, double> Numbers() => new Dictionary<string, double>
    {
        ["DKH"] = 3, ["DKL"] = 10, ["DKW1"] = 4, ["DKW2"] = 3, ["DKW3"] = 1,
        ["a"] = 90, ["P"] = 45, ["W"] = 1, ["x"] = 100, ["y"] = 200, ["z"] = -50, ["北偏角"] = 90,
    };

    [Fact]
    public void DrawsTiltedTurnedMovedSolid()
    {
        IDrawMethod plugin = new DrawMethod_QT_Z_WDK_N_S.DrawMethod_QT_Z_WDK_N_S();
        var (names, draw) = plugin.DrawMethod();
        // Snapshotting the keys lets Assert.Single count only the objects this call added, not
        // ones other tests left in the shared drawing.
        var before = CCreateObject.Drawing.Keys.ToList();

        draw(new Dictionary<string, string> { ["color"] = "Red" }, Numbers(), new List<ulong>());

        // Only the solid is left: the two outlines are deleted.
        var solid = Assert.Single(CCreateObject.Drawing, o => !before.Contains(o.Key)).Value;
        Assert.Equal(new[] { "QT_Z_WDK_N_S" }, names);
        Assert.Equal("Solid", solid.Kind);
        // Outlines at y = -10 and y = 0, z tilted by tan 45° = 1, turned a quarter, moved by (100, 200, -50).
        double h = 3 * Math.Sqrt(2);
        var expected = new[]
        {
            (110, 196, h - 53), (110, 196, -53), (110, 200, -49), (110, 199, h - 50),
            (100, 196, h - 53), (100, 196, -53), (100, 200, -49), (100, 199, h - 50),
        };
        Assert.Equal(expected.Length, solid.Points.Count);
        for (int i = 0; i < expected.Length; i++)
        {
            // Comparing to 9 decimal places absorbs the rounding from the stub's sine and cosine.
            Assert.Equal(expected[i].Item1, solid.Points[i].X, 9);
            Assert.Equal(expected[i].Item2, solid.Points[i].Y, 9);
            Assert.Equal(expected[i].Item3, solid.Points[i].Z, 9);
        }
        Assert.Equal("Red", solid.XData["color"]);
        Assert.Equal("3", solid.XData["DKH"]);
        Assert.Equal(((byte)255, (byte)0, (byte)0), solid.Color);
    }

    [Fact]
    public void MissingColorThrows()
    {
        var (_, draw) = new DrawMethod_QT_Z_WDK_N_S.DrawMethod_QT_Z_WDK_N_S().DrawMethod();
        Assert.Throws<KeyNotFoundException>(() => draw(new Dictionary<string, string>(), Numbers(), new List<ulong>()));
    }
}
