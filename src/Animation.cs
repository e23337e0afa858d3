/*
 * Plays a looping sequence of sprites. AnimSlide pairs a texture with a display duration, and
 * Animation collects slides in order and sums their durations. Update advances an elapsed clock
 * that wraps around that total to pick the current slide, which GetSprite then returns. Slides
 * must be added before the first Update.
 */
#region Using Statements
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
    class Animation
    {
        private List<AnimSlide> slides;
        /// <summary>
        /// Sum of all slide durations, grown by AddSlide; Update uses it as the wrap length.
        /// </summary>
        private int time;
        private int timeNow;
        private int slideNow;

        public void AddSlide(AnimSlide a)
        {
            slides.Add(a);
            time += a.Time;
        }

        public Animation()
        {
            slides = new List<AnimSlide>();
            time = 0;
            timeNow = 0;
            slideNow = 0;
        }

        public void Reset()
        {
            timeNow = 0;
        }

        public void Update(int timeElap)
        {
            timeNow += timeElap;
            // Wraps the clock so the animation loops; 350 elapsed over a 300 total becomes 50.
            timeNow %= time;
            int t = 0;
            slideNow = -1;
            // Walks forward until the running sum passes the clock: with durations 100 and 200 and
            // a clock of 250, it stops on slide 1 once the sum reaches 300.
            while (t <= timeNow)
            {
                slideNow++;
                t += slides[slideNow].Time;
            }
        }

        public Texture2D GetSprite()
        {
            return slides[slideNow].Sprite;
        }

        public Texture2D GetSprite(int a)
        {
            return slides[a].Sprite;
        }
    }

    class AnimSlide
    {
        private Texture2D _sprite;
        private int _time;

        public Texture2D Sprite
        {
            get
            {
                return _sprite;
            }
            set
            {
                _sprite = value;
            }
        }

        public int Time
        {
            get
            {
                return _time;
            }
            set
            {
                _time = value;
            }
        }

        public AnimSlide()
        {
            _sprite = null;
            _time = 0;
        }

        public AnimSlide(Texture2D sprite, int time)
        {
            _sprite = sprite;
            _time = time;
        }
    }
}
