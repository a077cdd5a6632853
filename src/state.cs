/*
 * Names seven states, numbered from zero in order, so Load is the default value.
 */
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace Dont_Be_Nervous_Talking_To_Girls
{
    enum state
    {
        Load,
        Title,
        Play,
        Help,
        SDG,
        Splash,
        Map
    }
}
