/*
 * Builds random arithmetic expression strings. Settings choose which of the four operators may
 * appear, and a difficulty level sets the allowed token count and number range. GenerateExpression
 * alternates numbers and operators, sometimes replacing a run with one bracketed sub-expression
 * from a recursive call. GenerateNumber supplies each operand, with a fractional part at Hard and
 * Master.
 */
#region Using Statements
using System;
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
    class ExpressionGenerator
    {
        private Random rnd;
        eDifficulty difLvl;
        private bool allowDec;
        private int maxChars;
        private int minChars;
        private int minNumber;
        private int maxNumber;
        private List<char> operators;

        public ExpressionGenerator()
        {
            // Starting at Diff_None keeps the early return in ChangeDifficulty from skipping the
            // first Easy setup.
            difLvl = eDifficulty.Diff_None;
            operators = new List<char>();
            ChangeDifficulty(eDifficulty.Diff_Easy);
            SetUsedOperators();
            rnd = new Random();
        }
        //visszatkkel hogy hány operátort használ
        public int SetUsedOperators()
        {
            int i = 0;
            operators.Clear();
            // Each flag is read as a string and counts only when it equals "Yes"; the list is
            // rebuilt from scratch, so enabled operators always keep the order + - * /.
            if ((string)ParameterList.Prm("S_MathExp_UsePlus").GetValue() == "Yes")
            {
                operators.Add('+');
                i++;
            }
            if ((string)ParameterList.Prm("S_MathExp_UseMinus").GetValue() == "Yes")
            {
                operators.Add('-');
                i++;
            }
            if ((string)ParameterList.Prm("S_MathExp_UseMulti").GetValue() == "Yes")
            {
                operators.Add('*');
                i++;
            }
            if ((string)ParameterList.Prm("S_MathExp_UseDivision").GetValue() == "Yes")
            {
                operators.Add('/');
                i++;
            }
            return i;
        }

        public void ChangeDifficulty(eDifficulty difLvl)
        {
            // Asking for the current level again leaves the limits untouched.
            if (this.difLvl == difLvl) return;

            this.difLvl = difLvl;
            switch(difLvl)
            {
                case eDifficulty.Diff_Easy: minChars = 5; maxChars = 15; minNumber = 2; maxNumber = 20; allowDec = false; break;
                case eDifficulty.Diff_Medium: minChars = 7; maxChars = 17; minNumber = 10; maxNumber = 30; allowDec = false; break;
                case eDifficulty.Diff_Hard: minChars = 9; maxChars = 19; minNumber = 7; maxNumber = 40; allowDec = true; break;
                case eDifficulty.Diff_Master: minChars = 11; maxChars = 21; minNumber = 1; maxNumber = 100; allowDec = true; break;
            }
        }
    
        //kifejezés generálása adott hosszban, zárójelek engedélyével
        public string GenerateExpression(int length, bool allowBrackets)
        {
            int nValasztott;
            // Length counts token slots, and a length outside the current level's range returns an
            // empty string.
            if (length > maxChars || length < minChars) return ""; //hülyeség

            string result = "";
            for (int i = 0; i < length; i++)
            {
                if (i % 2 == 0) //páros
                {
                    nValasztott = rnd.Next(101);
                    // Next(101) yields 0 to 100, and 21 of those values are multiples of five, so
                    // about a fifth of number slots try a bracket.
                    if (nValasztott % 5 == 0 && allowBrackets)
                    {
                        if (length - i < minChars)                          //legrövidebb minta hossza
                        {
                            result += GenerateNumber().ToString();
                        }
                        else
                        {
                            // The upper bound is exclusive, and the result is made odd so the
                            // sub-expression starts and ends with a number. For example, on Easy
                            // with length 15 and i 4, Next(5, 11) might give 8, trimmed to 7; i
                            // jumps to 10, and the loop increment lands on operator slot 11.
                            int zarojelHossz = rnd.Next(minChars, length - i);
                            if (zarojelHossz % 2 == 0) zarojelHossz--;
                            // Only one bracket is made per expression, and the nested call gets
                            // false, so brackets never nest.
                            allowBrackets = false;
                            i += zarojelHossz - 1;
                            result += "(" + GenerateExpression(zarojelHossz, false) + ")";
                        }
                    }
                    else
                    {
                        result += GenerateNumber().ToString();
                    }
                }
                else
                {
                    nValasztott = rnd.Next(101);
                    for (int j = 0; j < operators.Count; j++)
                    {
                        // Picks operators[n % Count]; with no operators enabled the loop body
                        // never runs and no operator is added.
                        if (nValasztott % operators.Count == j)
                        {
                            result += operators[j];
                            break;
                        }
                    }
                }
            }
            // A bracket jump or an even length can leave an operator in the last slot; one
            // trailing operator is stripped here.
            for (int i = 0; i < operators.Count; i++)
            {
                if (result.EndsWith(operators[i].ToString()))
                {
                    result = result.Remove(result.Length - 1,1);
                    break;
                }
            }
            return result;
        }

        private double GenerateNumber()
        {
            // The upper bound is exclusive, so Easy draws 2 to 19; when decimals are allowed, a
            // value in [0, 1) is then added or subtracted.
            double result = rnd.Next(minNumber, maxNumber);
            if (allowDec)
            {
                if (rnd.Next(101) % 2 == 0) result -= rnd.NextDouble();
                else result += rnd.NextDouble();
            }

            return result;
        }
    }
}
