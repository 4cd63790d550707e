/*
 * Holds a polygon as parallel x and y vertex arrays together with a fill colour and an edge
 * colour.
 */
using System.Drawing;

namespace Mayhem {
    public class Shape {
        private Color fillColour;
        public Color FillColour {
            get { return fillColour; }
            set { fillColour = value; }
        }

        private Color edgeColor;
        public Color EdgeColor {
            get { return edgeColor; }
            set { edgeColor = value; }
        }

        /// <summary>
        /// Keeps references to the given arrays, so later changes to them show through X and Y.
        /// </summary>
        public Shape(float[] x1, float[] y1, Color fill1, Color edge1) {
            x = x1;  y = y1;
            fillColour = fill1;  edgeColor = edge1;
        }

        private float[] x;
        public float[] X {
            get { return x; }
            set { x = value; }
        }
        private float[] y;
        public float[] Y {
            get { return y; }
            set { y = value; }
        }
    }

}
