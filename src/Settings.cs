/*
 * Provides two clickable settings widgets built on TextRect and bound to a UsrPrm. CheckBox
 * toggles a parameter between 1 and 0 and draws a tick beside itself, while EnumTextRect steps a
 * parameter's integer value and shows the hint with the current value. Both register a click on
 * the frame where the left button is released inside their rectangle, keeping the previous button
 * state between Update calls.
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
    class CheckBox : TextRect
    {
        /// <summary>
        /// Static, so one check texture serves every CheckBox; a later constructor given a non-null
        /// sprite replaces it for all of them.
        /// </summary>
        private static Texture2D _checkSprite;
        private UsrPrm _prm;
        private bool _oldClicked;
        private bool _clicked;
        private bool _checked;

        public CheckBox(Texture2D background, SpriteFont font, UsrPrm prm, Texture2D checkSprite = null) : base(background, font)
        {
            if (checkSprite != null) _checkSprite = checkSprite;
            _oldClicked = false;
            _clicked = false;
            // Starts ticked only when the stored value reads back as the string "Ano".
            _checked = (string)prm.GetValue() == "Ano";
            SetText(prm.hint);
            _prm = prm;
        }

        public Rectangle GetBlockRect()
        {
            return pos;
        }

        public void Update(MouseState ms, int elapsedTime)
        {
            _clicked = ms.LeftButton == ButtonState.Pressed;
            // Pressed last frame and released now counts as one release, so holding the button
            // down toggles only once.
            if (_oldClicked && !_clicked)
            {
                Vector2 msPos = ms.Position.ToVector2();
                if (msPos.X >= pos.X && msPos.X <= pos.X+pos.Width &&
                    msPos.Y >= pos.Y && msPos.Y <= pos.Y+pos.Height)
                {
                    _checked = !_checked;
                    _prm.SetValue(_checked?1:0);
                }
            }
            _oldClicked = _clicked;
        }

        /// <summary>
        /// Hides rather than overrides the base Draw, so a call made through a TextRect reference
        /// draws no tick.
        /// </summary>
        public new void Draw(SpriteBatch spriteBatch)
        {

            base.Draw(spriteBatch);
            if (_checked)
            {
                // The tick sits just left of the box, as wide as its texture and as tall as the
                // box.
                Rectangle checkRect = new Rectangle(pos.X-_checkSprite.Width,pos.Y,_checkSprite.Width,pos.Height);
                spriteBatch.Draw(_checkSprite, checkRect, Color.Yellow);
            }
        }
    }

    class EnumTextRect : TextRect
    {
        private UsrPrm _prm;
        private bool _oldClicked;
        private bool _clicked;

        public EnumTextRect(Texture2D background, SpriteFont font, UsrPrm prm) : base(background, font)
        {
            _oldClicked = false;
            _clicked = false;

            SetText(prm.hint+": " + prm.GetValue());
            _prm = prm;
        }

        public void Update(MouseState ms, int elapsedTime)
        {
            _clicked = ms.LeftButton == ButtonState.Pressed;
            if (_oldClicked && !_clicked)
            {
                Vector2 msPos = ms.Position.ToVector2();
                if (msPos.X >= pos.X && msPos.X <= pos.X + pos.Width &&
                    msPos.Y >= pos.Y && msPos.Y <= pos.Y + pos.Height)
                {
                    // Increments the stored integer before passing it to SetValue, then re-reads
                    // the value for the label.
                    _prm.SetValue(++_prm.value.i);
                    SetText(_prm.hint + ": " + _prm.GetValue());
                }
            }
            _oldClicked = _clicked;
        }
    }
}
