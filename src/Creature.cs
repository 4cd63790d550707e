/*
 * Represents one creature on the grid, either built from a comma-separated settings line or from a
 * given shape and colour, and renders it with GDI+. Its grid cell (x, y) plus a move step (u, v)
 * and a 0..1 progress value give an interpolated position, which Draw, DrawEyes, Xnow and Ynow all
 * use. Countdown fields for invisibility, invulnerability, stun, lives display and respawn change
 * how it is drawn. Fire turns the carried Thing into new Projectile objects. Polygon vertices are
 * built lazily by SetupShape and cached until the shape number changes.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace Mayhem {
    public class Creature {
        /// <summary>
        /// Expects "shape,red,green,blue,autofire", e.g. "5,255,0,0,true". Parsing throws on fewer
        /// than five fields, non-numeric values or colour parts outside 0..255. PlayerNumber is not
        /// set here and stays 0.
        /// </summary>
        public Creature(string line) {
            // Constructor from settings
            string[] c = line.Split(',');
            shapeNumber = int.Parse(c[0]);
            colour = Color.FromArgb(int.Parse(c[1]), int.Parse(c[2]), int.Parse(c[3]));
            autoFire = bool.Parse(c[4]);
            lives = maxLives;
            carriedThing = null;
            invisibleCountdown = 0;
            invulnerableCountdown = 0;
            showLivesCountdown = 0;
            stunCountdown = 0;
        }

        /// <summary>
        /// Auto-fire is off here, and PlayerNumber stays at its default 0.
        /// </summary>
        public Creature(int shapeNumber0, Color colour0) {
            // Random constructor
            shapeNumber = shapeNumber0;
            colour = colour0;
            autoFire = false;
            lives = maxLives;
            carriedThing = null;
            invisibleCountdown = 0;
            invulnerableCountdown = 0;
            showLivesCountdown = 0;
            stunCountdown = 0;
        }

        private int shapeNumber;
        public int ShapeNumber {
            get { return shapeNumber; }
            set { shapeNumber = value; }
        }
        private int playerNumber; //  0 for bot
        public int PlayerNumber {
            get { return playerNumber; }
            set { playerNumber = value; }
        }
        private Color colour;
        public Color Colour {
            get { return colour; }
            set { colour = value; }
        }

        /// <summary>
        /// Position is the grid cell plus progress times the step (u, v), scaled by the square
        /// size. With xDraw 3, u 1, progress 0.5 and a square of 40, the left edge is at 140.
        /// Drawing order is ring, body, player label, carried item and bars, hearts, then eyes, so
        /// the eyes always end up on top.
        /// </summary>
        public void Draw(Graphics g, float xDraw, float yDraw, float progress, bool numberMode, bool resultScreen) {
            // (xDraw, yDraw) is the position of drawing
            float sq = DisplayParameters.SquareSize;
            float xi = (xDraw + progress * u) * sq;
            float yi = (yDraw + progress * v) * sq;

            // The ring is drawn even while the creature is invisible.
            if (invulnerableCountdown > 0) {
                // Draw cyan ring around creature
                using (Pen p = new Pen(Color.Cyan, DisplayParameters.RingThickness)) {
                    g.DrawEllipse(p, xi, yi, sq, sq);
                }
            }

            if (invisibleCountdown <= 0) {
                Color c = colour;

                // Fades alpha in or out with progress. At progress 0.25, appearing gives alpha 63
                // and disappearing gives 191.
                if (status == "appearing") {
                    c = Color.FromArgb((int)(255f * progress), colour);
                } else if (status == "disappearing") {
                    c = Color.FromArgb((int)(255f * (1f - progress)), colour);
                }

                using (Brush b = new SolidBrush(c)) {
                    // Number mode replaces the body shape with the lives count, nudged down by
                    // about a tenth of a square.
                    if (numberMode) {
                        Font f = DisplayParameters.FontCreatureNumber;
                        string l = lives.ToString();
                        float w = g.MeasureString(l, f).Width;
                        float h = g.MeasureString(l, f).Height;
                        float yShift = sq * 0.095f;
                        g.DrawString(l, f, b, xi + sq / 2f - w / 2f, yi + sq / 2f - h / 2f + yShift);
                    } else if (shapeNumber == 1) {
                        // Circle
                        g.FillEllipse(b, xi, yi, sq, sq);
                    } else if (shapeNumber == 2) {
                        // Slim vertical ellipse
                        float fraction = 0.8f;
                        float dx = sq * (1f - fraction) / 2f;
                        g.FillEllipse(b, xi + dx, yi, fraction * sq, sq);
                    } else {
                        // Vertex arrays are rebuilt only when the shape number differs from the
                        // cached one. The cache starts at -1, so the first polygon draw always
                        // builds them.
                        if (shapeNumber != storedShapeNumber) {
                            SetupShape();
                            storedShapeNumber = shapeNumber;
                        }
                        int m = xShape.Length;
                        Point[] points = new Point[m];
                        for (int i=0; i<m; i++) {
                            // Vertices are fractions of a square, so each is scaled by sq and
                            // offset to the drawing corner.
                            points[i] = new Point((int)(xi + sq * xShape[i]), (int)(yi + sq * yShape[i]));
                        }
                        g.FillPolygon(b, points);
                    }
                }

                // Bots (player 0) and number mode get no player label.
                if (playerNumber > 0 & !numberMode) {
                    Font f = DisplayParameters.FontPlayerNumber;
                    string l = playerNumber.ToString();
                    float w = g.MeasureString(l, f).Width;
                    float h = g.MeasureString(l, f).Height;
                    using (Brush b = new SolidBrush(Color.FromArgb(0, 196, 0))) {
                        g.DrawString(l, f, b, xi + (sq - w) / 2f, yi + (sq - h) / 2f + 0.1f * sq);
                    }
                }
            }

            if (carriedThing != null) {
                // Flip direction of launcher for player 0 (left)
                bool flip = playerNumber == 0;
                carriedThing.Draw(g, xDraw + progress * u, yDraw + progress * v, flip);

                if (!resultScreen) { 
                    if (playerNumber > 0 & carriedThing.CanFire() & carriedThing.ReloadCountdown > 0) {
                        using (Pen p = new Pen(Color.Red, DisplayParameters.ReloadWidth)) {
                            // Reload time indicator on right side
                            float maxCountdown = carriedThing.ReloadTime();
                            // Bar length is the remaining share of the reload time. With
                            // ReloadTime 10 and countdown 5, it covers half the square's right
                            // edge, rising from the bottom.
                            float fraction = carriedThing.ReloadCountdown / maxCountdown;
                            float barLength = sq * fraction;
                            g.DrawLine(p, xi + sq, yi + sq, xi + sq, yi + sq - barLength);
                        }
                    }
                    // An empty weapon gets a full-height yellow bar on the same right edge, drawn
                    // over any reload bar.
                    if (playerNumber > 0 & carriedThing.CanFire() & carriedThing.Ammo == 0) {
                        // Yellow bar if out of ammo
                        using (Pen p = new Pen(Color.Yellow, DisplayParameters.ReloadWidth)) {
                            g.DrawLine(p, xi + sq, yi, xi + sq, yi + sq);
                        }
                    }
                }
            }

            if (playerNumber > 0 & showLivesCountdown > 0) {
                // Draw hearts
                using (Brush b = new SolidBrush(Color.FromArgb(128, 255, 128))) {
                    Font f = DisplayParameters.FontTinyLives;

                    // Shows one heart per remaining life from the eight-heart string.
                    g.DrawString("❤❤❤❤❤❤❤❤".Substring(0, lives), f, b, xi, yi);
                }
            }

            DrawEyes(g, xi, yi, sq, 0f);
        }

        public void DrawEyes(Graphics g, float x, float y, float sq, float progress) {
            using (Brush b = new SolidBrush(Color.White)) {
                using (Brush b2 = new SolidBrush(Color.Cyan)) {
                    using (Brush b3 = new SolidBrush(Color.Black)) {
                        using (Pen deadPen = new Pen(Color.White, sq * 0.05f)) {
                            // A living creature gets two round eyes near the top. A dead one gets
                            // two X marks at the same spots.
                            if (lives > 0) {
                                float r1 = sq * 0.12f; // White
                                float r2 = sq * 0.10f; // Cyan
                                float r3 = sq * 0.07f; // Black
                                float dd = r1;
                                float xx = x + sq / 2f;
                                // For bots the eye pair starts two radii left of centre, and for
                                // players it starts at centre, so the pair sits on opposite sides
                                // for the two.
                                if (playerNumber == 0) {
                                    xx = x + sq / 2f - 2f * dd;
                                }
                                float yy = y + dd;
                                float pupilShift = sq * 0.04f;
                                float lookX = u;
                                if (playerNumber == 0) {
                                    lookX = -lookX;
                                }
                                // Pupils look along the move direction, mirrored for bots, with a
                                // constant 0.3 bias. With u = 1 on a player, lookX is 1.3, so the
                                // pupil moves 0.052 of a square right.
                                lookX = lookX + 0.3f;
                                g.FillEllipse(b, xx - r1, yy - r1, 2f * r1, 2f * r1);
                                // Stunned creatures show plain white eyes with no iris or pupil.
                                if (stunCountdown == 0) {
                                    g.FillEllipse(b2, xx - r2, yy - r2, 2f * r2, 2f * r2);
                                    // Pupil shifts along the movement direction, mirrored for
                                    // player 0, scaled to 0.04 of a square.
                                    g.FillEllipse(b3, xx - r3 + (pupilShift * lookX), yy - r3 + (pupilShift * v), 2f * r3, 2f * r3);
                                }
                                xx += 2f * dd;
                                g.FillEllipse(b, xx - r1, yy - r1, 2f * r1, 2f * r1);
                                if (stunCountdown == 0) {
                                    g.FillEllipse(b2, xx - r2, yy - r2, 2f * r2, 2f * r2);
                                    g.FillEllipse(b3, xx - r3 + (pupilShift * lookX), yy - r3 + (pupilShift * v), 2f * r3, 2f * r3);
                                }
                            } else {
                                // X eyes
                                float d1 = sq * 0.10f;
                                float dd = sq * 0.12f;
                                float xx = x + sq / 2f;
                                if (playerNumber == 0) {
                                    xx = x + sq / 2f - 2f * dd;
                                }
                                float yy = y + dd;
                                g.DrawLine(deadPen, xx - d1, yy - d1, xx + d1, yy + d1);
                                g.DrawLine(deadPen, xx + d1, yy - d1, xx - d1, yy + d1);
                                xx += 2f * dd;
                                g.DrawLine(deadPen, xx - d1, yy - d1, xx + d1, yy + d1);
                                g.DrawLine(deadPen, xx + d1, yy - d1, xx - d1, yy + d1);
                            }
                        }
                    }
                }
            }
        }

        private float[] xShape;
        private float[] yShape;
        /// <summary>
        /// Shape numbers above 2 select polygons in SetupShape, and this is the highest one it
        /// distinguishes.
        /// </summary>
        private static int maxShapeNumber = 12;
        public static int MaxShapeNumber { get { return maxShapeNumber; } }
        private int storedShapeNumber = -1;

        /// <summary>
        /// Integer step of the current move. Drawing, eye direction and position interpolation all
        /// read it.
        /// </summary>
        private int u;
        public int U {
            get { return u; }
            set { u = value; }
        }
        private int v;
        public int V {
            get { return v; }
            set { v = value; }
        }
        private string status; // e.g. appearing, disappearing
        public string Status {
            get { return status; }
            set { status = value; }
        }
        private int x;
        public int X {
            get { return x; }
            set { x = value; }
        }
        private int y;
        public int Y {
            get { return y; }
            set { y = value; }
        }

        /// <summary>
        /// Odd numbers from 3 to 11 give a triangle, square, pentagon, hexagon or heptagon with a
        /// vertex at the bottom. The next even number rotates the same polygon by half a side
        /// angle. Any other number falls back to the plain triangle. For example, 5 gives a diamond
        /// with a vertex at (0.5, 1), while 6 gives an axis-aligned square with corners at about
        /// 0.146 and 0.854.
        /// </summary>
        public void SetupShape() {
            // Choose among polygons
            // Vertices are computed around (0, 0) with radius 1, then mapped to [0, 1]
            int k = 3;
            float offset = 0f;
            if (shapeNumber == 3) {
                k = 3;
            } else if (shapeNumber == 4) {
                k = 3;
                offset = (float)(Math.PI / 3.0);
            } else if (shapeNumber == 5) {
                k = 4;
            } else if (shapeNumber == 6) {
                k = 4;
                offset = (float)(Math.PI / 4.0);
            } else if (shapeNumber == 7) {
                k = 5;
            } else if (shapeNumber == 8) {
                k = 5;
                offset = (float)(Math.PI / 5.0);
            } else if (shapeNumber == 9) {
                k = 6;
            } else if (shapeNumber == 10) {
                k = 6;
                offset = (float)(Math.PI / 6.0);
            } else if (shapeNumber == 11) {
                k = 7;
            } else if (shapeNumber == 12) {
                k = 7;
                offset = (float)(Math.PI / 7.0);
            }
            xShape = new float[k];
            yShape = new float[k];

            //  Usual equilateral polygon centered on 0, 0
            int i;
            double theta;
            for (i=0; i<k; i++) {
                // Sine for x and cosine for y puts the unrotated first vertex at (0, 1), which
                // after mapping is bottom-centre, since screen y grows downward.
                theta = 2 * Math.PI * i / k + offset;
                xShape[i] = (float)Math.Sin(theta);
                yShape[i] = (float)Math.Cos(theta);
            }

            // Largest extent in either direction
            float rMax = 0f;
            for (int j=0; j<k; j++) {
                float r = Math.Max(Math.Abs(xShape[j]), Math.Abs(yShape[j]));
                if (r > rMax) { rMax = r; }
            }
            for (int j=0; j<k; j++) {
                // Maps the unit circle's -1..1 range onto 0..1 of a square.
                xShape[j] = (1f + xShape[j]) / 2f;
                yShape[j] = (1f + yShape[j]) / 2f;
            }
        }

        /// <summary>
        /// Draws the player's status panel to the side. Each player gets a row band two squares
        /// tall, set by the player number. Bots draw nothing here.
        /// </summary>
        public void DrawInfo(Graphics g) {
            if (playerNumber > 0) {
                float sq = DisplayParameters.SquareSize;
                float x = 2f * sq;
                float y = 2 * playerNumber * sq;

                Font f = DisplayParameters.FontScore;

                // While respawning, the hearts and ammo lines are replaced by a pie clock.
                if (respawnCountdown == 0) {
                    using (Brush b = new SolidBrush(Color.FromArgb(0, 255, 0))) {
                        g.DrawString("❤❤❤❤❤❤❤❤".Substring(0, lives), f, b, x + sq, y + sq / 4f);
                    }

                    if (carriedThing != null && carriedThing.CanFire()) {
                        using (Brush b = new SolidBrush(Color.Gray)) {
                            y += 0.5f * sq;
                            g.DrawString("Ammo " + carriedThing.Ammo.ToString(), f, b, x, y);
                            if (carriedThing.ReloadCountdown > 0) {
                                y += 0.3f * sq;
                                g.DrawString("Reload " + carriedThing.ReloadCountdown.ToString(), f, b, x, y);
                            }
                        }
                    }
                } else {
                    x += sq / 2f;
                    using (Pen p = new Pen(Color.Gray, sq / 20f)) {
                        using (Brush b = new SolidBrush(colour)) {
                            // The pie fills clockwise from the top as the countdown falls. With a
                            // maximum of 25 and 20 left, it spans 72 degrees.
                            float angle = 360f * (1f - (float)respawnCountdown / maxRespawnCountdown);
                            g.FillPie(b, x, y, sq, sq, 270f, angle);
                            g.DrawString("Respawn", f, b, x + sq, y);
                            g.DrawEllipse(p, x, y, sq, sq);
                        }
                    }
                }
            }
        }

        private int lives;
        public int Lives {
            get { return lives; }
            set { lives = value; }
        }
        /// <summary>
        /// Static and shared by all creatures. Constructors copy it into lives, so changing it
        /// affects only creatures built afterwards.
        /// </summary>
        private static int maxLives = 7;
        public static int MaxLives {
            get { return maxLives; }
            set { maxLives = value; }
        }
        private Thing carriedThing;
        public Thing CarriedThing {
            get { return carriedThing; }
            set { carriedThing = value; }
        }
        private int invisibleCountdown;
        public int InvisibleCountdown {
            get { return invisibleCountdown; }
            set { invisibleCountdown = value; }
        }
        private int invulnerableCountdown;
        public int InvulnerableCountdown {
            get { return invulnerableCountdown; }
            set { invulnerableCountdown = value; }
        }
        /// <summary>
        /// Interpolated position along the current move. With x 3, u 1 and progress 0.25, this
        /// gives 3.25.
        /// </summary>
        public float Xnow(float progress) {
            return x + u * progress;
        }
        public float Ynow(float progress) {
            return y + v * progress;
        }
        /// <summary>
        /// Projectiles start r (about 0.708) cells from the creature's centre along (u, v). Their
        /// speed is the weapon's GameParameters speed times that direction. Ammo-using weapons fire
        /// only when ReadyToFire holds, while a bomb is always thrown. The list is empty when
        /// nothing fires.
        /// </summary>
        public List<Projectile> Fire(float u, float v) {
            // Return any projectiles created
            float r = 0.5f * 1.416f;
            List<Projectile> projectiles = new List<Projectile>();
            if (carriedThing != null) {
                if (carriedThing.Type == "blaster" & carriedThing.ReadyToFire()) {
                    carriedThing.UseAmmo();
                    float speed = GameParameters.ZapSpeed;
                    projectiles.Add(new Projectile("zap", x + r * u, y + r * v, speed * u, speed * v));
                } else if (carriedThing.Type == "bomb") {
                    // A fuse of -1 is treated as unlit, so the first throw lights it and an
                    // already burning fuse keeps its time.
                    if (carriedThing.FuseCountdown == -1) {
                        carriedThing.FuseCountdown = Thing.MaxFuse;
                    }
                    float speed = GameParameters.BombSpeed;
                    projectiles.Add(new Projectile("bomb", x + r * u, y + r * v, speed * u, speed * v, carriedThing));
                    // The bomb Thing travels with its projectile, so the creature no longer holds
                    // it.
                    carriedThing = null;
                } else if (carriedThing.Type == "medkit" & carriedThing.ReadyToFire()) {
                    carriedThing.UseAmmo();
                    float speed = GameParameters.HeartSpeed;
                    // The heart Thing is created at the creature's cell and travels with the
                    // projectile.
                    Thing t = new Thing("heart", x, y);
                    projectiles.Add(new Projectile("heart", x + r * u, y + r * v, speed * u, speed * v, t));
                } else if (carriedThing.Type == "blunderbuss" & carriedThing.ReadyToFire()) {
                    carriedThing.UseAmmo();
                    float speed = GameParameters.ZapSpeed;
                    projectiles.Add(new Projectile("zap", x + r * u, y + r * v, speed * u, speed * v));
                    // Besides the central shot, five more zaps spread around the aim. Each
                    // direction is the aim plus 0.15 times the aim rotated by i·72°. Aiming (1,
                    // 0), i = 0 gives (1.15, 0) and i = 1 gives about (1.046, 0.143).
                    for (int i = 0, n = 5; i < n; i++) {
                        float theta = 2 * (float)Math.PI * i / n;
                        float sinTheta = (float)Math.Sin(theta);
                        float cosTheta = (float)Math.Cos(theta);
                        float r2 = 0.15f;
                        float uu = u + r2 * (u * cosTheta - v * sinTheta);
                        float vv = v + r2 * (u * sinTheta + v * cosTheta);
                        projectiles.Add(new Projectile("zap", x + r * uu, y + r * vv, speed * uu, speed * vv));
                    }
                } else if (carriedThing.Type == "rocket_launcher" & carriedThing.ReadyToFire()) {
                    carriedThing.UseAmmo();
                    float speed = GameParameters.RocketSpeed;
                    projectiles.Add(new Projectile("rocket", x + r * u, y + r * v, speed * u, speed * v));
                } else if (carriedThing.Type == "autogun" & carriedThing.ReadyToFire()) {
                    carriedThing.UseAmmo();
                    float speed = GameParameters.ZapSpeed;
                    projectiles.Add(new Projectile("zap", x + r * u, y + r * v, speed * u, speed * v));
                } else if (carriedThing.Type == "plasma_gun" & carriedThing.ReadyToFire()) {
                    carriedThing.UseAmmo();
                    float speed = GameParameters.PlasmaSpeed;
                    projectiles.Add(new Projectile("plasma", x + r * u, y + r * v, speed * u, speed * v));
                }
            }
            return projectiles;
        }

        private int showLivesCountdown;
        public int ShowLivesCountdown {
            get { return showLivesCountdown; }
            set { showLivesCountdown = value; }
        }
        private bool autoFire; //  Automatically fire rapid fire weapons
        public bool AutoFire {
            get { return autoFire; }
            set { autoFire = value; }
        }
        private int stunCountdown;
        public int StunCountdown {
            get { return stunCountdown; }
            set { stunCountdown = value; }
        }
        /// <summary>
        /// Full length of a respawn wait, used as the denominator of the DrawInfo pie.
        /// </summary>
        private static int maxRespawnCountdown = 25;
        public static int MaxRespawnCountdown {
            get { return maxRespawnCountdown; }
            set { maxRespawnCountdown = value; }
        }
        private int respawnCountdown;
        public int RespawnCountdown {
            get { return respawnCountdown; }
            set { respawnCountdown = value; }
        }
    } // class Creature
} // namespace
