/*
 * Tests the game through one started Game1 shared by every test, reading its private fields by
 * reflection and driving the static Method class directly. Method's score, lives and timer state
 * outlives each test, so tests that use it first call InitConstants with the started game and then
 * reset what they check.
 */
using System.Collections.Generic;
using System.Reflection;
using Microsoft.Xna.Framework.Graphics;
using Xunit;

namespace MathGame.Tests
{
    public class GameTests
    {
        /// <summary>
        /// GetField returns null for a renamed field, so the test then fails with a
        /// NullReferenceException instead of an assertion.
        /// </summary>
        static T Field<T>(Game1 game, string name)
        {
            return (T)typeof(Game1).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(game);
        }

        [Fact]
        public void StartOpensOnTheNameScreenWithTheScoreToEnter()
        {
            Game1 game = TestGame.Started;

            Assert.Equal(GameState.GST_GameOver, Field<GameState>(game, "g_State"));
            Assert.True(Field<bool>(game, "achievedHS"));
            Assert.Equal(800, Method.WindowWidth);
        }

        [Fact]
        public void NewGameShowsAnExpressionAndFiveBlocksOnlyOneHoldingItsValue()
        {
            Game1 game = TestGame.Started;
            game.UpdateGameDifficulty();

            game.InitNewGame();

            // The expected answer is the generated expression evaluated with '.' as separator;
            // exactly one of the five blocks must equal it by exact double comparison, and
            // PosCorrResult must index that block.
            double answer = new MathParser('.').Parse(Field<string>(game, "mathExpr"), false);
            List<Block> blocks = Field<List<Block>>(game, "resBlocks");
            Assert.Equal(5, blocks.Count);
            Assert.Single(blocks, b => b.Value == answer);
            Assert.Equal(answer, blocks[Field<int>(game, "PosCorrResult")].Value);
        }

        [Fact]
        public void EachRightAnswerScoresTenAndTheThirdLostLifeEndsTheGame()
        {
            Method.InitConstants(TestGame.Started);
            Method.ResetGameConstants();

            // Two calls give 20, so each adds 10; from three lives, DecreaseLives returns true
            // going to 2 and to 1, and false on reaching 0.
            Method.IncreaseScore();
            Method.IncreaseScore();

            Assert.Equal(20, Method.Score);
            Assert.Equal(3, Method.Lives);
            Assert.True(Method.DecreaseLives());
            Assert.True(Method.DecreaseLives());
            Assert.False(Method.DecreaseLives());
        }

        [Fact]
        public void ChaseAreaGrowsFromNothingToTheBlocksAsTheTimeRunsOut()
        {
            Method.InitConstants(TestGame.Started);
            Method.UpdateGameDifficulty(eDifficulty.Diff_Easy);
            Method.ResetLimitTimer();

            // On Easy the chase area is still empty at 15000 ms, covers half of BlocksPosX with
            // the player followed at 22500 ms, and spans BlocksPosX and the full window height at
            // 30000 ms.
            Method.UpdateLimitTimer(15000);
            Assert.False(Method.IsPlayerFollowed());
            Assert.Equal(0, Method.LimitElementRect().Width);

            Method.UpdateLimitTimer(7500);
            Assert.True(Method.IsPlayerFollowed());
            Assert.Equal(Method.BlocksPosX / 2, Method.LimitElementRect().Width);

            Method.UpdateLimitTimer(7500);
            Assert.Equal(Method.BlocksPosX, Method.LimitElementRect().Width);
            Assert.Equal(Method.WindowHeight, Method.LimitElementRect().Height);
        }

        [Fact]
        public void AnimationShowsEachSlideForItsTimeAndLoops()
        {
            Texture2D first = TestGame.Started.Content.Load<Texture2D>("expl1");
            Texture2D second = TestGame.Started.Content.Load<Texture2D>("expl2");
            Animation animation = new Animation();
            animation.AddSlide(new AnimSlide(first, 100));
            animation.AddSlide(new AnimSlide(second, 200));

            // With slides of 100 and 200 ms, the sprite changes at exactly 100 ms and wraps to the
            // first at 300; after Reset, even a zero-length update shows the first slide.
            animation.Update(99);
            Assert.Same(first, animation.GetSprite());
            animation.Update(1);
            Assert.Same(second, animation.GetSprite());
            animation.Update(200);
            Assert.Same(first, animation.GetSprite());
            animation.Update(150);
            animation.Reset();
            animation.Update(0);
            Assert.Same(first, animation.GetSprite());
        }
    }
}
