using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace MathGame
{
    class Player
    {
        //static player animations
        static Animation animNow;
        /// <summary>
        /// Animations are static and shared by every Player, so the short constructor only works
        /// after the full one has run once; otherwise animNow is null.
        /// </summary>
        static Animation animRight, animLeft, animUp, animDown;

        //position
        Vector2 pos;
        Vector2 speed;
        
        //arrow movement or not
        bool keyCtrl;

        //constructor with directional animations
        public Player(Vector2 pos, Animation left, Animation right, Animation up, Animation down)
        {
            this.pos = pos;
            keyCtrl = true;
            
            animDown = down;
            animLeft = left;
            animRight = right;
            animUp = up;
            
            animNow = animRight;
        }

        //constructor reusing already loaded animations
        public Player(Vector2 pos)
        {
            this.pos = pos;
            keyCtrl = true;
            // Always starts facing right, whichever animation was last used by an earlier Player.
            animNow = animRight;
        }

        //check collision with rectangle
        public bool CheckCollision(Rectangle colRec)
        {
            // While running off screen the player cannot collide, so the exit run cannot cost a
            // life.
            if (!keyCtrl) return false;

            if (Rectangle().Intersects(colRec))
                return true;
            else
                return false;
        }

        //get player rectangle
        public Rectangle Rectangle()
        {
            return new Rectangle((int)pos.X, (int)pos.Y, animNow.GetSprite().Width, animNow.GetSprite().Height);
        }

        //move to next screen
        public void MoveToNextScreen()
        {
               keyCtrl = false;
        }

        //update player based on elapsed time and keyboard state
        public int Update(int elapsedTime, KeyboardState ks)
        {
            animNow.Update(elapsedTime);

            int speed = Method.PlayerSpeed;
            
            // Left/Right win over Up/Down for the facing direction; a vertical animation is used
            // only when there is no horizontal movement.
            if (keyCtrl)
            {
                //left arrow
                if (ks.IsKeyDown(Keys.Left))
                {
                    this.speed.X = -speed;
                    animNow = animLeft;
                }
                //right arrow
                else if (ks.IsKeyDown(Keys.Right))
                {
                    this.speed.X = speed;
                    animNow = animRight;
                }
                else
                    this.speed.X = 0f;
                
                //down arrow
                if (ks.IsKeyDown(Keys.Down))
                {
                    this.speed.Y = speed;
                    if (this.speed.X == 0f)
                        animNow = animDown;
                }
                //up arrow
                else if (ks.IsKeyDown(Keys.Up))
                {
                    this.speed.Y = -speed;
                    if (this.speed.X == 0f)
                        animNow = animUp;
                }
                else
                    this.speed.Y = 0f;
           }
            //player is running
            else
            {
                // Automatic run to the right after MoveToNextScreen; keys are ignored.
                this.speed.X = speed;
                this.speed.Y = 0f;
                animNow = animRight;
            }

            return UpdatePosition();
        }

        //update position based on speed
        int UpdatePosition()
        {
            // Movement is per update, not scaled by elapsed time, so speed depends on the frame
            // rate.
            pos.X += speed.X;
            pos.Y += speed.Y;

            //do not let player get out of the screen at the top and towards the left
            if (pos.X < 0f)
            {
                pos.X = 0f;
            }
            if (pos.Y < 0f)
            {
                pos.Y = 0f;
            }

            //if player is on far most side of window, he's running to next screen
            if (pos.X > Method.WindowWidth)
            {
                return 1;
            }

            //do not let player get out of the screen at the bottom
            if (pos.Y + animNow.GetSprite().Height > Method.WindowHeight)
            {
                pos.Y = Method.WindowHeight - animNow.GetSprite().Height;
            }

            return 0;
        }

        //draw player, draw static sprite if not moving
        public void Draw(SpriteBatch spriteBatch)
        {
            // Standing still shows the first frame instead of the animated one.
            Texture2D sprite = (speed.X == 0f && speed.Y == 0f) ? animNow.GetSprite(0) : animNow.GetSprite();
            
            spriteBatch.Draw(sprite, Rectangle(), Color.White);
        }
    }
}
