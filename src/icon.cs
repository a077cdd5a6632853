/*
 * Groups one icon's data: a Vector2 position, a radius, and a current scale held beside a target
 * scale, with no methods.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace Dont_Be_Nervous_Talking_To_Girls
{
    class icon
    {
        public Vector2 Position;
        public float Radius;
        public float Scale, Scale_Target;
    }
}
