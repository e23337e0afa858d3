/*
 * Makes a coloured, centred number tile: each Block stores a numeric result, shows it as text, and
 * draws it over a random translucent background colour taken from a class-wide list shared by
 * every instance.
 */
#region Using Statements
using System;
using System.Collections.Generic;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
#endregion

namespace MathGame
{
    class Block : TextRect
    {
        private static List<Color> cols;
        /// <summary>
        /// One generator shared by all blocks, created by the first constructor call.
        /// </summary>
        private static Random rnd;

        private double value;

        public double Value
        {
            get
            {
                return value;
            }
        }

        public Block(int x, int y, int w, int h, Texture2D background, SpriteFont font, double result) : base(background, font)
        {
            if (rnd == null) rnd = new Random();
            value = result;
            // The colour list is kept across blocks, so the check below gives each block a
            // colour that no earlier block has.
            if (cols == null) cols = new List<Color>();
            bool ok;
            Color valasztott;
            do
            {
                // Alpha comes from Next(150, 201), so it is 150 to 200 inclusive; the loop repeats
                // until the colour matches no entry in the list.
                valasztott = Color.FromNonPremultiplied(rnd.Next(256), rnd.Next(256),
                    rnd.Next(256), rnd.Next(150, 201));

                ok = true;

                foreach (Color col in cols)
                {
                    if (valasztott == col)
                    {
                        ok = false;
                        break;
                    }
                }

            } while (!ok);
            cols.Add(valasztott);
            // The text is drawn black and centred, over the chosen colour.
            Init(x, y, w, h, Color.Black, valasztott, eJustification.J_CENTER);
            SetText(result.ToString());
        }

        /// <summary>
        /// Returns the rectangle that Init set in the constructor.
        /// </summary>
        public Rectangle GetBlockRect()
        {
            return pos;
        }


    }
}
