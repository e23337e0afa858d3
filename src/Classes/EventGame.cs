/*
 * Carries one update from CMathBtn to its subscriber, where Eno says which fields hold data: val1
 * to val3 hold the minute, second and fraction for Timer, and xLoc and yLoc hold a car's position.
 */
using System;

namespace MathGame.Classes
{


    public enum EN_Operation { Timer, EtCar1, EtCar2 };
    public class EventGame : EventArgs
    {
        public int val1, val2, val3, xLoc, yLoc;
        public EN_Operation Eno;

      

        public EventGame(EN_Operation eno, int minute, int second, int fraction)
        {
            this.val1 = minute;
            this.val2 = second;
            this.val3 = fraction;
          
            this.Eno = eno;
        }
        public EventGame(EN_Operation eno, int x, int y)
        {
           
            this.Eno = eno;
            this.xLoc = x;
            this.yLoc = y;
        }
        public EventGame(EN_Operation eno, int mWidth)
        {
         
            this.Eno = eno;

        }




    }
}
