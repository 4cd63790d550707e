/*
 * Stores a path as two parallel integer arrays of x and y coordinates, built from one starting
 * point or copied from lists.
 */
using System.Collections.Generic;

namespace Mayhem
{
    public class Path
    {
        private int[] x;
        private int[] y;
        public int[] X { get { return x; } set { x = value; } }
        public int[] Y { get { return y; } set { y = value; } }
        public Path(int x1, int y1) 
        {
            x = new int[] { x1 };
            y = new int[] { y1 };
        }
        /// <summary>
        /// ToArray copies each list, so later changes to the lists do not alter this path.
        /// </summary>
        public Path(List<int> x1, List<int> y1)
        {
            x = x1.ToArray();
            y = y1.ToArray(); 
        }
    }
}
