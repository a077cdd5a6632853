/*
 * Phone state: stage, a counter with default limit 300, two numbers and ten digits.
 */
namespace Dont_Be_Nervous_Talking_To_Girls {
	class phone {
		public bool Active;

		public int Stage, Counter, Counter_Max = 300;
		public string Her_Number, My_Number;
		public int [] Digits = new int [10];
	}
}
