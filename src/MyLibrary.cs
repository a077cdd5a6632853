/*
 * Angle, direction and random helpers that share one Random; angles are radians measured clockwise
 * from straight up, because y grows downward on screen.
 */
using System;

namespace Dont_Be_Nervous_Talking_To_Girls {
	static class MyMath {
		static Random randomize = new Random ();
		public static float GetAngle (Microsoft.Xna.Framework.Vector2 Vector) {
			// Passing (X, -Y) makes up (0,-1) give 0 and right (1,0) give π/2; GetVector reverses
			// this.
			return (float) Math.Atan2 (Vector.X, - Vector.Y);
		}
		public static Microsoft.Xna.Framework.Vector2 GetVector (float Angle) {
			return new Microsoft.Xna.Framework.Vector2 ((float) Math.Sin (Angle), - (float) Math.Cos (Angle));
		}
		public static Microsoft.Xna.Framework.Vector2 PointTo (Microsoft.Xna.Framework.Vector2 Source, Microsoft.Xna.Framework.Vector2 Target) {
			Target -= Source;
			Target.Normalize ();
			return Target;
		}
		public static int GetRandomInteger (int Min, int Max) {
			// Max+1 makes Max inclusive: (1, 6) yields 1 to 6.
			return randomize.Next (Min, Max + 1);
		}
		public static double GetRandomDouble () {
			return randomize.NextDouble ();
		}
		public static float Lerp (float a, float b) {
			return Microsoft.Xna.Framework.MathHelper.Lerp (a, b, (float) randomize.NextDouble ());
		}
		/// <summary>
		/// Shifts by 360 at most once, so only inputs from -360 to under 720 end up in 0 to 360.
		/// </summary>
		public static float WrapAngle360 (float angle) {
			if (angle < 0f) angle += 360f;
			if (angle >= 360f) angle -= 360f;
			return angle;
		}
		public static float Turn (float currentAngle, float desiredAngle, float turnSpeed) {
			// Wrapping takes the short way round: current 3 and desired -3 give about 0.28 rather
			// than -6, before the turnSpeed clamp.
			float a = Microsoft.Xna.Framework.MathHelper.WrapAngle (desiredAngle - currentAngle);
			a = Microsoft.Xna.Framework.MathHelper.Clamp (a, - turnSpeed, turnSpeed);
			return Microsoft.Xna.Framework.MathHelper.WrapAngle (currentAngle + a);
		}
		public static Microsoft.Xna.Framework.Color Color_Pastel () {
			// Next excludes 256, so each channel spans 128–255, giving light colours.
			return new Microsoft.Xna.Framework.Color ((byte) randomize.Next (128, 256), (byte) randomize.Next (128, 256), (byte) randomize.Next (128, 256));
		}
		public static Microsoft.Xna.Framework.Color Color_All () {
			return new Microsoft.Xna.Framework.Color ((byte) randomize.Next (0, 256), (byte) randomize.Next (0, 256), (byte) randomize.Next (0, 256));
		}
	}
}
