// Stand-in for the Xbox 360 controller (Microsoft.Xna.Framework.Input.GamePad):
// these machines have no gamepad, so pad One is the keyboard and is connected,
// and pads Two to Four are not. Enter = Start, Escape = Back, keys A B X Y =
// buttons A B X Y, L = LeftShoulder (LB), arrow keys = the DPad and the left
// thumbstick at full deflection.
using System.Collections.Generic;

namespace Microsoft.Xna.Framework.Input
{
    public static class GamePad
    {
        static readonly Dictionary<Keys, Buttons> Keymap = new Dictionary<Keys, Buttons>
        {
            { Keys.Enter, Buttons.Start },
            { Keys.Escape, Buttons.Back },
            { Keys.A, Buttons.A },
            { Keys.B, Buttons.B },
            { Keys.X, Buttons.X },
            { Keys.Y, Buttons.Y },
            { Keys.L, Buttons.LeftShoulder },
            { Keys.Up, Buttons.DPadUp },
            { Keys.Down, Buttons.DPadDown },
            { Keys.Left, Buttons.DPadLeft },
            { Keys.Right, Buttons.DPadRight }
        };

        public static GamePadState GetState(PlayerIndex playerIndex)
        {
            if (playerIndex != PlayerIndex.One) return GamePadState.Default;

            KeyboardState keyboard = Keyboard.GetState();
            List<Buttons> buttons = new List<Buttons>();
            foreach (KeyValuePair<Keys, Buttons> key in Keymap)
                if (keyboard.IsKeyDown(key.Key)) buttons.Add(key.Value);
            Vector2 stick = new Vector2(Axis(keyboard, Keys.Left, Keys.Right), Axis(keyboard, Keys.Down, Keys.Up));
            return new GamePadState(stick, Vector2.Zero, 0, 0, buttons.ToArray());
        }

        static float Axis(KeyboardState keyboard, Keys negative, Keys positive)
        {
            return (keyboard.IsKeyDown(positive) ? 1 : 0) - (keyboard.IsKeyDown(negative) ? 1 : 0);
        }
    }
}
