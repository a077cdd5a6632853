/*
 * Holds button flags, movement and zoom values; the defaults set move duration 50, Dpad speed 5,
 * LS speed 10 and a zoom timer maximum of 20.
 */
namespace Dont_Be_Nervous_Talking_To_Girls {
	class sdg {
		
		public bool A_Pressed;
		public bool B_Pressed;
		public bool Is_Zoomed;
		public int Move_Speed;
		public int Image;
		public int Move_Duration;
		public int Move_Amount;
		
		public float Zoom_Timer;
		public float Scale;
		public float Width;

		public int Duration_Max = 50;
		public int Speed_Dpad = 5;
		public int Speed_LS = 10;
		public float Zoom_Timer_Max = 20f;
	}
}
