/*
 * Holds the array of clip entries for one girl.
 */
namespace Dont_Be_Nervous_Talking_To_Girls {
	class girl {
		public clip [] Clip;
	}
}
