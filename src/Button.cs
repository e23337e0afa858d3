/*
 * Draws an image button that reacts to the pointer. The constructor treats the given X as a
 * centre, MouseOver hit-tests the pointer against the current texture and switches between the
 * normal and selected textures, and Draw renders whichever texture is current.
 */
#region Using Statements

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
    class Button
    {
        private Texture2D sprite;
        private Texture2D spriteSel;
        private Texture2D now;
        private Vector2 poz;

        public Texture2D Sprite
        {
            get
            {
                return now;
            }
            set
            {
                now = value;
            }
        }
        public Vector2 Poz
        {
            get
            {
                return poz;
            }
            set
            {
                poz = value;
            }
        }

        public Button(Vector2 poz, Texture2D sprite, Texture2D spriteSel)
        {
            this.poz = poz;
            this.sprite = sprite;
            this.spriteSel = spriteSel;
            now = sprite;
            // Turns the centre X into a left edge using the normal texture's width.
            this.poz.X -= now.Width / 2;
        }

        public bool MouseOver(Vector2 mys)
        {
            // Edges count as inside, and the bounds use the current texture, which may be the
            // selected one.
            if (mys.X >= poz.X && mys.X <= poz.X + now.Width && mys.Y >= poz.Y && mys.Y <= poz.Y + now.Height)
            {
                now = spriteSel;
                // Recentres on half of Method.WindowWidth after each swap, so textures of
                // different widths stay centred, whatever X the constructor got.
                poz.X = Method.WindowWidth / 2 - now.Width / 2;
                return true;
            }
            else
            {
                now = sprite;
                poz.X = Method.WindowWidth / 2 - now.Width / 2;
                return false;
            }
        }

        public void Draw(SpriteBatch spriteBatch)
        {
            spriteBatch.Draw(now, poz, Color.White);
        }
    }
}
