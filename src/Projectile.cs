/*
 * Holds a projectile's position in grid squares (x, y), its displacement over one step (u, v), and
 * a string type tag that sets its damage and the way Draw renders it. Xnow and Ynow give the
 * position within a step by adding the velocity, scaled by progress, to the stored point. Hit
 * freezes the projectile at that point, turns zap, rocket and plasma into their hit types, and
 * starts a fade countdown that Draw turns into transparency. Bomb and heart types draw their
 * carried Thing, and the stun type draws an arc to its source creature.
 */
using System;
using System.Drawing;

namespace Mayhem
{
    public class Projectile
    {
        /// <summary>
        /// Each projectile has its own generator, and only the stun branch of Draw uses it, to
        /// jitter the arc.
        /// </summary>
        private Random random = new Random();

        private float x;
        public float X
        {
            get { return x; }
            set { x = value; }
        }
        private float y;
        public float Y
        {
            get { return y; }
            set { y = value; }
        }
        /// <summary>
        /// u and v are the distance moved over one full step; Xnow and Ynow scale them by progress.
        /// </summary>
        private float u;
        public float U
        {
            get { return u; }
            set { u = value; }
        }
        private float v;
        public float V
        {
            get { return v; }
            set { v = value; }
        }
        private string type;
        public string Type
        {
            get { return type; }
            set { type = value; }
        }
        /// <summary>
        /// Stays 0 for any type other than zap, plasma or rocket, because the constructors set no
        /// other value.
        /// </summary>
        private int damage;

        /// <summary>
        /// Hit sets this to fadeCountdownLength; Draw divides it by that length to get alpha, so 15
        /// of 30 gives alpha 127.
        /// </summary>
        private int fadeCountdown;
        private bool fading;

        /// <summary>
        /// Static, so every projectile shares it and the setter changes all fades at once; Draw
        /// divides by it, so it must not be zero.
        /// </summary>
        private static int fadeCountdownLength = 30;
        

        private Thing carriedThing;
        private Creature sourceCreature;


        /// <summary>
        /// Zap and plasma do 1 damage and a rocket does 4 here; there is no carried thing and no
        /// source.
        /// </summary>
        public Projectile(string type1, float x1, float y1, float u1, float v1)
        {
            type = type1;
            x = x1;
            y = y1;
            u = u1;
            v = v1;
            if (type == "zap" || type == "plasma")
            {
                damage = 1;
            }
            if (type == "rocket")
            {
                damage = 4;
            }
            fading = false;
            fadeCountdown = 0;
            carriedThing = null;
            sourceCreature = null;
        }

        /// <summary>
        /// Same as the first constructor, but a rocket does 3 damage here and the given Thing is
        /// kept for the bomb and heart drawing.
        /// </summary>
        public Projectile(string type1, float x1, float y1, float u1, float v1, Thing thing1)
        {
            type = type1;
            x = x1;
            y = y1;
            u = u1;
            v = v1;
            if (type == "zap" || type == "plasma")
            {
                damage = 1;
            }
            if (type == "rocket")
            {
                damage = 3;
            }
            fading = false;
            fadeCountdown = 0;
            carriedThing = thing1;
            sourceCreature = null;
            
        }

        /// <summary>
        /// Creates a projectile that does not move and does no damage, tied to a creature; the stun
        /// branch of Draw reads that creature to place the far end of its arc.
        /// </summary>
        public Projectile(string type1, float x1, float y1, Creature source)
        {
            type = type1;
            x = x1;
            y = y1;
            u = 0.0f;
            v = 0.0f;
            damage = 0;
            fading = false;
            fadeCountdown = 0;
            carriedThing = null;
            sourceCreature = source;
            
        }

        /// <summary>
        /// Most branches convert grid units to pixels as squareSize * (coord - xOffset) and add
        /// half a square to reach the cell centre; any type not listed here draws nothing.
        /// </summary>
        public void Draw(Graphics g, float progress)
        {
            if (type == "zap")
            {
                float squareSize = DisplayParameters.SquareSize;
                float zapSize = DisplayParameters.ZapSize;
                float xOffset = DisplayParameters.XOffset;
                using (Brush whiteBrush = new SolidBrush(Color.White))
                {
                    // Subtracting half of zapSize from the cell centre gives the ellipse's
                    // top-left corner, so the dot is centred in the cell.
                    g.FillEllipse(whiteBrush, squareSize * (this.Xnow(progress) - xOffset) + squareSize / 2.0f - zapSize / 2.0f, squareSize * this.Ynow(progress) + squareSize / 2.0f - zapSize / 2.0f, zapSize, zapSize);
                }
            }
            else if (type == "bomb")
            {
                float xOffset = DisplayParameters.XOffset;

                // Unlike the other branches, this passes grid coordinates minus xOffset, not
                // pixels, so the Thing's own Draw does the scaling.
                carriedThing.Draw(g, this.Xnow(progress) - xOffset, this.Ynow(progress), false);
            }
            else if (type == "heart")
            {
                float xOffset = DisplayParameters.XOffset;

                carriedThing.Draw(g, this.Xnow(progress) - xOffset, this.Ynow(progress), false);
            }
            else if (type == "rocket")
            {
                float squareSize = DisplayParameters.SquareSize;
                float rocketWidth = DisplayParameters.RocketWidth;
                float rocketLength = DisplayParameters.RocketLength;
                float xOffset = DisplayParameters.XOffset;


                float xNow = squareSize * (Xnow(progress) - xOffset + 0.5f);
                float yNow = squareSize * (Ynow(progress) + 0.5f);

                // Dividing by RocketSpeed gives a unit direction when the speed of (u, v) equals
                // RocketSpeed; for u = RocketSpeed and v = 0 the trail runs from xNow -
                // rocketLength to xNow.
                float uu = u / GameParameters.RocketSpeed;
                float vv = v / GameParameters.RocketSpeed;

                using (Pen whitePen = new Pen(Color.White, rocketWidth))
                {
                    
                    g.DrawLine(whitePen, xNow - rocketLength * uu, yNow - rocketLength * vv, xNow, yNow);
                }


            }
            else if (type == "plasma")
            {
                float squareSize = DisplayParameters.SquareSize;
                float plasmaWidth = DisplayParameters.PlasmaWidth;
                float plasmaLength = DisplayParameters.PlasmaLength;
                float xOffset = DisplayParameters.XOffset;


                float xNow = squareSize * (Xnow(progress) - xOffset + 0.5f);
                float yNow = squareSize * (Ynow(progress) + 0.5f);

                // Same trail method as the rocket, scaled by PlasmaSpeed and drawn in cyan.
                float uu = u / GameParameters.PlasmaSpeed;
                float vv = v / GameParameters.PlasmaSpeed;

                using (Pen pen = new Pen(Color.Cyan, plasmaWidth))
                {

                    g.DrawLine(pen, xNow - plasmaLength * uu, yNow - plasmaLength * vv, xNow, yNow);
                }
            }
            else if (type == "stun")
            {
                float squareSize = DisplayParameters.SquareSize;
                float width = squareSize / 25.0f;
                float xOffset = DisplayParameters.XOffset;
                using (Pen whitePen = new Pen(Color.White, width))
                {
                    // The start uses the stored x and y without interpolation, since this
                    // constructor leaves u and v at zero; only the creature end moves with
                    // progress.
                    float xStart = (this.x - xOffset) * squareSize + squareSize / 2.0f;
                    float yStart = this.y * squareSize + squareSize / 2.0f;
                    float xEnd = squareSize * (this.sourceCreature.Xnow(progress) - xOffset) + squareSize / 2.0f;
                    float yEnd = squareSize * (this.sourceCreature.Ynow(progress)) + squareSize / 2.0f;


                    float diffX = xEnd - xStart;
                    float diffY = yEnd - yStart;
                    float diffLength = (float)Math.Sqrt(diffX * diffX + diffY * diffY);

                    // Turning the segment a quarter turn and dividing by its length gives a unit
                    // normal, along which each point is pushed sideways.
                    float xNormal = diffY / diffLength;
                    float yNormal = -diffX / diffLength;

                    float deviationMax = squareSize / 4.0f;

                    int numPoints = 25;

                    // Draws two separate jagged lines, each with 25 points spread evenly from
                    // start to end and each pushed by a random amount up to a quarter square
                    // either way; both end points are jittered too.
                    for (int k = 0; k < 2; k++)
                    {
                        PointF[] points = new PointF[numPoints];
                        for (int i = 0; i < numPoints; i++)
                        {
                            
                            float deviation = deviationMax * (float)(2 * random.NextDouble() - 1);
                            points[i] = new PointF(xStart + diffX * i / (numPoints - 1) + deviation * xNormal, yStart + diffY * i / (numPoints - 1) + deviation * yNormal);
                        }
                        g.DrawLines(whitePen, points);
                    }
                }
            }
            else if (type == "onehit")
            {

                float squareSize = DisplayParameters.SquareSize;
                float xOffset = DisplayParameters.XOffset;
                
                // A padding of 0.15 on each side leaves the ellipse 70% of a square wide, inset
                // within the hit cell.
                float padding = 0.15f;
                // Alpha follows the countdown: fully opaque at 30 of 30, fully transparent at 0.
                using (Brush brush = new SolidBrush(Color.FromArgb((255 * fadeCountdown) / fadeCountdownLength, 255, 255, 255)))
                {
                    g.FillEllipse(brush, squareSize * (this.Xnow(progress) - xOffset + padding), squareSize * (this.Ynow(progress) + padding), squareSize * (1.0f - 2.0f * padding), squareSize * (1.0f - 2.0f * padding));
                }
            }
            else if (type == "plasmahit")
            {

                float squareSize = DisplayParameters.SquareSize;
                float xOffset = DisplayParameters.XOffset;
                using (Brush brush = new SolidBrush(Color.FromArgb((255 * fadeCountdown) / fadeCountdownLength, 0, 255, 255)))
                {
                    // The plasma hit fills the whole cell in cyan and fades the same way.
                    g.FillEllipse(brush, squareSize * (this.Xnow(progress) - xOffset), squareSize * (this.Ynow(progress)), squareSize, squareSize);
                }
            }
            else if (type == "ninehit")
            {

                float squareSize = DisplayParameters.SquareSize;
                float xOffset = DisplayParameters.XOffset;
                // k is used for both alpha and blue, so the flash fades and turns from white
                // toward yellow.
                int k = (255 * fadeCountdown) / fadeCountdownLength;
                using (Brush brush = new SolidBrush(Color.FromArgb( k, 255, 255, k)))
                {
                    // Starting one square up and left with a size of three squares covers the hit
                    // cell and its eight neighbours.
                    g.FillEllipse(brush, squareSize * (this.Xnow(progress) - xOffset - 1.0f), squareSize * (this.Ynow(progress) - 1.0f), 3.0f * squareSize, 3.0f * squareSize);
                }
            }
            else if (type == "to_remove")
            {
                return;
            }
        }

        public float Xnow(float progress)
        {
            return x + u * progress;
        }
        public float Ynow(float progress)
        {
            return y + v * progress;
        }

        /// <summary>
        /// Moves the interpolated point into x and y and sets the velocity to zero, so Xnow and
        /// Ynow return that fixed point for any progress afterwards. Other types keep their tag but
        /// still stop and start fading.
        /// </summary>
        public void Hit(float progress)
        {
            if (type == "zap")
            {
                type = "onehit";
            }
            if (type == "rocket")
            {
                type = "ninehit";
            }
            if (type == "plasma")
            {
                type = "plasmahit";
            }
            x += u * progress;
            y += v * progress;
            u = 0.0f;
            v = 0.0f;
            fading = true;
            fadeCountdown = fadeCountdownLength;
            
        }

        /// <summary>
        /// Public setter lets callers override the damage set by the constructor.
        /// </summary>
        public int Damage
        {
            get { return damage; }
            set { damage = value; }
        }
        public int FadeCountdown
        {
            get { return fadeCountdown; }
            set { fadeCountdown = value; }
        }

        public bool Fading
        {
            get { return fading; }
            set { fading = value; }
        }

        /// <summary>
        /// Static setter; the value applies to all projectiles, including those already fading.
        /// </summary>
        public static int FadeCountdownLength
        {
            get { return fadeCountdownLength; }
            set { fadeCountdownLength = value; }
        }

        public Thing CarriedThing
        {
            get { return carriedThing; }
            set { carriedThing = value; }
        }

        public Creature SourceCreature
        {
            get { return sourceCreature; }
            set { sourceCreature = value; }
        }
    }
}
