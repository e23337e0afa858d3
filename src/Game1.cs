/*
 * Runs a maths game as one XNA game whose Update and Draw both switch on the current GameState in
 * g_State, so each screen (menu, settings, high scores, play, pause, collision, game over, end)
 * has its own input handling and drawing. A round starts in GenerateExpression, which builds a
 * random expression, evaluates it with MathParser and lays out one answer Block per slot, with the
 * correct value at a random index. The player walks into a block: the correct one raises the score
 * and moves to the next screen, while a wrong one or the limit element starts the death animation
 * and costs a life. When no lives remain, the game-over screen collects a name from key releases
 * and stores the score if it reached the high-score table. Initialize creates the lists and
 * animations that LoadContent fills, and XNA calls LoadContent from base.Initialize, so that order
 * must be kept.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace MathGame
{
    /// <summary>
    /// This is the main type for your game
    /// </summary>
    public class Game1 : Microsoft.Xna.Framework.Game
    {
        Random rnd;
        MathParser parser;
        ExpressionGenerator expGen;
        /// <summary>
        /// Current screen; Update and Draw both branch on it, and every transition between screens
        /// happens by assigning it.
        /// </summary>
        GameState g_State;
        /// <summary>
        /// Each old/new pair turns a held key into one event: an action fires only on the frame
        /// where the key is down now and was up on the previous frame. The old flags are shared
        /// between states, so the press that changes the screen is not seen again on the next
        /// screen.
        /// </summary>
        Boolean oldPausePressed;
        Boolean pausePressed;
        Boolean oldEscPressed;
        Boolean escPressed;
        Boolean oldEnterPressed;
        Boolean enterPressed;
        
        Button nGameBtn;
        Button endBtn;
        Button settingsBtn;
        Button scoresBtn;

        List<EnumTextRect> settTRs;
        List<TextRect> scoreTRs;

        GraphicsDeviceManager graphics;
        SpriteBatch spriteBatch;

        Texture2D lifeSprite;

        Player playerChar;

        Texture2D blockBackground;
        SpriteFont blockFont;
        List<Block> resBlocks;

        List<Texture2D> fogSprites;

        TextRect mathExprTR;
        TextRect scoreTR;
        TextRect livesTR;
        TextRect nameTR;

        /// <summary>
        /// Milliseconds accumulated in the current timed state; it is reused both for the delay
        /// before Exit and for the length of the death animation, and is reset to zero whenever
        /// either timer starts or finishes.
        /// </summary>
        int endTimerElapsed;

        String mathExpr;
        SpriteFont exprFont;

        /// <summary>
        /// Index into results and resBlocks of the one block that carries the parsed value of
        /// mathExpr.
        /// </summary>
        int PosCorrResult; // Position of Correct Result
        /// <summary>
        /// Values shown on the answer blocks; they are rebuilt for every new expression and have
        /// AnswersCount entries.
        /// </summary>
        double[] results;
        /// <summary>
        /// Fake-answer offsets already used in the current expression; GenerateFakeResult checks it
        /// to avoid repeating an offset.
        /// </summary>
        List<double> resCtrl;

        String playerName;
        /// <summary>
        /// Keyboard state from the previous game-over frame; a key that was down here and is up now
        /// counts as one typed key.
        /// </summary>
        KeyboardState oldKS;

        Animation playerDeath;
        Animation fireworks;
        /// <summary>
        /// Starts as true, so the first game-over screen shows the fireworks and saves a score when
        /// Enter is pressed; GameOver later sets it from Scores.IsHighscore.
        /// </summary>
        Boolean achievedHS;

        SpriteFont cgFont;

        public Game1()
        {
            // The graphics device manager must be created in the constructor so that the device
            // exists before Initialize and LoadContent run.
            graphics = new GraphicsDeviceManager(this);
            Content.RootDirectory = "Content";
        }

        /// <summary>
        /// Allows the game to perform any initialization it needs to before starting to run.
        /// This is where it can query for any required services and load any non-graphic
        /// related content.  Calling base.Initialize will enumerate through any components
        /// and initialize them as well.
        /// </summary>
        protected override void Initialize()
        {
            rnd = new Random();
            ParameterList.InitPrmList();
            Method.InitConstants(this);
            Scores.LoadHighScores();
            expGen = new ExpressionGenerator();
            // SetUsedOperators returning zero means no operator is enabled in the settings; the
            // flag then stops the menu from starting a new game.
            Method.SettingsFault = (expGen.SetUsedOperators() == 0);
            parser = new MathParser('.');
            // Reads the stored difficulty and passes it to both the expression generator and
            // Method, so expGen must already exist at this point.
            UpdateGameDifficulty();
            InitPlayerChar();
            Method.LoadBackgroundTextures(this);
            IsMouseVisible = true;
            // The game opens on the game-over screen; pressing Enter there is what leads to the
            // menu.
            g_State = GameState.GST_GameOver;
            achievedHS = true;
            playerName = "";
            

            // Created here but filled in LoadContent, which base.Initialize calls at the end of
            // this method.
            fogSprites = new List<Texture2D>();


           

            // Both animations stay empty until LoadContent adds their slides.
            playerDeath = new Animation();
            fireworks = new Animation();
            blockBackground = Content.Load<Texture2D>("GameThumbnail");
            blockFont = Content.Load<SpriteFont>("exprFont");
            resBlocks= new List<Block>();

            Texture2D bkgr = Content.Load<Texture2D>("tr_bkground");
            SpriteFont tr_font = Content.Load<SpriteFont>("exprFont");

            #region TextRects
            mathExprTR = new TextRect(bkgr, tr_font);
            mathExprTR.Init(0, 0, 300, 20, Color.Black, Color.White, eJustification.J_CENTER);
            scoreTR = new TextRect(bkgr, tr_font);
            scoreTR.Init(Method.WindowWidth - 100, 0, 100, 20, Color.Black, Color.White, eJustification.J_CENTER);

            nameTR = new TextRect(bkgr, tr_font);
            nameTR.Init(10, 10, 300, 20, Color.Black, Color.White, eJustification.J_CENTER);

            scoreTRs = new List<TextRect>();
            TextRect trs;
            // Ten high-score rows, 300 pixels wide and centred horizontally; row i sits at y = 50
            // + 30 * i, so the last row is at y = 320.
            for (int i = 0; i < 10; i++)
            {
                trs = new TextRect(bkgr, tr_font);
                trs.Init(Method.WindowWidth / 2 - 150, 50 + i * 30, 300, 20, Color.Black, Color.White, eJustification.J_CENTER);
                scoreTRs.Add(trs);
            }

            settTRs = new List<EnumTextRect>();
            // Each settings row is bound to one entry of ParameterList and stacked 40 pixels
            // apart: difficulty first, then the four operator switches.
            EnumTextRect etr = new EnumTextRect(bkgr, tr_font, ParameterList.Prm("S_Difficulty"));
            etr.Init(30, 10, 300, 20, Color.Black, Color.White, eJustification.J_CENTER);
            settTRs.Add(etr);
            etr = new EnumTextRect(bkgr, tr_font, ParameterList.Prm("S_MathExp_UsePlus"));
            etr.Init(30, 50, 300, 20, Color.Black, Color.White, eJustification.J_CENTER);
            settTRs.Add(etr);
            etr = new EnumTextRect(bkgr, tr_font, ParameterList.Prm("S_MathExp_UseMinus"));
            etr.Init(30, 90, 300, 20, Color.Black, Color.White, eJustification.J_CENTER);
            settTRs.Add(etr);
            etr = new EnumTextRect(bkgr, tr_font, ParameterList.Prm("S_MathExp_UseMulti"));
            etr.Init(30, 130, 300, 20, Color.Black, Color.White, eJustification.J_CENTER);
            settTRs.Add(etr);
            etr = new EnumTextRect(bkgr, tr_font, ParameterList.Prm("S_MathExp_UseDivision"));
            etr.Init(30, 170, 300, 20, Color.Black, Color.White, eJustification.J_CENTER);
            settTRs.Add(etr);
            #endregion


            Texture2D sprite = Content.Load<Texture2D>("ngame");
            Texture2D spriteSel = Content.Load<Texture2D>("ngame_sel");
            // The four menu buttons are centred horizontally at y = 100, 200, 300 and 400; Update
            // checks each one every frame in the menu state.
            nGameBtn = new Button(new Vector2(Window.ClientBounds.Width / 2, 100), sprite, spriteSel);
            sprite = Content.Load<Texture2D>("scores");
            spriteSel = Content.Load<Texture2D>("scores_sel");
            scoresBtn = new Button(new Vector2(Window.ClientBounds.Width / 2, 200), sprite, spriteSel);
            sprite = Content.Load<Texture2D>("settings");
            spriteSel = Content.Load<Texture2D>("settings_sel");
            settingsBtn = new Button(new Vector2(Window.ClientBounds.Width / 2, 300), sprite, spriteSel);
            sprite = Content.Load<Texture2D>("exit");
            spriteSel = Content.Load<Texture2D>("exit_sel");
            endBtn = new Button(new Vector2(Window.ClientBounds.Width / 2, 400), sprite, spriteSel);

            endTimerElapsed = 0;
            base.Initialize();
        }

        public void InitNewGame()
        {
            // Starts a full game: resets the score and other game constants, restarts the limit
            // timer and the player, then builds the first expression. GenerateExpression must run
            // before SetText because it is what fills mathExpr.
            Method.ResetGameConstants();

            Method.ResetLimitTimer();
            
            InitPlayerChar();

            GenerateExpression();
            mathExprTR.SetText(mathExpr);
            scoreTR.SetText("Score: " + Method.Score);
        }

        public void InitNextScreen()
        {
            // Moves to a new screen without touching the score or lives: the player is placed
            // again, the limit timer restarts and a new expression with new blocks replaces the
            // old ones.
            InitPlayerChar();
            Method.ResetLimitTimer();

            GenerateExpression();
            mathExprTR.SetText(mathExpr);
        }

        public void InitNextTry()
        {
            // Places the player again and restarts the limit timer, but keeps the current
            // expression and answer blocks.
            InitPlayerChar();
            Method.ResetLimitTimer();
        }

        public void UpdateGameDifficulty()
        {
            // The difficulty parameter is stored as an integer and cast directly to eDifficulty,
            // so its stored values must match the enum's values.
            eDifficulty selDif = (eDifficulty)ParameterList.Prm("S_Difficulty").value.i;
            expGen.ChangeDifficulty(selDif);
            Method.UpdateGameDifficulty(selDif);
        }

        public void InitPlayerChar()
        {
            // On the first call the four walking animations are loaded and the player starts at x
            // = 50, halfway down the window; later calls use the constructor that takes only a
            // position and place the player at x = 0.
            if (playerChar == null)
            {
                //char init

                Animation leftMovSprite = new Animation();
                leftMovSprite.AddSlide(new AnimSlide(Content.Load<Texture2D>("left1"), 50));
                leftMovSprite.AddSlide(new AnimSlide(Content.Load<Texture2D>("left2"), 100));
                leftMovSprite.AddSlide(new AnimSlide(Content.Load<Texture2D>("left3"), 150));

                Animation rightMovSprite = new Animation();
                rightMovSprite.AddSlide(new AnimSlide(Content.Load<Texture2D>("right1"), 50));
                rightMovSprite.AddSlide(new AnimSlide(Content.Load<Texture2D>("right2"), 100));
                rightMovSprite.AddSlide(new AnimSlide(Content.Load<Texture2D>("right3"), 150));

                Animation frontMovSprite = new Animation();
                frontMovSprite.AddSlide(new AnimSlide(Content.Load<Texture2D>("up1"), 50));
                frontMovSprite.AddSlide(new AnimSlide(Content.Load<Texture2D>("up2"), 100));
                frontMovSprite.AddSlide(new AnimSlide(Content.Load<Texture2D>("up3"), 150));

                Animation backMovSprite = new Animation();
                backMovSprite.AddSlide(new AnimSlide(Content.Load<Texture2D>("down1"), 50));
                backMovSprite.AddSlide(new AnimSlide(Content.Load<Texture2D>("down2"), 100));
                backMovSprite.AddSlide(new AnimSlide(Content.Load<Texture2D>("down3"), 150));

                playerChar = new Player(new Vector2(50, Method.WindowHeight / 2), leftMovSprite, rightMovSprite, frontMovSprite,backMovSprite);
            }
            else
            {
                playerChar = new Player(new Vector2(0, Method.WindowHeight / 2));
            }
        }

        public void InitScoreTextRects()
        {
            // Fills each row with the score at the same rank; a row whose score has no name stays
            // blank instead of showing an empty entry.
            for (int i = 0; i < scoreTRs.Count; i++)
            {
                tScore tScore = Scores.GetScore(i);
                if (string.IsNullOrEmpty(tScore.Name)) scoreTRs[i].SetText(string.Empty);
                else scoreTRs[i].SetText(tScore.ToString());
            }
        }

        void GenerateExpression()
        {
            // Creates the generator and parser if they are missing, so a round can be built even
            // if Initialize did not set them.
            if (expGen == null) expGen = new ExpressionGenerator();
            if (parser == null) parser = new MathParser('.');

            int rndlen;// Length of math exp
            // Random.Next excludes its upper bound, and the loop only accepts odd lengths. For
            // example, with a range of 3 to 8 it draws from 3 to 7 and keeps only 3, 5 or 7. The
            // range must hold at least one odd number, or the loop never finishes.
            do
            {
                rndlen = rnd.Next(Method.ExprMinLen, Method.ExprMaxLen);
            }
            while (rndlen % 2 == 0);
                 
            mathExpr = expGen.GenerateExpression(rndlen, true);
            results = new double[Method.AnswersCount];
            // The offset history is cleared for each expression, so offsets only have to differ
            // within one round.
            resCtrl = new List<double>();
            // Chooses the slot of the correct answer, from 0 to AnswersCount - 1.
            PosCorrResult = rnd.Next(Method.AnswersCount);
            

            double rs = parser.Parse(mathExpr, false);

            resBlocks.Clear();
            
            // Integer division splits the window height evenly into slots. For example, a height
            // of 480 with 4 answers gives h = 120, so blocks sit at y = 0, 120, 240 and 360, each
            // 50 wide and 120 tall, at x = BlocksPosX.
            int h = Method.WindowHeight / Method.AnswersCount;

            for (int i = 0; i < Method.AnswersCount; i++)
            {
                // Every other slot shows the true value plus a nonzero offset. For example, with
                // rs = 7 and offsets -3, 2 and 4, the blocks read 4, 7, 9 and 11 when
                // PosCorrResult is 1.
                if (i == PosCorrResult) results[i] = rs;
                else results[i] = rs + GenerateFakeResult();

                Block blk = new Block(Method.BlocksPosX, i * h, 50, h, blockBackground, blockFont, results[i]);
                resBlocks.Add(blk);
            }
        }

        double GenerateFakeResult()
        {
            // Starting at zero forces at least one draw. Random.Next(-5, 5) yields -5 to 4, and
            // zero is rejected, so nine offsets are possible. That limits a round to nine fake
            // answers; more would make the recursion below run without end.
            double rndRes = 0;
            while (rndRes == 0)
            {
                rndRes = rnd.Next(-5, 5);
            }

            // If the drawn offset was already used, the method calls itself for a new one. That
            // call records its own pick in resCtrl, and this call then records the same value
            // again, so the list can hold repeats but each returned offset is new for the round.
            for(int i = 0;i < resCtrl.Count ;i++)
            {
                if(rndRes == resCtrl[i])
                {
                    rndRes = GenerateFakeResult();
                    break;
                }
            }
            resCtrl.Add(rndRes);
            return rndRes;
        }

        /// <summary>
        /// LoadContent will be called once per game and is the place to load
        /// all of your content.
        /// </summary>
        protected override void LoadContent()
        {
            // Create a new SpriteBatch, which can be used to draw textures.
            spriteBatch = new SpriteBatch(GraphicsDevice);

            // Four fog textures; Draw only uses the fourth one, at index 3.
            fogSprites.Add(Content.Load<Texture2D>("fog1"));
            fogSprites.Add(Content.Load<Texture2D>("fog2"));
            fogSprites.Add(Content.Load<Texture2D>("fog3"));
            fogSprites.Add(Content.Load<Texture2D>("fog4"));

            lifeSprite = Content.Load<Texture2D>("life");

            exprFont = Content.Load<SpriteFont>("exprFont");
            cgFont = Content.Load<SpriteFont>("gameOverFont");


            // Seven explosion slides for the death animation and five firework slides for the
            // game-over screen; the second argument grows by a fixed step for each slide.
            playerDeath.AddSlide(new AnimSlide(Content.Load<Texture2D>("expl1"), 50));
            playerDeath.AddSlide(new AnimSlide(Content.Load<Texture2D>("expl2"), 100));
            playerDeath.AddSlide(new AnimSlide(Content.Load<Texture2D>("expl3"), 150));
            playerDeath.AddSlide(new AnimSlide(Content.Load<Texture2D>("expl4"), 200));
            playerDeath.AddSlide(new AnimSlide(Content.Load<Texture2D>("expl5"), 250));
            playerDeath.AddSlide(new AnimSlide(Content.Load<Texture2D>("expl6"), 300));
            playerDeath.AddSlide(new AnimSlide(Content.Load<Texture2D>("expl7"), 350));


            fireworks.AddSlide(new AnimSlide(Content.Load<Texture2D>("fire1"), 100));
            fireworks.AddSlide(new AnimSlide(Content.Load<Texture2D>("fire2"), 200));
            fireworks.AddSlide(new AnimSlide(Content.Load<Texture2D>("fire3"), 300));
            fireworks.AddSlide(new AnimSlide(Content.Load<Texture2D>("fire4"), 400));
            fireworks.AddSlide(new AnimSlide(Content.Load<Texture2D>("fire5"), 500));
        }

        /// <summary>
        /// UnloadContent will be called once per game and is the place to unload
        /// game-specific content.
        /// </summary>
        protected override void UnloadContent()
        {
        }

        /// <summary>
        /// Allows the game to run logic such as updating the world,
        /// checking for collisions, gathering input, and playing audio.
        /// </summary>
        /// <param name="gameTime">Provides a snapshot of timing values.</param>
        protected override void Update(GameTime gameTime)
        {
            // Only the milliseconds component of the frame's elapsed time is used. It is added to
            // the timers in the End and GameCollision states and passed to the animations and the
            // player.
            int elTime = gameTime.ElapsedGameTime.Milliseconds;

            MouseState ms = Mouse.GetState();
            KeyboardState ks = Keyboard.GetState();
            
            switch (g_State)
            {
                case GameState.GST_End:
                    endTimerElapsed += elTime;
                    // Once the end timer runs out, Exit closes the game; until then the end screen
                    // keeps being drawn.
                    if (endTimerElapsed >= Method.EndTimer)
                    {
                        endTimerElapsed = 0;
                        Exit();
                    }
                    break;
                case GameState.GST_GameCollision:
                    playerDeath.Update(elTime);
                    endTimerElapsed += elTime;
                    // When the death animation time is up, the state is set back to play first.
                    // Then either a life is taken and a new screen is built, or GameOver replaces
                    // the state with the game-over screen, so GameOver must come after this
                    // assignment.
                    if (endTimerElapsed >= Method.DeathTimer)
                    {
                        endTimerElapsed = 0;
                        g_State = GameState.GST_Game;
                        if (Method.DecreaseLives()) InitNextScreen();
                        else GameOver();
                    }
                    break;
                case GameState.GST_Game:
                    // P and Escape use edge detection, so holding P pauses only once instead of
                    // toggling on every frame.
                    pausePressed = Keyboard.GetState().IsKeyDown(Keys.P);
                    if (pausePressed && !oldPausePressed)
                    {
                        g_State = GameState.GST_GamePause;
                    }
                    oldPausePressed = pausePressed;
                    escPressed = Keyboard.GetState().IsKeyDown(Keys.Escape);
                    if (escPressed && !oldEscPressed)
                    {
                        g_State = GameState.GST_Menu;
                    }
                    oldEscPressed = escPressed;

                    Method.UpdateLimitTimer(elTime);
                    // A return value of 1 from Player.Update means the finish line was reached;
                    // the player then gets a new screen without any score change.
                    if (playerChar.Update(elTime, ks) == 1)
                    {
                        // Player on FinishLine
                        InitNextScreen();
                    }
                    else
                    {
                        // Touching the limit element starts the death sequence: the animation
                        // restarts from its first slide and the timer starts from zero.
                        if (playerChar.CheckCollision(Method.LimitElementRect()))
                        {
                            g_State = GameState.GST_GameCollision;
                            playerDeath.Reset();
                            endTimerElapsed = 0;
                        }

                        // All blocks are still checked after a limit collision in the same frame.
                        // A block is treated as correct by comparing values; because every fake
                        // value differs from the true one by a nonzero offset, only the chosen
                        // slot matches.
                        foreach (Block block in resBlocks)
                        {
                            if (playerChar.CheckCollision(block.GetBlockRect()))
                            {
                               // Player on correct Block
                                if (block.Value == results[PosCorrResult])
                                {
                                    playerChar.MoveToNextScreen();
                                    Method.IncreaseScore();
                                    scoreTR.SetText("Score: " + Method.Score);
                                }
                                // Player on wrong block
                                else
                                {
                                    g_State = GameState.GST_GameCollision;
                                    playerDeath.Reset();
                                    endTimerElapsed = 0;
                                }
                            }
                        }
                    }
                    break;
                case GameState.GST_GamePause:
                    // Pause only listens for P to resume or Escape to go to the menu, so the limit
                    // timer and the player are frozen while paused.
                    pausePressed = Keyboard.GetState().IsKeyDown(Keys.P);
                    if (pausePressed && !oldPausePressed)
                    {
                        g_State = GameState.GST_Game;
                    }
                    oldPausePressed = pausePressed;
                    escPressed = Keyboard.GetState().IsKeyDown(Keys.Escape);
                    if (escPressed && !oldEscPressed)
                    {
                        g_State = GameState.GST_Menu;
                    }
                    oldEscPressed = escPressed;
                    break;
                case GameState.GST_GameOver:
                    // A key counts as typed on the frame it is released (down in oldKS, up in ks),
                    // so each press adds one character however long it is held. oldKS must be
                    // updated after this loop.
                    foreach (Keys key in oldKS.GetPressedKeys())
                    {
                        if (ks.IsKeyUp(key))
                        {
                            AddKeyToPlayerName(key);
                        }
                    }
                    oldKS = ks;
                    fireworks.Update(elTime);
                    enterPressed = Keyboard.GetState().IsKeyDown(Keys.Enter);
                    // Enter leaves for the menu and stores the typed name with the current score
                    // if it qualified. The Enter release also reaches AddKeyToPlayerName, which
                    // ignores it.
                    if (enterPressed && !oldEnterPressed)
                    {
                        g_State = GameState.GST_Menu;
                        if (achievedHS)
                        {
                            tScore newScore;
                            newScore.Name = playerName;
                            newScore.Value = Method.Score;
                            Scores.AddScore(newScore);
                        }
                    }
                    oldEnterPressed = enterPressed;
                    break;
                case GameState.GST_Settings:
                    // Each settings row handles its own mouse input. Leaving with Escape saves the
                    // parameters, applies the difficulty again and checks again whether any
                    // operator is enabled.
                    foreach (EnumTextRect etr in settTRs) etr.Update(ms, elTime);
                    escPressed = Keyboard.GetState().IsKeyDown(Keys.Escape);
                    if (escPressed && !oldEscPressed)
                    {
                        g_State = GameState.GST_Menu;
                        ParameterList.SavePrms();
                        UpdateGameDifficulty();
                        Method.SettingsFault = (expGen.SetUsedOperators() == 0);
                    }
                    oldEscPressed = escPressed;
                    break;
                case GameState.GST_HighScores:
                    escPressed = Keyboard.GetState().IsKeyDown(Keys.Escape);
                    if (escPressed && !oldEscPressed)
                    {
                        g_State = GameState.GST_Menu;
                    }
                    oldEscPressed = escPressed;
                    break;
                case GameState.GST_Menu:
                    // Menu buttons react while the left button is held over them, not on a click
                    // edge. A new game only starts when the operator settings are valid; otherwise
                    // the click does nothing.
                    Vector2 mouse = new Vector2(Mouse.GetState().X, Mouse.GetState().Y);
                    bool isMousePressed = Mouse.GetState().LeftButton == ButtonState.Pressed;
                    if (nGameBtn.MouseOver(mouse) && isMousePressed)
                    {
                        if (!Method.SettingsFault)
                        {
                            g_State = GameState.GST_Game;
                            InitNewGame();
                        }
                    }
                    if (scoresBtn.MouseOver(mouse) && isMousePressed)
                    {
                        // The score rows are filled when the table is opened, so scores added
                        // since the last visit appear.
                        g_State = GameState.GST_HighScores; InitScoreTextRects();
                    }
                    if (settingsBtn.MouseOver(mouse) && isMousePressed) g_State = GameState.GST_Settings;
                    if (endBtn.MouseOver(mouse) && isMousePressed) g_State = GameState.GST_End;
                    break;
            }
            
            base.Update(gameTime);
        }

        void GameOver()
        {
            // An entry with an empty name is enough to ask whether the final score reaches the
            // table. The name is cleared for new input, and the state change is what makes Update
            // start collecting keys.
            tScore newHs;
            newHs.Name = "";
            newHs.Value = Method.Score;
            achievedHS = Scores.IsHighscore(newHs);
            playerName = "";
            g_State = GameState.GST_GameOver;
        }

        void AddKeyToPlayerName(Keys k)
        {
            // Backspace on an empty name matches none of the branches and changes nothing. Space
            // adds a blank. Numpad keys add the last character of the enum name, so NumPad7 adds
            // "7".
            if (k == Keys.Back && playerName.Length > 0)
                playerName = playerName.Substring(0, playerName.Length - 1);
            else if (k == Keys.Space)
                playerName += " ";
            else if (k >= Keys.NumPad0 && k<= Keys.NumPad9)
                playerName += k.ToString().Substring(k.ToString().Length - 1);
            else if (k >= Keys.A && k <= Keys.Z)
            {
                // Shift is read from the previous frame's state, when the released letter key was
                // still down. The letter is taken from the enum name, which is a single capital,
                // and is kept upper case or lowered.
                if (oldKS.IsKeyDown(Keys.LeftShift) || oldKS.IsKeyDown(Keys.RightShift))
                    playerName += k.ToString().ToUpper();
                else
                    playerName += k.ToString().ToLower();
            }

            // The text box is refreshed after every released key, even one that changed nothing.
            nameTR.SetText(playerName);
        }

        /// <summary>
        /// This is called when the game should draw itself.
        /// </summary>
        /// <param name="gameTime">Provides a snapshot of timing values.</param>
        protected override void Draw(GameTime gameTime)
        {
            // The game-over screen uses a dark grey clear colour and every other screen uses light
            // sky blue; the state's own background texture is then stretched over the whole client
            // area.
            if(g_State == GameState.GST_GameOver) GraphicsDevice.Clear(Color.DarkGray);
            else GraphicsDevice.Clear(Color.LightSkyBlue);
            spriteBatch.Begin();

            spriteBatch.Draw(Method.GetBackground(g_State), new Rectangle(0, 0,
                Window.ClientBounds.Width, Window.ClientBounds.Height), Color.White);

            switch (g_State)
            {
                case GameState.GST_GameOver:
                    nameTR.Draw(spriteBatch);
                    scoreTR.Draw(spriteBatch);
                    // Fireworks and the congratulation text appear only when the final score
                    // qualifies for the table; the name and score boxes are always shown.
                    if (achievedHS)
                    {
                        Texture2D txt = fireworks.GetSprite();
                        spriteBatch.Draw(txt, new Rectangle(100, 50,
                            txt.Width, txt.Height), Color.White);

                        spriteBatch.DrawString(cgFont, "Congratulations! You made it to the Top 10!", new Vector2(30, 180), Color.Black);
                    }
                    break;
                case GameState.GST_GameCollision:
                // Play, pause and collision share one drawing path, so the paused or dying scene
                // stays visible. During a collision, the current explosion slide is drawn over the
                // player's rectangle.
                case GameState.GST_Game:
                case GameState.GST_GamePause:
                    foreach (Block block in resBlocks)
                        block.Draw(spriteBatch);
                    playerChar.Draw(spriteBatch);
                    if (g_State == GameState.GST_GameCollision)
                    {
                        spriteBatch.Draw(playerDeath.GetSprite(), playerChar.Rectangle(), Color.White);
                    }
                    // While Method reports the player as followed, the fog texture is drawn over
                    // the limit element's rectangle with an orange-red tint.
                    if (Method.IsPlayerFollowed())
                    {
                        spriteBatch.Draw(fogSprites[3], Method.LimitElementRect(), new Color(255, 69, 0, MathHelper.Clamp(0, 0, 500)));
                    }
                    // One 30-by-30 life icon is drawn per remaining life along the bottom-left
                    // edge, at x = 0, 30, 60 and so on.
                    for (int i = 0; i < Method.Lives; i++)
                    {
                        Rectangle r = new Rectangle(i * 30, Method.WindowHeight - 30, 30, 30);
                        spriteBatch.Draw(lifeSprite, r, Color.White);
                    }
                    mathExprTR.Draw(spriteBatch);
                    scoreTR.Draw(spriteBatch);
                    break;
                case GameState.GST_Menu:
                    nGameBtn.Draw(spriteBatch);
                    scoresBtn.Draw(spriteBatch);
                    settingsBtn.Draw(spriteBatch);
                    endBtn.Draw(spriteBatch);
                    break;
                case GameState.GST_Settings:
                    foreach (EnumTextRect etr in settTRs) etr.Draw(spriteBatch);
                    break;
                case GameState.GST_HighScores:
                    foreach (TextRect etr in scoreTRs) etr.Draw(spriteBatch);
                    break;
            }
            
            // base.Draw runs before spriteBatch.End, so anything it draws is queued inside the
            // same open sprite batch.
            base.Draw(gameTime);
            spriteBatch.End();
        }
    }
}
