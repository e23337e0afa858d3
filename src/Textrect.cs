/*
 * Draws a rectangle filled with a tinted texture and, optionally, a line of text aligned inside
 * it. Text can be set at any time, but nothing is drawn until Init has supplied the position,
 * colours and justification.
 */
#region Using Statements
using System;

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
    class TextRect
    {
        protected eJustification just;
        protected bool initialised;
        protected Rectangle pos;
        protected Texture2D background;
        protected SpriteFont font;
        protected Color bgCol;
        protected Color fgCol;

        private string text;

        public TextRect()
        {
            initialised = false;
        }

        public TextRect(Texture2D background, SpriteFont font)
        {
            initialised = false;
            this.background = background;
            this.font = font;
        }

        public void Init(int x, int y, int w, int h,
            Color fgCol, Color bgCol, eJustification just)
        {
            initialised = true;
            // Keeps any text set before Init, and turns null into an empty string.
            if (String.IsNullOrEmpty(text)) text = "";
            this.fgCol = fgCol;
            this.bgCol = bgCol;
            pos = new Rectangle(x, y, w, h);
            this.just = just;
        }

        public void SetText(string text)
        {
            this.text = text;
        }

        public void Draw(SpriteBatch spriteBatch)
        {
            if (!initialised) return;
            // The background texture is stretched over pos and tinted by bgCol.
            spriteBatch.Draw(background, pos, bgCol);
            if (String.IsNullOrEmpty(text)) return;
            Vector2 shift = new Vector2();

            if (just == eJustification.J_CENTER)
            {
                // Centres on both axes: in a 200-wide box at X 100, text 50 wide is drawn at X
                // 175.
                shift.X = pos.X + pos.Width / 2 - font.MeasureString(text).X / 2;
                shift.Y = pos.Y + pos.Height / 2 - font.MeasureString(text).Y / 2;
            }
            else if (just == eJustification.J_LEFT)
            {
                shift.X = pos.X + 1;
                shift.Y = pos.Y + pos.Height / 2 - font.MeasureString(text).Y / 2;
            }
            else
            {
                // Any justification other than centre or left lines up the text's right edge with
                // the box's right edge.
                shift.X = pos.X + pos.Width - font.MeasureString(text).X;
                shift.Y = pos.Y + pos.Height / 2 - font.MeasureString(text).Y / 2;
            }
            spriteBatch.DrawString(font, text, shift, fgCol);
        }
    }
}
