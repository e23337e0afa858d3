using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace MathGame
{
    static class Method
    {
        //window height, width
        static int winH;
        static int winW;
        //blocks position in x-axis
        static int blocksPosX;

        //Game backgrounds
        static Texture2D settingsBkground;
        static Texture2D menuBkground;
        static Texture2D gameBkground;
        static Texture2D endBkground;
        static Texture2D gameOverBkground;

        //game difficulty values
        static int m_maxLen;
        static int m_minLen;
        
        //player speed
        static int p_speed;
        //player score
        static int p_score;
        //constant score per question
        static int scorePerQ;
        //maximum lives
        static int max_lives;
        //lives left
        static int p_lives;

        //general timers
        static int g_endTimer;
        static int g_deathTimer;

        //settings problem flag
        static bool settingsFault;

        //maximum answers count
        static int answersCount;

        //game difficulty values, private
        static int g_timeForExp;
        static int g_timeBeforeExp;

        //timer to determine program flow in game
        static int g_expTimerPassed;

        //lives left
        public static int Lives
        {
            get { return p_lives; }
        }

        //expression max length
        public static int ExprMaxLen
        {
            get { return m_maxLen; }
        }

        //expression min length
        public static int ExprMinLen
        {
            get { return m_minLen; }
        }

        //death timer
        public static int DeathTimer
        {
            get { return g_deathTimer; }
        }

        //blocks position in x-axis, used to determine game ending
        public static int BlocksPosX
        {
            get { return blocksPosX; }
        }

        //answers count, used to determine if there is less answers that
        //minimum allowed set
        public static int AnswersCount
        {
            get { return answersCount; }
        }

        //getter and setter for settings problem
        public static bool SettingsFault
        {
            get { return settingsFault; }
            set { settingsFault = value; }
        }

        //player speed
        public static int PlayerSpeed
        {
            get { return p_speed; }
        }

        //player score
        public static int Score
        {
            get { return p_score; }
        }

        //window height
        public static int WindowHeight
        {
            get { return winH; }
        }

        //window width
        public static int WindowWidth
        {
            get {return winW; }
        }

        //end timer in ms
        public static int EndTimer
        {
            get { return g_endTimer; }
        }

        //initialize constants depending on window dimensions
        public static void InitConstants(Game1 game)
        {
            // Lives are copied into p_lives only by ResetGameConstants, so that must run after
            // this before a game starts.
            max_lives = 3;
            p_speed = 2;
            p_score = 0;
            scorePerQ = 10;
            //1000ms
            g_endTimer = 1000;
            g_deathTimer = 1200;
            answersCount = 5;

            // Read once here, so a later window resize does not move the blocks or the screen
            // bounds.
            winH = game.Window.ClientBounds.Height;
            winW = game.Window.ClientBounds.Width;

            // Blocks sit 100 px right of centre; on an 800 px wide window that is x = 500. The
            // limit rectangle reaches this x exactly when the expression time runs out.
            blocksPosX = winW / 2 + 100;
        }

        //update settings on game difficulty
        public static void UpdateGameDifficulty(eDifficulty diff)
        {
            // An enum value not listed here leaves the previous timings and lengths in place;
            // before any call they are all zero.
            switch(diff)
            {
                case eDifficulty.Diff_Easy:
                    // Easy gives 15 s before the chase starts and 15 s more for it to reach the
                    // blocks, so 30 s in total.
                    g_timeForExp = 15000;
                    g_timeBeforeExp = 15000;
                    m_minLen = 5;
                    m_maxLen = 10;
                    break;
                case eDifficulty.Diff_Medium:
                    g_timeForExp = 10000;
                    g_timeBeforeExp = 10000;
                    m_minLen = 7;
                    m_maxLen = 15;
                    break;
                case eDifficulty.Diff_Hard:
                    g_timeForExp = 5000;
                    g_timeBeforeExp = 5000;
                    m_minLen = 9;
                    m_maxLen = 19;
                    break;
                case eDifficulty.Diff_Master:
                    g_timeForExp = 3000;
                    g_timeBeforeExp = 3000;
                    m_minLen = 11;
                    m_maxLen = 21;
                    break;
            }
        }

        //reset score and lives
        public static void ResetGameConstants()
        {
            p_score = 0;
            p_lives = max_lives;
        }

        //increase score
        public static void IncreaseScore()
        {
            p_score += scorePerQ;
        }

        //decrease lives, return true if player is still alive
        public static bool DecreaseLives()
        {
            // Not clamped, so calls after death push lives below zero; the return value is what
            // tells callers the player is out.
            p_lives--;
            return p_lives > 0;
        }

        //increase timers
        public static void UpdateLimitTimer(int elTime)
        {
            // Keeps adding until ResetLimitTimer, so it must be reset for each new expression or
            // the chase starts at once.
            g_expTimerPassed += elTime;
        }

        //return true if time before expression limit has passed
        public static bool IsPlayerFollowed()
        {
            // Strictly greater, so the chase starts one tick after the threshold; LimitElementRect
            // uses the same comparison, so width starts growing from zero.
            return g_expTimerPassed > g_timeBeforeExp; 
        }
        
        //reset limit timer
        public static void ResetLimitTimer()
        {
            g_expTimerPassed = 0;
        }

        //update rectangle on screen
        public static Rectangle LimitElementRect()
        {
            Rectangle limitRect = new Rectangle();
            //rectangle spawn in up-left corner
            limitRect.X = 0;
            limitRect.Y = 0;
            //time passed too much, start drawing rectangle
            if (g_expTimerPassed > g_timeBeforeExp)
            {
                // Fraction of the chase window already used, scaled to blocksPosX. With 3000 ms
                // allowed, 1500 ms past the threshold on a 900 px window (blocksPosX 550) gives
                // 0.5 * 550 = 275 px wide.
                limitRect.Width = (int)((double)(g_expTimerPassed - g_timeBeforeExp) / g_timeForExp * blocksPosX);
            }
            //Width of zero - don't draw
            else
                limitRect.Width = 0;

            //height is a whole window height
            limitRect.Height = winH;

            return limitRect;
        }

        //load all background texutres
        public static void LoadBackgroundTextures(Game1 game)
        {
            gameBkground = game.Content.Load<Texture2D>("game_background");
            settingsBkground = game.Content.Load<Texture2D>("grass");
            menuBkground = game.Content.Load<Texture2D>("grass");
            endBkground = game.Content.Load<Texture2D>("menu_bk");
            gameOverBkground = game.Content.Load<Texture2D>("grass");
        }

        //get texture depending on game state
        public static Texture2D GetBackground(GameState gs)
        {
            // States that are not listed return null, so callers must check before drawing.
            switch (gs)
            {
                case GameState.GST_Menu:
                    return menuBkground;
                case GameState.GST_End:
                    return endBkground;
                case GameState.GST_Game:
                case GameState.GST_GameCollision:
                case GameState.GST_GamePause:
                    return gameBkground;
                case GameState.GST_HighScores:
                case GameState.GST_Settings:
                    return settingsBkground;
                case GameState.GST_GameOver:
                    return gameOverBkground;
                default:
                    return null;
            }
        }
    }
}
