/*
 * Lists the selectable difficulty levels, ending with Diff_None after Diff_Master.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Input;

namespace MathGame
{
    enum eDifficulty
    {
        Diff_Easy,
        Diff_Medium,
        Diff_Hard,
        Diff_Master,
        Diff_None
    }
}
