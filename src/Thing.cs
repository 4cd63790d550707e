/*
 * Represents an item on the square grid, identified only by its type string: a weapon, a bomb, a
 * medkit or a pickup such as a crystal, heart or ring. The constructor sets starting ammo from the
 * type, and ReadyToFire, UseAmmo and ReloadTime form a firing cycle: each shot spends one ammo and
 * sets a reload countdown, and ReadyToFire stays false until that countdown is set back to zero
 * through ReloadCountdown. Draw picks a hand-drawn figure for the special types and otherwise
 * draws the polygon list from DisplayParameters.DrawingShapes. Bomb drawing scales the fuse arc
 * against the static MaxFuse, which every Thing shares.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace Mayhem
{
    public class Thing
    {
        // Something that can be picked up or put down:
        // type is a string, x and y are square coordinates

        public Thing(string type1, int x1, int y1)
        {
            type = type1;
            x = x1;
            y = y1;
            // Adjust ammo according to type
            ammo = 0;
            // Comparisons are exact and case-sensitive, so any type not listed here, such as
            // "crystal", keeps ammo 0.
            if (type1 == "blaster")
            {
                ammo = 15;
            }
            if (type1 == "blunderbuss")
            {
                ammo = 8;
            }
            if (type1 == "rocket_launcher")
            {
                ammo = 6;
            }
            if (type1 == "autogun")
            {
                ammo = 30;
            }
            if (type1 == "plasma_gun")
            {
                ammo = 30;
            }
            if (type1 == "stunner")
            {
                ammo = 8;
            }
            if (type1 == "bomb")
            {
                // -1 marks a bomb whose fuse is not lit; Draw treats any value of zero or below as
                // a full 90-degree arc with no spark.
                fuseCountdown = -1;  // not active
                ammo = 1;
            }
            if (type1 == "medkit")
            {
                ammo = 6;
            }
        }

        string type;
        int x;
        int y;
        int ammo;
        int reloadCountdown;
        int fuseCountdown; // used for bombs.

        /// <summary>
        /// Each Thing has its own generator, used only for the jitter of the bomb spark.
        /// </summary>
        Random random = new Random();

        public string Type { get => type; set => type = value; }
        public int X { get => x; set => x = value; }
        public int Y { get => y; set => y = value; }


        public void Draw(Graphics g, float xDraw, float yDraw, bool flipX)
        {
            // Draw at distances xDraw from bottom-left, yDraw from the top
            float square = DisplayParameters.SquareSize;
            // Converts square units to pixels, e.g. xDraw 2 with a 30-pixel square gives x = 60,
            // the left edge of that square.
            float x = xDraw * square;
            float y = yDraw * square;

            if (type == "crystal")
            {
                // In Beebasic or Processing could simply write the string for the Unicode character.
                // Must use a font that has this Unicode character.

                Font font = DisplayParameters.FontBarrierNumber;

                using (Brush brush = new SolidBrush(Color.White))
                {
                    // Centre string "♦" in square.
                    string s = "♦";
                    // Subtracting half the measured text size from the square centre centres the
                    // glyph both ways.
                    float textwidth = g.MeasureString(s, font).Width;
                    float textheight = g.MeasureString(s, font).Height;

                    g.DrawString(s, font, brush, x + square / 2F - textwidth / 2, y + square / 2F - textheight / 2);
                }
            }
            else if (type == "heart")
            {
                // In Beebasic or Processing could simply write the string for the Unicode character.
                // Must use a font that has this Unicode character.

                Font font = DisplayParameters.FontBarrierNumber;

                using (Brush brush = new SolidBrush(Color.FromArgb(0, 255, 0))) // default font colour for heart

                {
                    // Centre string "❤" in square.
                    string s = "❤";
                    float textwidth = g.MeasureString(s, font).Width;
                    float textheight = g.MeasureString(s, font).Height;

                    g.DrawString(s, font, brush, x + square / 2F - textwidth / 2, y + square / 2F - textheight / 2);
                }
            }

            else if (type == "invisibility")
            {
                // The ring radius is a fifth of the square, e.g. 6 pixels for a 30-pixel square,
                // drawn as a 12-pixel circle on the square centre.
                float bigR = square / 5;
                using (Pen pen = new Pen(Color.Gold, DisplayParameters.RingThickness))
                {
                    g.DrawEllipse(pen, x + square / 2 - bigR, y + square / 2 - bigR, 2 * bigR, 2 * bigR);
                }
            }
            else if (type == "invulnerability")
            {
                float bigR = square / 5;

                using (Pen pen = new Pen(Color.Cyan, DisplayParameters.RingThickness))
                {
                    g.DrawEllipse(pen, x + square / 2 - bigR, y + square / 2 - bigR, 2 * bigR, 2 * bigR);
                }
            }
            else if (type == "bomb")
            {
                float r = square / 5;

                // Quarter disc showing fuse countdown
                using (Pen sparkCorePen = new Pen(Color.Red))
                {
                    using (Pen outlinePen = new Pen(Color.LightGray))
                    {
                        using (Pen fusePen = new Pen(Color.White))
                        {
                            using (Pen sparkPen = new Pen(Color.White, DisplayParameters.RingThickness))
                            {
                                using (Brush brush = new SolidBrush(Color.Black))
                                {
                                    float angle1 = 90;
                                    if (fuseCountdown > 0)
                                    {
                                        // Integer arithmetic before the float assignment, so the
                                        // angle is truncated: fuse 10 with maxFuse 20 gives 45
                                        // degrees, fuse 1 gives 4. The arc shrinks towards zero as
                                        // the fuse runs down.
                                        angle1 = 90 * fuseCountdown / maxFuse;
                                    }

                                    // The arc's bounding box ends at the square centre, so the
                                    // fuse circle is centred r up and r left of the bomb centre;
                                    // the sweep runs from -angle1 to 0 degrees, ending at the
                                    // right of that circle.
                                    g.DrawArc(fusePen, x + square / 2 - 2 * r, y + square / 2 - 2 * r,
                                        2 * r, 2 * r, -angle1, angle1);

                                    g.FillEllipse(brush, x + square / 2 - r, y + square / 2 - r, 2 * r, 2 * r);
                                    g.DrawEllipse(outlinePen, x + square / 2 - r, y + square / 2 - r, 2 * r, 2 * r);

                                    if (fuseCountdown > 0)
                                    {
                                        // erratic spark
                                        float spy = (float)Math.Sin(angle1 * Math.PI / 180);
                                        float spx = (float)Math.Cos(angle1 * Math.PI / 180);
                                        // spx and spy put the spark at the arc's start point: the
                                        // fuse centre (cx - r, cy - r) plus r times (cos, -sin) of
                                        // angle1. The random term moves it by between -r and 0.98r
                                        // on each axis.
                                        float x2 = (x + square / 2) + r * (spx - 1) + (2 * random.Next(100) / 100F - 1) * r;
                                        float y2 = (y + square / 2) + (-1 - spy) * r + (2 * random.Next(100) / 100F - 1) * r;
                                        g.DrawLine(sparkPen, x2, y2, x2 + DisplayParameters.RingThickness, y2);
                                        // hot core of it
                                        x2 = (x + square / 2) + r * (spx - 1);
                                        y2 = (y + square / 2) + (-1 - spy) * r;
                                        g.DrawLine(sparkCorePen, x2, y2, x2 + DisplayParameters.RingThickness, y2);
                                    }
                                }
                            }
                        }
                    }
                }
            }

            else
            {

                // Every other type, weapons and medkit included, is drawn from shape offsets
                // around the square centre; flipX mirrors them by negating each X offset.
                List<Shape> shapes = DisplayParameters.DrawingShapes(type);
                int flipSign = 1;
                if (flipX)
                {
                    flipSign = -1;
                }
                foreach (Shape s in shapes)
                {
                    Point[] polyPoints = new Point[s.X.Length];
                    for (int i = 0; i < s.X.Length; i++)
                    {
                        // The cast truncates each vertex to whole pixels.
                        polyPoints[i] = new Point((int)(flipSign * s.X[i] + x + square / 2), (int)(s.Y[i] + y + square / 2));
                    }
                    using (Pen pen = new Pen(s.EdgeColor))
                    {
                        using (Brush brush = new SolidBrush(s.FillColour))
                        {
                            // The fill goes first so the outline stays visible over it.
                            g.FillPolygon(brush, polyPoints);
                            g.DrawPolygon(pen, polyPoints);
                        }
                    }
                }
            }
        }
        public int Ammo { get => ammo; set => ammo = value; }
        public int ReloadCountdown { get => reloadCountdown; set => reloadCountdown = value; }

        public bool ReadyToFire()
        {
            // Both conditions must hold: ammo left and the reload countdown at exactly zero.
            return ammo > 0 & reloadCountdown == 0;
        }
        public void UseAmmo()
        {
            ammo--;
            // For types with reload time 0, such as autogun and bomb, the next shot is allowed at
            // once while ammo lasts.
            reloadCountdown = ReloadTime();
        }
        public int ReloadTime()
        {
            if (type == "blaster")
            {
                return 3;
            }
            else if (type == "blunderbuss")
            {
                return 6;
            }
            else if (type == "rocket_launcher")
            {
                return 5;
            }
            else if (type == "plasma_gun")
            {
                return 4;
            }
            else if (type == "stunner")
            {
                return 5;
            }
            else if (type == "medkit")
            {
                return 3;
            }
            // Unlisted types, including autogun and bomb, have no reload delay.
            return 0;
        }
        public bool CanFire()
        {
            // The pickups crystal, heart, invisibility and invulnerability are not listed, so they
            // give false.
            return type == "blaster" | type == "blunderbuss" | type == "rocket_launcher" | type == "autogun" |
                type == "plasma_gun" | type == "bomb" | type == "stunner" | type == "medkit";
        }
        public int FuseCountdown { get => fuseCountdown; set => fuseCountdown = value; }
        public static int MaxFuse { get => maxFuse; set => maxFuse = value; }

        /// <summary>
        /// Shared by every bomb, so setting MaxFuse rescales all fuse arcs; Draw divides by it
        /// whenever a fuse is above zero, so it must not be zero then.
        /// </summary>
        static int maxFuse = 20;
    }
}
