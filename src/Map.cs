using System;
using System.Collections.Generic;

namespace Mayhem
{
    /// <summary>
    /// Static grid of wall squares, built lazily on first query. The arena wraps in x but is closed
    /// in y.
    /// </summary>
    public static class Map
    {
        private static bool[,] wall;
        public static bool Wall(int x, int y)
        {
            // true if there is wall at square (x, y)
            if (wall == null)
            {
                CreateMap();
            }

            // Rows above or below the grid count as wall, so nothing can leave through the top or
            // bottom.
            if (y < 0 | y >= wall.GetLength(1))
            {
                return true;
            }
            // C# remainder keeps the sign of x, so a negative x gives a negative x1. Adding the
            // width wraps it, e.g. x = -1 with width 40 gives 39.
            int x1 = x % wall.GetLength(0);
            if (x1 < 0)
            {
                x1 += wall.GetLength(0);
            }

            return wall[x1, y];
        }

        public static bool Clear(int x, int y)
        {
            // true if there is no wall at square (x, y)
            return !Wall(x, y);
        }

        /// <summary>
        /// The returned path is a straight grid line with one square per step along the longer
        /// axis. It runs from (x1, y1) to (x2, y2) in that order and ignores walls. The distance
        /// check uses the larger of the two axis distances, so it does not account for the x wrap.
        /// </summary>
        public static Path FindPath(int x1, int y1, int x2, int y2, int nmax)
        {
            // Path linking squares (x1, y1) and (x2, y2).
            // If the distance in any direction is more than nmax,
            // null is returned.

            if (Math.Max(Math.Abs(x1 - x2), Math.Abs(y1 - y2)) > nmax)
            {
                return null;
            }

            List<int> xList = new List<int>();
            List<int> yList = new List<int>();

            // A single square is handled here, before the interpolation below would divide by x2a
            // - x1a = 0.
            if (x1 == x2 & y1 == y2)
            {
                return new Path(x1, y1);
            }

            // Find central "line" of squares from (x1,y1) to (x2,y2).
            //
            // This is based on a big step in the less-common direction,
            // with other squares filling the gaps as near as possible to
            // this line.
            //
            // We first convert to the convention of dx <= dy, with opposite
            // conventions handled by swapping x and y.
            int x1a = x1;
            int y1a = y1;
            int x2a = x2;
            int y2a = y2;
            // After the swap the x axis is never shorter than the y axis. That keeps x2a - x1a
            // nonzero and gives each step a unique y0, so the line has no gaps.
            bool rotate = Math.Abs(x1 - x2) < Math.Abs(y1 - y2);
            if (rotate)
            {
                // swap x,y
                x1a = y1;
                y1a = x1;
                x2a = y2;
                y2a = x2;
            }

            // Now convert inequalities the other way round, to make a line
            // with x2a >= x1a.
            bool reverse = x1a > x2a;
            int buf;
            if (reverse)
            {
                // swap (x1a, y1a) and (x2a, y2a)
                buf = x1a;
                x1a = x2a;
                x2a = buf;
                buf = y1a;
                y1a = y2a;
                y2a = buf;
            }

            // Use a base above the y-values: we will round to the nearest value,
            // so we raise the values by the base before truncating and
            // subtract it again afterwards.
            int numbase = Math.Max(Math.Abs(y1a), Math.Abs(y2a)) + 1;
            // Casting to int truncates toward zero, which would round negative values the wrong
            // way. Adding numbase first keeps the value positive, so truncation floors it. For
            // example, -2.3 + 0.5 = -1.8 becomes 1.2 with base 3, truncates to 1, and subtracting
            // the base gives -2.
            for (int x0 = x1a; x0 <= x2a; x0++)
            {
                // y0 = y1a + (y2a - y1a) * (x0 - x1a) / (x2a - x1a),
                // rounded half-up.

                int y0 = (int)(y1a + ((float)((y2a - y1a) * (x0 - x1a)) /
                    (x2a - x1a)) + 0.5F + numbase) - numbase;


                // Add (x0, y0) to line
                xList.Add(x0);
                yList.Add(y0);
            }

            // The lists were built from the swapped start, so reversing them makes the path begin
            // at (x1, y1) again.
            if (reverse)
            {
                // reverse xList and yList
                xList.Reverse();
                yList.Reverse();
            }

            if (rotate)
            {

                // The x and y lists are swapped back to undo the rotation.
                return new Path(yList, xList);
            }

            return new Path(xList, yList);
        }
        /// <summary>
        /// Each call replaces the whole grid with a new random one. A new Random is seeded from the
        /// clock, so two calls in quick succession can produce the same layout.
        /// </summary>
        public static void CreateMap()
        {
            // Make walls

            // Basic box
            int xSize = 40;
            int ySize = 20;
            wall = new bool[xSize, ySize];
            for (int x = 0; x < xSize; x++)
            {
                for (int y = 0; y < ySize; y++)
                {
                    // The top and bottom rows are always wall. The side columns stay open so the
                    // arena can wrap horizontally.
                    wall[x, y] = (y == 0 | y == ySize - 1);
                }
            }

            // square pattern
            int interval = 8; // Make squares intervals apart

            // Randomise the structure grid
            Random r = new Random();
            // Each 8 by 8 cell of the grid gets one random block. Each column of cells starts at a
            // random y offset from 0 to 7.
            for (int x = 0; x < xSize; x += interval)
            {
                int yStart = r.Next(interval);
                for (int y = yStart; y < ySize; y += interval)
                {
                    // Next(interval - 1) returns 0 to 6, so a block stays inside its cell in x.
                    // With xSize = 40 a multiple of 8, x3 + x never goes past 39.
                    int x1 = r.Next(interval - 1);
                    int y1 = r.Next(interval - 1);
                    int x2 = r.Next(interval - 1);
                    int y2 = r.Next(interval - 1);
                    // make sure the right-most x coordinate > left-most x coord
                    if (x1 > x2)
                    {
                        int k = x1; x1 = x2; x2 = k;
                    }
                    if (y1 > y2)
                    {
                        int k = y1; y1 = y2; y2 = k;
                    }
                    // draw randomised structure
                    for (int x3 = x1; x3 <= x2; x3++)
                    {
                        for (int y3 = y1; y3 <= y2; y3++)
                        {
                            // Blocks in the lowest cell can overrun the grid bottom, so those rows
                            // are clipped.
                            if (y3 + y < ySize)
                            {
                                wall[x3 + x, y3 + y] = true;
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Height of the grid in squares. The grid is built here if it does not exist yet.
        /// </summary>
        public static int YSize()
        {
            if (wall == null)
            {
                CreateMap();
            }
            return wall.GetLength(1);
        }

        private static string[] mapst = new string[] {
                "################################################################################",
                ".....................................##..##..##.................................",
                ".........................####..............................###........###.......",
                ".........................####..............................###........###.......",
                "............##...........####..............................###........###.......",
                "............##...##..................................##.........................",
                ".................##....................#.............##.........................",
                "......................................###............####.......................",
                ".......................................#.............####.......................",
                "..............#.#...............................................................",
                "..............#.#............##..............###.............####........###....",
                "..............###...........####.............###................#........###....",
                "............................####.............###................#........###....",
                ".............................##...............#.................................",
                ".....#................................#.......#.....................#........#..",
                "################################################################################"};
    }
}
