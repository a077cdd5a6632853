/*
 * Plain data holders for pointer selection and card position, a pending message box, and video
 * clips, plus the entry point, which runs Game1 and disposes of it when Run returns.
 */
using System;

namespace Dont_Be_Nervous_Talking_To_Girls {
	class pointer {
		public int Selected;
		public int Old_Selected;
		
		public float Card_Y;
		public float Card_Target_Y;

		public Microsoft.Xna.Framework.Vector2 Position;
	}
	class error {
		public Microsoft.Xna.Framework.PlayerIndex Player;
		public bool Requested, Show;

		public IAsyncResult Result;
		public string Title, Text;
		public System.Collections.Generic.List <string> Buttons;
		public Microsoft.Xna.Framework.GamerServices.MessageBoxIcon Alert;
	}
	static class Program {
		static void Main (string [] args) {
			using (Game1 game = new Game1 ())
				game.Run ();
		}
	}
	class video {
		public Microsoft.Xna.Framework.Media.Video [] Clip;
	}
}
