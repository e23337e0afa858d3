/*
 * Runs two background threads that feed a race display through one event: a clock thread counting
 * minutes, seconds and a fraction, and a car thread that moves two squares to random offsets from
 * their base points every 200 ms. Each step raises EventHandlerGame with an EventGame tagged
 * Timer, EtCar1 or EtCar2, so a subscriber must be attached before either start overload runs. The
 * parameterless start should come first, because the car thread aborts the thread held in the
 * timer field once the squares touch. dispose clears the loop flags, and each loop ends at its
 * next check.
 */
using System;
using System.Threading;
using System.Drawing;

namespace MathGame.Classes
{
    class CMathBtn
    {
        //the state of activity of the program
        public EventHandler<EventGame> EventHandlerGame;
        private int milliSecond, second, minute;

        private Thread timer;
        private Thread car1;
        private Thread car2;
        private Random location;
        /// <summary>
        /// Base corners of the two squares; each pass of the car loop adds a fresh random offset to
        /// them.
        /// </summary>
        private int locX1, locX2, locY1, locY2;
        


        private int mWidth;
        private int x1, y1, x2, y2;
        private bool flagTheActivities1, flagTheActivities2, flagTheTimer;

        public CMathBtn()
        {
           
            location = new Random();
            flagTheActivities1 = false;
            flagTheTimer = false;

           
        }

        /// <summary>
        /// Stores the base corners and the square's side length, then starts the car thread;
        /// calling it again while a car thread runs starts another one that shares these same
        /// fields.
        /// </summary>
        public void start(int x1, int y1, int x2, int y2, int width)
        {

            car1 = new Thread(funActivities1);
            this.mWidth=width;
             locX1 = x1; locX2 = x2; locY1 = y1; locY2 = y2;

            flagTheActivities1 = true;

            flagTheActivities2 = true;

            car1.Start();
        }
        public void start()
        {

            flagTheTimer = true;
            // A clock still running from an earlier start is stopped, so only one clock counts.
            timer?.Abort();
            timer = new Thread(funTimer);

            timer.Start();

        }


        public void dispose()
        {
            flagTheActivities1 = false;
            flagTheActivities2 = false;
            flagTheTimer = false;
            
            timer = null;
            car1 = null;
            car2 = null;

        }


        /// <summary>
        /// Raises one Timer event per innermost step: the fraction takes the odd values 1 to 99, so
        /// each counted second is 50 steps of at least 2 ms plus the time spent handling the event.
        /// </summary>
        public void funTimer()
        {
          
            while (flagTheTimer)
            {
               

                for (int m_second = 0; true; m_second++)
                {
                    // Minutes run 0 to 60 inclusive before the outer loop restarts from zero while
                    // flagTheTimer holds; dispose clears it and the clock stops at its next step.
                    if (m_second > 60) break;

                    for (int s_second = 0; s_second < 60; s_second++)
                    {

                        for (int ms_second = 1; ms_second < 100; ms_second+=2)
                        {
                            // Checked on every step so that dispose stops the clock within one 2
                            // ms sleep.
                            if (!flagTheTimer) return;
                            EventHandlerGame(this, new EventGame(EN_Operation.Timer, m_second, s_second, ms_second));

                            Thread.Sleep(2);
                        }

                    }
                }


            }
        }


        /// <summary>
        /// Each pass draws new positions, reports both cars, waits 200 ms and then tests for
        /// contact; with Form1's bases of (20, 200), x falls in 20..219 and y in 200..399.
        /// </summary>
        public void funActivities1()
        {

            while (flagTheActivities1)
            {
                x1 = locX1 + location.Next(0, 200);
                 y1= locY1 + location.Next(0, 200);
                 x2 = locX2 + location.Next(0, 200);
                 y2 = locY2 + location.Next(0, 200);

                 EventHandlerGame(this, new EventGame(EN_Operation.EtCar1,x1,y1));
                 EventHandlerGame(this, new EventGame(EN_Operation.EtCar2,x2,y2));

                 Thread.Sleep(200);

                // Builds the four corners of car1's square of side mWidth; overlap means any of
                // them lies inside car2's square, edges included. Example with mWidth 70: car1 at
                // (50, 60) and car2 at (100, 100) give p4 = (120, 130), which is inside 100..170
                // on both axes.
                Point p1 = new Point(x1, y1),p2=new Point(x1+mWidth,y1 ),
                    p3=new Point( x1,y1 +mWidth), p4 = new Point(x1 + mWidth, y1 + mWidth);
                bool overlap=false;
                if (p1.X >=x2 &&p1.X <= x2+mWidth &&p1.Y >= y2 && p1.Y <= y2+mWidth)
                {
                    overlap = true;

                }
                if (p2.X >= x2 && p2.X <= x2 + mWidth && p2.Y >= y2 && p2.Y <= y2 + mWidth)
                {
                    overlap = true;

                }
                if (p3.X >= x2 && p3.X <= x2 + mWidth && p3.Y >= y2 && p3.Y <= y2 + mWidth)
                {
                    overlap = true;

                }
                if (p4.X >= x2 && p4.X <= x2 + mWidth && p4.Y >= y2 && p4.Y <= y2 + mWidth)
                {
                    overlap = true;

                }
                // On contact the clock thread is aborted, so the timer label keeps its last value,
                // and this thread returns while its flag stays set.
                if (overlap)
                {
                    timer?.Abort();
                    return;
                }
               

          

            }

          


        }

    }

}
