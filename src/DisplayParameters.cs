/*
 * Keeps, as shared static state, the pixel sizes, fonts and colours the drawing code reads, and
 * derives most of them from one value: the board square size. A valid SetSquareSize call, made
 * directly or through the SquareSize setter, recomputes the five fonts and the ring, zap, rocket,
 * plasma and reload sizes from that size. The same call disposes the previous fonts and empties
 * the cache of inventory item shapes. DrawingShapes builds a list of coloured polygons for a key
 * the first time it is requested, scaled to the current square size, and stores it in that cache.
 * Later requests get the same list until the next resize. Barrier counts and spacings are whole
 * numbers held separately, and resizing leaves them alone.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

/* DisplayParameters stores and caches values for use when redrawing the game. Values that might logically
 * be associated with various classes are collected into one place for several reasons:
 * 1) it helps ensure that different objects are drawn at consistent scales relative to the board size
 * 2) calculations depending only on linear dimensions can be cached in objects such as brushes
 * 
 * The meaning of most fields and properties is straightforward so not commented. Some worth noting:
 * DisplayParameters.SquareSize gets and sets the length of one side of a board square in pixels.
 */

namespace Mayhem
{
    /// <summary>
    /// Every member is static, so there is one set of values for the whole program, and a change
    /// made by any caller is seen by every other caller.
    /// </summary>
    public static class DisplayParameters
    {
        #region privateMemberVariables

        /// <summary>
        /// Zero until SetSquareSize receives a positive value. Every derived length, font size and
        /// cached shape coordinate is a multiple of this number.
        /// </summary>
        private static float squareSize;
        /// <summary>
        /// Not derived from the square size, so it keeps its value across resizes: Navy unless a
        /// caller assigns another colour.
        /// </summary>
        private static Color backgroundColour = Color.Navy;
        private static Font fontPlayerNumber;
        /// <summary>
        /// SetSquareSize does not recalculate this, so whatever a caller assigns stays in force
        /// after a resize.
        /// </summary>
        private static float xOffset;
        /// <summary>
        /// Pixel spacing per barrier square. BarrierX multiplies it by barrierNumber, so the
        /// defaults 10 and 5 give a barrier 50 pixels long.
        /// </summary>
        private static int barrierSquareSpacing = 5;
        private static Font fontBarrierNumber;
        private static int barrierNumber = 10;
        private static Font fontScore;
        private static float ringThickness;
        /// <summary>
        /// Null until the first valid SetSquareSize call creates it, so a positive square size must
        /// be set before DrawingShapes is first used. Keys are matched exactly and case-sensitively
        /// by the default string comparer. Each value is built at the square size in force when it
        /// was first requested.
        /// </summary>
        private static Dictionary<string, List<Shape>> shapesDict; //caches the shapes to draw for inventory items
        /// <summary>
        /// Amount MoveBarrier adds to barrierNumber on each call. A negative step would reduce the
        /// count instead.
        /// </summary>
        private static int barrierStep = 5;
        /// <summary>
        /// The six lengths from here down are overwritten by SetSquareSize. A value assigned
        /// through one of their setters lasts only until the next valid resize.
        /// </summary>
        private static float zapSize;
        private static float rocketWidth;
        private static float rocketLength;
        private static float plasmaWidth;
        private static float plasmaLength;
        private static float reloadWidth;
        private static Font fontTinyLives;
        private static Font fontCreatureNumber;

        #endregion

        #region publicScalingProperties
        /// <summary>
        /// scalable property: length of short side of a rocket
        /// </summary>
        public static float RocketWidth
        {
            get { return rocketWidth; }
            set { rocketWidth = value; }
        }
        /// <summary>
        /// scalable property: length of long side of a rocket
        /// </summary>
        public static float RocketLength
        {
            get { return rocketLength; }
            set { rocketLength = value; }
        }
        /// <summary>
        /// scalable property: external radius of the zap graphic
        /// </summary>
        public static float ZapSize
        {
            get { return zapSize; }
            set { zapSize = value; }
        }
        /// <summary>
        /// scalable property: thickness of the barrier rings
        /// </summary>
        public static float RingThickness
        {
            get { return ringThickness; }
            set { ringThickness = value; }
        }
        /// <summary>
        /// scalable property: font used for scores on the status line
        /// </summary>
        public static Font FontScore
        {
            get { return fontScore; }
            // A font assigned here is disposed by the next valid SetSquareSize call, like every
            // font this class holds. A caller that passes one in gives up its lifetime, and a font
            // read from any of these properties must not be used after a resize.
            set { fontScore = value; }
        }
        /// <summary>
        /// scalable property: the number that is added or substracted from the number of barrier squares when that is changed
        /// </summary>
        public static int BarrierStep
        {
            get { return barrierStep; }
            set { barrierStep = value; }
        }
        /// <summary>
        /// scalable property: font used for the barrier numbers
        /// </summary>
        public static Font FontBarrierNumber
        {
            get { return fontBarrierNumber; }
            set { fontBarrierNumber = value; }
        }
        /// <summary>
        /// scalable property: number of barrier squares
        /// </summary>
        public static int BarrierNumber
        {
            // Changed in steps by MoveBarrier and read by BarrierX. Like the other barrier values,
            // it is independent of the square size.
            get { return barrierNumber; }
            set { barrierNumber = value; }
        }
        /// <summary>
        /// scalable property: horizontal spacing between barrier squares
        /// </summary>
        public static int BarrierSquareSpacing
        {
            get { return barrierSquareSpacing; }
            set { barrierSquareSpacing = value; }
        }
        /// <summary>
        /// scalable property: x offset of the status line relative to the barriers
        /// </summary>
        public static float XOffset
        {
            get { return xOffset; }
            set { xOffset = value; }
        }
        /// <summary>
        /// scalable property: font used for player numbers
        /// </summary>
        public static Font FontPlayerNumber
        {
            get { return fontPlayerNumber; }
            set { fontPlayerNumber = value; }
        }
        /// <summary>
        /// scalable property: background colour of the panel
        /// </summary>
        public static Color BackgroundColour
        {
            get { return backgroundColour; }
            set { backgroundColour = value; }
        }
        /// <summary>
        /// scalable property: square size of the board; setting it invokes calculations of various dependent properties
        /// </summary>
        public static float SquareSize
        {
            get { return squareSize; }
            // Goes through SetSquareSize, so assigning zero or a negative number is ignored
            // without error. The previous size, fonts, lengths and shape cache then all stay as
            // they were.
            set { SetSquareSize(value);  }
        }
        #endregion

        /// <summary>
        /// Managed access to the variable squareSize
        /// </summary>
        /// <param name="sq">Size of board square (pixels)</param>
        public static void SetSquareSize(float sq)
        {
            // The guard returns before anything changes, so a rejected size never leaves
            // half-updated state. After it, fonts, lengths and the shape cache are all rebuilt in
            // one pass, so they always refer to the same square size. With sq = 40 the ring is 2,
            // the zap 4, the rocket 4 by 20, the plasma bolt 2 by 30 and the reload indicator 2
            // pixels.
            if (sq <= 0.0f)
                return; //for now, it's just sensible not to allow zero or negative sizes

            //set ny dependent size parameters
            squareSize = sq;
            // Font sizes here are in points, not pixels, so text scales with the square but its
            // pixel height also depends on the display DPI. With sq = 40 this gives a 20-point
            // font. The fonts made for the previous size are released first.
            fontPlayerNumber?.Dispose();
            fontBarrierNumber?.Dispose();
            fontScore?.Dispose();
            fontTinyLives?.Dispose();
            fontCreatureNumber?.Dispose();
            // On the first valid call the fonts are still null and the null-conditional dispose
            // calls above do nothing. From then on, each call replaces all five Font objects with
            // new instances.
            fontPlayerNumber = new Font(FontFamily.GenericSansSerif, 0.5f * sq, FontStyle.Bold);
            fontBarrierNumber = new Font(FontFamily.GenericSansSerif, 0.5f * sq, FontStyle.Bold);
            // At sq = 40 the score font is 10 points, the lives font 3.6 points and the creature
            // number font 40 points. The player and barrier fonts share the 20-point size but are
            // separate objects, each disposed on its own.
            fontScore = new Font(FontFamily.GenericSansSerif, 0.25f * sq, FontStyle.Bold);
            fontTinyLives = new Font(FontFamily.GenericSansSerif, 0.09f * sq, FontStyle.Bold);
            fontCreatureNumber = new Font(FontFamily.GenericSansSerif, 1.0f * sq, FontStyle.Bold);
            // These lengths are plain fractions of the square in pixels, unlike the point-sized
            // fonts, so they scale exactly in step with the board.
            ringThickness = 0.05f * sq;
            zapSize = 0.1f * sq;
            rocketWidth = 0.1f * sq;
            rocketLength = 0.5f * sq;
            plasmaWidth = 0.05f * sq;
            plasmaLength = 0.75f * sq;
            // The shape cache is replaced right after this. Cached polygons hold coordinates
            // already multiplied by the old squareSize, so keeping them would draw inventory items
            // at the previous scale.
            reloadWidth = 0.05f * sq;

            //clear out the shape cache
            shapesDict = new Dictionary<string, List<Shape>>();
        }

        /// <summary>
        /// Computed property: the horizontal length of the barrier.
        /// </summary>
        /// <returns>Pixels</returns>
        public static int BarrierX()
        {
            // Integer multiplication that does not use squareSize. With the defaults it gives 10 ×
            // 5 = 50. After one MoveBarrier call with the default step it gives 15 × 5 = 75.
            return barrierNumber * barrierSquareSpacing;
        }
        
        /// <summary>
        /// Adds barrierStep to the count, taking it from 10 to 15 with the defaults. BarrierX shows
        /// the new length on its next call.
        /// </summary>
        public static void MoveBarrier()
        {
            barrierNumber += barrierStep;
        }

        /// <summary>
        /// Returns a shape recipe for the specified foundItem, based on or creating a cached record
        /// </summary>
        /// <param name="key">creature.description</param>
        public static List<Shape> DrawingShapes(string key)
        {
            // Builds only on a cache miss. A hit returns the list created earlier, and it is the
            // same List instance every time. A caller that modifies the returned list changes what
            // later callers receive until the next SetSquareSize.
            if (!shapesDict.ContainsKey(key))
            {
                //make a new drawing shape
                List<Shape> drawingShape = new List<Shape>();
                // Each branch lists polygon vertices on a design grid whose y axis points up, then
                // converts every vertex to pixels. x is multiplied by squareSize/20, and y is
                // negated and then scaled the same way, which flips it to the screen's downward y.
                // In the /20 branches, 20 grid units equal one square side, and after any shift
                // the x values stay between -9 and 10.
                if (key == "blaster")
                {
                    // Only the blaster shifts its x values, by +2 grid units before scaling. At
                    // squareSize 40 the vertex (-4, 2) becomes x = (-4 + 2) × 40 / 20 = -4 and y =
                    // -2 × 40 / 20 = -4 pixels.
                    float[] x1 = { -4, -1, 3, 6, 6, 3, -1, -4 }; //hilt
                    float[] y1 = { 2, 3, 3, 2, 0, -1, -1, 0 };

                    for (int i = 0; i < x1.Length; i++)
                    {
                        x1[i] = (x1[i] + 2) * squareSize / 20;
                    }
                    for (int i = 0; i < y1.Length; i++)
                    {
                        y1[i] = (-y1[i]) * squareSize / 20;
                    }

                    // Each Shape gets its own freshly scaled arrays. The second colour is Gray for
                    // every part built in this method; only the first colour varies.
                    drawingShape.Add(new Shape(x1, y1, Color.Gray, Color.Gray));

                    float[] x2 = { -4, -1, -2, -5 }; //trigger
                    float[] y2 = { 0, -1, -4, -3 };

                    for (int i = 0; i < x2.Length; i++)
                    {
                        x2[i] = (x2[i] + 2) * squareSize / 20;
                    }
                    for (int i = 0; i < y2.Length; i++)
                    {
                        y2[i] = (-y2[i]) * squareSize / 20;
                    }
                    drawingShape.Add(new Shape(x2, y2, Color.DarkGray, Color.Gray));
                }
                else if (key == "blunderbuss")
                {
                    // No x shift here, unlike the blaster. The nine-point outline ends at grid
                    // (10, -2), which the flip places below the origin: 4 pixels down at
                    // squareSize 40.
                    float[] x1 = { 10, 8, 3, -4, -3, 2, 3, 8, 10 }; //hilt
                    float[] y1 = { 4, 3, 2, 2, 1, 1, 0, -1, -2 };

                    for (int i = 0; i < x1.Length; i++)
                    {
                        x1[i] = (x1[i]) * squareSize / 20;
                    }
                    for (int i = 0; i < y1.Length; i++)
                    {
                        y1[i] = (-y1[i]) * squareSize / 20;
                    }

                    drawingShape.Add(new Shape(x1, y1, Color.DarkGray, Color.Gray));

                    float[] x2 = { 3, 2, -3, -4, -8, -7, -1 }; //trigger
                    float[] y2 = { 0, 1, 1, 2, 1, -3, 0 };

                    for (int i = 0; i < x2.Length; i++)
                    {
                        x2[i] = x2[i] * squareSize / 20;
                    }
                    for (int i = 0; i < y2.Length; i++)
                    {
                        y2[i] = (-y2[i]) * squareSize / 20;
                    }
                    drawingShape.Add(new Shape(x2, y2, Color.Brown, Color.Gray));
                }
                else if (key == "rocket_launcher")
                {
                    // This part has three points, so it is a triangle. At squareSize 40 its vertex
                    // at grid (10, 1) lands at pixel (20, -2).
                    float[] x1 = { 10, 7, 7 }; //hilt
                    float[] y1 = { 1, 4, -2 };

                    for (int i = 0; i < x1.Length; i++)
                    {
                        x1[i] = (x1[i]) * squareSize / 20;
                    }
                    for (int i = 0; i < y1.Length; i++)
                    {
                        y1[i] = (-y1[i]) * squareSize / 20;
                    }

                    drawingShape.Add(new Shape(x1, y1, Color.LightGray, Color.Gray));

                    float[] x2 = { 7, 4, 4, 7 }; //trigger
                    float[] y2 = { 4, 4, -2, -2 };

                    for (int i = 0; i < x2.Length; i++)
                    {
                        x2[i] = x2[i] * squareSize / 20;
                    }
                    for (int i = 0; i < y2.Length; i++)
                    {
                        y2[i] = (-y2[i]) * squareSize / 20;
                    }
                    drawingShape.Add(new Shape(x2, y2, Color.Gray, Color.Gray));

                    // Parts are appended in source order, so the returned list always holds this
                    // launcher's six parts in the same sequence, hilt first.
                    float[] x3 = { 4, 2, 2, 4 }; //tube
                    float[] y3 = { 4, 2, 0, -2 };

                    for (int i = 0; i < x3.Length; i++)
                    {
                        x3[i] = x3[i] * squareSize / 20;
                    }
                    for (int i = 0; i < y3.Length; i++)
                    {
                        y3[i] = (-y3[i]) * squareSize / 20;
                    }
                    drawingShape.Add(new Shape(x3, y3, Color.DarkGray, Color.Gray));

                    float[] x4 = { 2, -9, -9, 2 }; //barrel
                    float[] y4 = { 2, 2, 0, 0 };

                    for (int i = 0; i < x4.Length; i++)
                    {
                        x4[i] = x4[i] * squareSize / 20;
                    }
                    for (int i = 0; i < y4.Length; i++)
                    {
                        y4[i] = (-y4[i]) * squareSize / 20;
                    }
                    drawingShape.Add(new Shape(x4, y4, Color.DarkGray, Color.Gray));

                    float[] x5 = { -5, -7, -7, -5 }; //sight
                    float[] y5 = { 0, 0, -3, -3 };

                    for (int i = 0; i < x5.Length; i++)
                    {
                        x5[i] = x5[i] * squareSize / 20;
                    }
                    for (int i = 0; i < y5.Length; i++)
                    {
                        y5[i] = (-y5[i]) * squareSize / 20;
                    }
                    drawingShape.Add(new Shape(x5, y5, Color.MediumSlateBlue, Color.Gray));

                    // This sixth part has no label. It covers grid x 0 to 2 and y 0 to -3, which
                    // the flip places below the axis, next to the barrel's left end.
                    float[] x6 = { 2, 0, 0, 2 };
                    float[] y6 = { 0, 0, -3, -3 };

                    for (int i = 0; i < x6.Length; i++)
                    {
                        x6[i] = x6[i] * squareSize / 20;
                    }
                    for (int i = 0; i < y6.Length; i++)
                    {
                        y6[i] = (-y6[i]) * squareSize / 20;
                    }
                    drawingShape.Add(new Shape(x6, y6, Color.DarkGray, Color.Gray));
                }
                else if (key == "plasma_gun")
                {
                    // The plasma gun follows the same pattern with five parts. The list order runs
                    // from the hilt to the sight exactly as written.
                    float[] x1 = { 10, 7, 7, 10 }; //hilt
                    float[] y1 = { 2, 3, -1, 0 };

                    for (int i = 0; i < x1.Length; i++)
                    {
                        x1[i] = (x1[i]) * squareSize / 20;
                    }
                    for (int i = 0; i < y1.Length; i++)
                    {
                        y1[i] = (-y1[i]) * squareSize / 20;
                    }

                    drawingShape.Add(new Shape(x1, y1, Color.DarkCyan, Color.Gray));

                    float[] x2 = { 7, 4, 4, 7 }; //trigger
                    float[] y2 = { 3, 2, 0, -1 };

                    for (int i = 0; i < x2.Length; i++)
                    {
                        x2[i] = x2[i] * squareSize / 20;
                    }
                    for (int i = 0; i < y2.Length; i++)
                    {
                        y2[i] = (-y2[i]) * squareSize / 20;
                    }
                    drawingShape.Add(new Shape(x2, y2, Color.DarkCyan, Color.Gray));

                    float[] x3 = { 4, -6, -6, 4 }; //tube
                    float[] y3 = { 2, 2, 0, 0 };

                    for (int i = 0; i < x3.Length; i++)
                    {
                        x3[i] = x3[i] * squareSize / 20;
                    }
                    for (int i = 0; i < y3.Length; i++)
                    {
                        y3[i] = (-y3[i]) * squareSize / 20;
                    }
                    drawingShape.Add(new Shape(x3, y3, Color.DarkGray, Color.Gray));

                    float[] x4 = { 3, 1, 1, 3 }; //barrel
                    float[] y4 = { 0, 0, -3, -3 };

                    for (int i = 0; i < x4.Length; i++)
                    {
                        x4[i] = x4[i] * squareSize / 20;
                    }
                    for (int i = 0; i < y4.Length; i++)
                    {
                        y4[i] = (-y4[i]) * squareSize / 20;
                    }
                    drawingShape.Add(new Shape(x4, y4, Color.DarkCyan, Color.Gray));

                    float[] x5 = { -3, -6, -7, -4 }; //sight
                    float[] y5 = { 0, 0, -3, -3 };

                    for (int i = 0; i < x5.Length; i++)
                    {
                        x5[i] = x5[i] * squareSize / 20;
                    }
                    for (int i = 0; i < y5.Length; i++)
                    {
                        y5[i] = (-y5[i]) * squareSize / 20;
                    }
                    drawingShape.Add(new Shape(x5, y5, Color.DarkBlue, Color.Gray));
                }
                else if (key == "autogun")
                {
                    // The autogun has seven parts. The upper, mid and lower bands share x from 2
                    // to 9 and take the adjacent y ranges 3 to 2, 2 to 0 and 0 to -1, so they meet
                    // edge to edge without overlapping.
                    float[] x1 = { 10, 9, 9, 10 }; //muzzle
                    float[] y1 = { 1, 1, 0, 0 };

                    for (int i = 0; i < x1.Length; i++)
                    {
                        x1[i] = (x1[i]) * squareSize / 20;
                    }
                    for (int i = 0; i < y1.Length; i++)
                    {
                        y1[i] = (-y1[i]) * squareSize / 20;
                    }

                    drawingShape.Add(new Shape(x1, y1, Color.DarkGray, Color.Gray));

                    float[] x2 = { 9, 2, 2, 9 }; //upper
                    float[] y2 = { 3, 3, 2, 2 };

                    for (int i = 0; i < x2.Length; i++)
                    {
                        x2[i] = x2[i] * squareSize / 20;
                    }
                    for (int i = 0; i < y2.Length; i++)
                    {
                        y2[i] = (-y2[i]) * squareSize / 20;
                    }
                    drawingShape.Add(new Shape(x2, y2, Color.LightGray, Color.Gray));

                    float[] x3 = { 9, 2, 2, 9 }; //mid
                    float[] y3 = { 2, 2, 0, 0 };

                    for (int i = 0; i < x3.Length; i++)
                    {
                        x3[i] = x3[i] * squareSize / 20;
                    }
                    for (int i = 0; i < y3.Length; i++)
                    {
                        y3[i] = (-y3[i]) * squareSize / 20;
                    }
                    drawingShape.Add(new Shape(x3, y3, Color.LightGray, Color.Gray));

                    float[] x4 = { 9, 2, 2, 9 }; //lower
                    float[] y4 = { 0, 0, -1, -1 };

                    for (int i = 0; i < x4.Length; i++)
                    {
                        x4[i] = x4[i] * squareSize / 20;
                    }
                    for (int i = 0; i < y4.Length; i++)
                    {
                        y4[i] = (-y4[i]) * squareSize / 20;
                    }
                    drawingShape.Add(new Shape(x4, y4, Color.LightGray, Color.Gray));

                    float[] x5 = { 2, -3, -3, 2 }; //trigger
                    float[] y5 = { 3, 3, -2, -2 };

                    for (int i = 0; i < x5.Length; i++)
                    {
                        x5[i] = x5[i] * squareSize / 20;
                    }
                    for (int i = 0; i < y5.Length; i++)
                    {
                        y5[i] = (-y5[i]) * squareSize / 20;
                    }
                    drawingShape.Add(new Shape(x5, y5, Color.DarkGray, Color.Gray));

                    float[] x6 = { -3, -6, -6, -3 }; //pocket
                    float[] y6 = { 2, 2, -1, -1 };

                    for (int i = 0; i < x6.Length; i++)
                    {
                        x6[i] = x6[i] * squareSize / 20;
                    }
                    for (int i = 0; i < y6.Length; i++)
                    {
                        y6[i] = (-y6[i]) * squareSize / 20;
                    }
                    drawingShape.Add(new Shape(x6, y6, Color.LightGray, Color.Gray));

                    // The pocket flap is the only five-point outline in this branch. Its vertices
                    // go down to grid y -5, which is 10 pixels below the origin at squareSize 40.
                    float[] x7 = { -3, -6, -7, -4, -3 }; //pocket flap
                    float[] y7 = { -1, -1, -4, -5, -2 };

                    for (int i = 0; i < x7.Length; i++)
                    {
                        x7[i] = x7[i] * squareSize / 20;
                    }
                    for (int i = 0; i < y7.Length; i++)
                    {
                        y7[i] = (-y7[i]) * squareSize / 20;
                    }
                    drawingShape.Add(new Shape(x7, y7, Color.DarkBlue, Color.Gray));
                }
                else if (key == "stunner")
                {
                    // Several stunner parts are three-point triangles. The stock block reaches
                    // grid y 6, which after the flip is 12 pixels above the origin at squareSize
                    // 40.
                    float[] x1 = { 8, 4, 4 }; //main steel barrel
                    float[] y1 = { 2, 2, 3 };

                    for (int i = 0; i < x1.Length; i++)
                    {
                        x1[i] = (x1[i]) * squareSize / 20;
                    }
                    for (int i = 0; i < y1.Length; i++)
                    {
                        y1[i] = (-y1[i]) * squareSize / 20;
                    }

                    drawingShape.Add(new Shape(x1, y1, Color.White, Color.Gray));

                    float[] x2 = { 8, 4, 4 }; //upper duplicate
                    float[] y2 = { 0, 0, -1 };

                    for (int i = 0; i < x2.Length; i++)
                    {
                        x2[i] = (x2[i]) * squareSize / 20;
                    }
                    for (int i = 0; i < y2.Length; i++)
                    {
                        y2[i] = (-y2[i]) * squareSize / 20;
                    }

                    drawingShape.Add(new Shape(x2, y2, Color.White, Color.Gray));

                    float[] x3 = { 4, 4, -1, -1 }; //main gun oval field
                    float[] y3 = { 4, -2, -2, 4 };

                    for (int i = 0; i < x3.Length; i++)
                    {
                        x3[i] = x3[i] * squareSize / 20;
                    }
                    for (int i = 0; i < y3.Length; i++)
                    {
                        y3[i] = (-y3[i]) * squareSize / 20;
                    }
                    drawingShape.Add(new Shape(x3, y3, Color.DarkOrange, Color.Gray));

                    float[] x4 = { -1, -1, -2, -4 }; //main gun grip
                    float[] y4 = { 3, -1, -1, 3 };

                    for (int i = 0; i < x4.Length; i++)
                    {
                        x4[i] = x4[i] * squareSize / 20;
                    }
                    for (int i = 0; i < y4.Length; i++)
                    {
                        y4[i] = (-y4[i]) * squareSize / 20;
                    }
                    drawingShape.Add(new Shape(x4, y4, Color.DarkGray, Color.Gray));

                    float[] x5 = { -4, -3, -7, -7 }; //trigger
                    float[] y5 = { 3, 1, 1, 3 };

                    for (int i = 0; i < x5.Length; i++)
                    {
                        x5[i] = x5[i] * squareSize / 20;
                    }
                    for (int i = 0; i < y5.Length; i++)
                    {
                        y5[i] = (-y5[i]) * squareSize / 20;
                    }
                    drawingShape.Add(new Shape(x5, y5, Color.DarkGray, Color.Gray));

                    float[] x6 = { -3, -4, -7, -6 }; //trigger guard
                    float[] y6 = { 1, -3, -3, 1 };

                    for (int i = 0; i < x6.Length; i++)
                    {
                        x6[i] = x6[i] * squareSize / 20;
                    }
                    for (int i = 0; i < y6.Length; i++)
                    {
                        y6[i] = (-y6[i]) * squareSize / 20;
                    }
                    drawingShape.Add(new Shape(x6, y6, Color.DarkGray, Color.Gray));

                    float[] x7 = { -2, -3, -4 }; //stock block
                    float[] y7 = { 3, 3, 6 };

                    for (int i = 0; i < x7.Length; i++)
                    {
                        x7[i] = x7[i] * squareSize / 20;
                    }
                    for (int i = 0; i < y7.Length; i++)
                    {
                        y7[i] = (-y7[i]) * squareSize / 20;
                    }
                    drawingShape.Add(new Shape(x7, y7, Color.LightGray, Color.Gray));
                }
                else if (key == "medkit")
                {
                    // The medkit divides by 30 instead of 20, so its grid is finer. Its 14-unit
                    // square is 14/30 of a square side, about 18.67 pixels at squareSize 40,
                    // centred on the origin with no shift.
                    float[] x1 = { -7, 7, 7, -7 }; //external square
                    float[] y1 = { 7, 7, -7, -7 };

                    for (int i = 0; i < x1.Length; i++)
                    {
                        x1[i] = (x1[i]) * squareSize / 30;
                    }
                    for (int i = 0; i < y1.Length; i++)
                    {
                        y1[i] = (-y1[i]) * squareSize / 30;
                    }

                    drawingShape.Add(new Shape(x1, y1, Color.White, Color.Gray));

                    // The cross is a 12-vertex outline with arms 4 grid units wide reaching to ±6.
                    // That leaves one grid unit between the cross tips and the edge of the ±7
                    // square.
                    float[] x2 = { 2, 2, 6, 6, 2, 2, -2, -2, -6, -6, -2, -2 }; //central cross
                    float[] y2 = { 6, 2, 2, -2, -2, -6, -6, -2, -2, 2, 2, 6 };

                    for (int i = 0; i < x2.Length; i++)
                    {
                        x2[i] = x2[i] * squareSize / 30;
                    }
                    for (int i = 0; i < y2.Length; i++)
                    {
                        y2[i] = (-y2[i]) * squareSize / 30;
                    }
                    drawingShape.Add(new Shape(x2, y2, Color.Green, Color.Gray));
                }
                else
                {
                    // An unknown key, including one that differs from a known key only in case,
                    // shows a message box and then throws. Nothing is cached for it, so every
                    // later call with the same key shows the box and throws again.
                    MessageBox.Show("Unrecognised shape: " + key, "Mayhem", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    throw (new ArgumentException("Unrecognised shape: " + key, "key"));
                }
                //cache the new drawing shape and return it
                shapesDict.Add(key, drawingShape);
            }
            // Reached both on a cache hit and after a fresh build, which was added under this key
            // just before. Either way the caller gets the cached instance.
            return shapesDict[key];
        }
        /// <summary>
        /// scalable property: width of the plasma bolt
        /// </summary>
        public static float PlasmaWidth
        {
            // Overwritten with 0.05 × squareSize on every valid resize.
            get { return plasmaWidth; }
            set { plasmaWidth = value; }
        }
        /// <summary>
        /// scalable property: length of the plasma bolt
        /// </summary>
        public static float PlasmaLength
        {
            get { return plasmaLength; }
            set { plasmaLength = value; }
        }
        /// <summary>
        /// scalable property: size of the reloading indicator
        /// </summary>
        public static float ReloadWidth
        {
            // Also overwritten on every valid resize, to 0.05 × squareSize. That is the same
            // length as the plasma width and the ring thickness.
            get { return reloadWidth; }
            set { reloadWidth = value; }
        }
        /// <summary>
        /// scalable property: small font used for lives numbers
        /// </summary>
        public static Font FontTinyLives
        {
            // At 9% of the square, this is the smallest of the five fonts, 3.6 points at
            // squareSize 40. Like the others, it is disposed and rebuilt on each valid resize.
            get { return fontTinyLives; }
            set { fontTinyLives = value; }
        }
        /// <summary>
        /// Rebuilt at 1.0 × squareSize points on every valid resize, with the previous instance
        /// disposed, the same as the other four fonts.
        /// </summary>
        public static Font FontCreatureNumber
        {
            get { return fontCreatureNumber; }
            set { fontCreatureNumber = value; }
        }
    }
}
