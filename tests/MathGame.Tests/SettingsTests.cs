/*
 * Tests the static settings list and the expression generator that reads it. The constructor
 * deletes settings.dat and rebuilds the list, so each test starts from the defaults; persistence
 * tests write the file themselves or through SavePrms and reload it before asserting.
 */
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Microsoft.Xna.Framework.Input;
using Xunit;

namespace MathGame.Tests
{
    public class SettingsTests
    {
        public SettingsTests()
        {
            TestGame.ClearFiles();
            ParameterList.InitPrmList();
        }

        /// <summary>
        /// Sends one mouse update at (40, 15) with only the left button varying and 16 ms elapsed.
        /// </summary>
        static void Click(EnumTextRect entry, ButtonState left)
        {
            entry.Update(new MouseState(40, 15, 0, left, ButtonState.Released, ButtonState.Released,
                ButtonState.Released, ButtonState.Released), 16);
        }

        [Fact]
        public void DefaultsAreAddingAndSubtractingForBeginners()
        {
            Assert.Equal("Yes", ParameterList.Prm("S_MathExp_UsePlus").GetValue());
            Assert.Equal("Yes", ParameterList.Prm("S_MathExp_UseMinus").GetValue());
            Assert.Equal("No", ParameterList.Prm("S_MathExp_UseMulti").GetValue());
            Assert.Equal("No", ParameterList.Prm("S_MathExp_UseDivision").GetValue());
            Assert.Equal("Beginner", ParameterList.Prm("S_Difficulty").GetValue());
        }

        [Fact]
        public void ClickingAnEntryCyclesItsValueBackToTheFirst()
        {
            UsrPrm difficulty = ParameterList.Prm("S_Difficulty");
            EnumTextRect entry = new EnumTextRect(null, null, difficulty);
            entry.Init(30, 10, 300, 20, default, default, eJustification.J_CENTER);

            string[] seen = new string[4];
            for (int i = 0; i < 4; i++)
            {
                // A press followed by a release advances the value one step; four steps go through
                // all four difficulties and wrap back to Beginner.
                Click(entry, ButtonState.Pressed);
                Click(entry, ButtonState.Released);
                seen[i] = (string)difficulty.GetValue();
            }

            Assert.Equal(new[] { "Rookie", "Advanced", "Expert", "Beginner" }, seen);
        }

        [Fact]
        public void SavedSettingsAreReadBackOnTheNextStart()
        {
            // SetValue takes an index into the value list: difficulty 2 gives Advanced, and for
            // the yes/no settings 0 gives No and 1 gives Yes.
            ParameterList.Prm("S_Difficulty").SetValue(2);
            ParameterList.Prm("S_MathExp_UsePlus").SetValue(0);
            ParameterList.Prm("S_MathExp_UseDivision").SetValue(1);

            ParameterList.SavePrms();
            // Rebuilding the list after SavePrms must pick up the saved values from settings.dat
            // instead of the defaults.
            ParameterList.InitPrmList();

            Assert.Equal("Advanced", ParameterList.Prm("S_Difficulty").GetValue());
            Assert.Equal("No", ParameterList.Prm("S_MathExp_UsePlus").GetValue());
            Assert.Equal("Yes", ParameterList.Prm("S_MathExp_UseDivision").GetValue());
        }

        [Fact]
        public void ADecimalIsReadWithADotAndUnreadableValuesLeaveTheSettingAsItWas()
        {
            ParameterList.AddDoublePrm("S_Speed", "Speed", 0, 1, 10, 0, 3);
            // Lines have the form name = value, and 1.5 written with a dot must read as 1.5.
            File.WriteAllLines("settings.dat", new[] { "S_Speed = 1.5", "S_MathExp_UsePlus = Yes" });
            ParameterList.LoadPrms();

            Assert.Equal(1.5, ParameterList.Prm("S_Speed").GetValue());
            Assert.Equal("Yes", ParameterList.Prm("S_MathExp_UsePlus").GetValue());

            // A value that does not parse as a number leaves S_Speed at the 1.5 loaded before.
            File.WriteAllLines("settings.dat", new[] { "S_Speed = fast" });
            ParameterList.LoadPrms();

            Assert.Equal(1.5, ParameterList.Prm("S_Speed").GetValue());
        }

        [Fact]
        public void ExpressionsUseOnlyTheEnabledOperatorsAndNoneIsASettingsFault()
        {
            ParameterList.Prm("S_MathExp_UsePlus").SetValue(0);
            ParameterList.Prm("S_MathExp_UseMinus").SetValue(0);
            ParameterList.Prm("S_MathExp_UseMulti").SetValue(1);
            // With only multiplication enabled, each of 50 expressions may contain only digits,
            // '*' and parentheses.
            ExpressionGenerator generator = new ExpressionGenerator();

            for (int i = 0; i < 50; i++)
                Assert.Matches(@"^[0-9*()]+$", generator.GenerateExpression(9, true));

            ParameterList.Prm("S_MathExp_UseMulti").SetValue(0);
            // SetUsedOperators takes the settings as they are when called, so turning
            // multiplication off too leaves no operator and it returns 0.
            Assert.Equal(0, generator.SetUsedOperators());
        }

        [Fact]
        public void WithAddingAloneTheRightAnswerIsTheSumOfTheNumbers()
        {
            // Multiplication and division are off by default, so only addition remains and the
            // parsed result must equal the sum of every digit run; the sums are whole numbers, so
            // exact comparison holds.
            ParameterList.Prm("S_MathExp_UseMinus").SetValue(0);
            ExpressionGenerator generator = new ExpressionGenerator();

            string expression = generator.GenerateExpression(9, true);

            double sum = Regex.Matches(expression, "[0-9]+").Sum(m => double.Parse(m.Value));
            Assert.Equal(sum, new MathParser('.').Parse(expression, false));
        }
    }
}
