/*
 * Declares the shared enums of the game, including parameter kinds, text justification and the
 * game-state values, and tVal, the value holder that UsrPrm uses.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Input;

namespace MathGame
{
    ///// User Parameter /////
    public enum PrmType
    {
        String,
        Int,
        Double,
        Enum
    };
    ////// Additional structure //////
    public struct tVal
    {
        /// <summary>
        /// Only the field that matches a parameter's PrmType is read; the other fields keep their
        /// defaults.
        /// </summary>
        public int i;
        public double d;
        public string s;
    };
    enum eJustification
    {
        J_LEFT,
        J_RIGHT,
        J_CENTER
    };

	// Game State
    enum GameState
    {
        GST_Menu,
        GST_Game,
        GST_GameCollision,
        GST_GamePause,
        GST_GameOver,
        GST_HighScores,
		GST_Settings,
        GST_End
    }
}
