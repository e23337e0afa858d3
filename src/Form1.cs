/*
 * Hosts the race: the constructor subscribes to CMathBtn's event, and Start launches the clock and
 * then the cars. Each event moves a car label or updates the timer text.
 */
using System;
using MathGame.Classes;
using System.Windows.Forms;
using System.Drawing;


namespace MathGame
{
    public partial class Form1 : Form
    {
        CMathBtn race;
        int x1Location, x2Location, y1Location, y2Location;
        public Form1()
        {
            InitializeComponent();
             race = new CMathBtn();

            race.EventHandlerGame += funEventGame;
        }
        private void funEventGame(object sender, EventGame e)
        {
            try
            {
                // Events arrive on CMathBtn's worker threads, so control changes run through
                // Invoke on the form's thread; any exception from that call is dropped.
                this.Invoke(new Action(() =>
                {
                    switch (e.Eno)
                    {
                        case EN_Operation.Timer:

                            timerLbl.Text = (e.val1 + " : " + e.val2 + " : " + e.val3);
                            break;
                        case EN_Operation.EtCar1:
                            car1Lbl.Location = new Point(e.xLoc, e.yLoc);
                            break;
                        case EN_Operation.EtCar2:
                            car2Lbl.Location = new Point(e.xLoc, e.yLoc);
                            break;
                        default:
                            break;
                    }
                }));
            }
            catch (Exception)
            {
            }
        }

        private void stBtn_Click(object sender, EventArgs e)
        {
            x1Location = 20;  
            x2Location = 20;
             y1Location = 200;
            y2Location = 200;
            // The clock starts first so the car thread has a timer to abort on contact. car1Lbl's
            // width becomes the square's side.
            race.start();
          
            race.start(x1Location,y1Location,x2Location,y2Location,car1Lbl.Size.Width);

        }
    }
}
