/*
 * Runs Draw end to end on the in-memory drawing. One valid argument set must yield a single solid
 * with hand-worked vertices, every argument as xdata, and the parsed colour. An unreadable colour
 * must raise ArgumentException.
 */
using System;
using System.Linq;
using Example;
using Mrx.Plugin;
using Xunit;

namespace Tests
{
    public class DrawMethodTests
    {
        private static readonly string[] Args =
        {
            "TML1=1", "TML2=2", "TMH=2", "TMW1=1", "TMW2=2", "P=45", "W=0.5", "a=45",
            "北偏角=90", "x=10", "y=20", "z=30", "color=#102030",
        };

        public DrawMethodTests()
        {
            // Objects is static, and xUnit builds a new instance for each test, so every test
            // starts from an empty drawing.
            CCreateObject.Objects.Clear();
        }

        [Fact]
        public void DrawsTheTurnedAndMovedSolidWithItsParametersAndColour()
        {
            Program.Draw(Args);

            var solid = Assert.Single(CCreateObject.Objects).Value;
            // By hand: 1/sin 45 = r, tan 45 = 1, outlines at x = -1 and -3, turned (x, y) to (-y, x).
            var r = Math.Sqrt(2);
            // These are eight vertices as flat x, y, z triples. The last four are the first four
            // shifted by (+2, -2, -2r).
            double[] expected =
            {
                11 - r, 19, 30 - 0.5 * r, 11 - r, 19, 28 - 0.5 * r,
                11 - 2 * r, 19, 28 - 0.5 * r, 11 - 2 * r, 19, 30 - 0.5 * r,
                13 - r, 17, 30 - 2.5 * r, 13 - r, 17, 28 - 2.5 * r,
                13 - 2 * r, 17, 28 - 2.5 * r, 13 - 2 * r, 17, 30 - 2.5 * r,
            };
            var actual = solid.Vertices.SelectMany(p => new[] { p.X, p.Y, p.Z });
            // Rounding to 9 places absorbs the floating error from the sine and cosine.
            Assert.Equal(expected.Select(v => Math.Round(v, 9)), actual.Select(v => Math.Round(v, 9)));
            Assert.Equal(Args.OrderBy(a => a), solid.XData.Select(p => p.Key + "=" + p.Value).OrderBy(a => a));
            // The hex pairs 10, 20 and 30 of "#102030" give 16, 32 and 48.
            Assert.Equal(new byte[] { 16, 32, 48 }, solid.Color);
        }

        [Fact]
        public void ThrowsOnAColourTheConverterRefuses()
        {
            // Draw keeps the last value for a repeated key, so "nocolour" replaces "#102030"
            // before the colour is converted.
            Assert.Throws<ArgumentException>(() => Program.Draw(Args.Concat(new[] { "color=nocolour" }).ToArray()));
        }
    }
}
