/*
 * Holds a talk line, two options with int responses, and a minigame question with four answers.
 */
namespace Dont_Be_Nervous_Talking_To_Girls {
	class clip {
		public int Response_A, Response_B;
		public string Option_A, Option_B, Talk;	

		public string
		Minigame_Question,
		Minigame_Answer_A,
		Minigame_Answer_B,
		Minigame_Answer_X,
		Minigame_Answer_Y;
	}
}
