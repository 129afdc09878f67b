// Stand-in for UnityArabicSupport.ArabicFixer: shapes Arabic letters into their presentation
// forms by whether the letters beside them join, and reverses the text for a left-to-right mesh.
using System;

namespace UnityArabicSupport
{
	public static class ArabicFixer
	{
		// U+0621 to U+064A in order; their forms follow each other from U+FE80 on.
		const string Letters = "ءآأؤإئابةتثجحخدذرزسشصضطظعغفقكلمنهوىي";
		// These join the letter before them but not the one after; hamza joins neither.
		const string RightJoining = "ءآأؤإاةدذرزوى";
		static bool defaultNumbers;

		public static void UseDefaultNumbers() { defaultNumbers = true; }

		public static string Fix(string text)
		{
			char[] shaped = new char[text.Length];
			for (int i = 0; i < text.Length; i++)
			{
				char c = text[i];
				if (!IsLetter(c))
				{
					shaped[i] = !defaultNumbers && c >= '0' && c <= '9' ? (char)(c - '0' + 0x0660) : c;
					continue;
				}
				bool joinsPrevious = c != 'ء' && i > 0 && JoinsNext(text[i - 1]);
				bool joinsNext = JoinsNext(c) && i + 1 < text.Length && IsLetter(text[i + 1]) && text[i + 1] != 'ء';
				// Isolated, final, initial, medial.
				int form = joinsPrevious ? (joinsNext ? 3 : 1) : (joinsNext ? 2 : 0);
				shaped[i] = (char)(FirstForm(Letters.IndexOf(c)) + form);
			}
			Array.Reverse(shaped);
			return new string(shaped);
		}

		static bool IsLetter(char c) { return Letters.IndexOf(c) >= 0; }

		static bool JoinsNext(char c) { return IsLetter(c) && RightJoining.IndexOf(c) < 0; }

		static int FirstForm(int index)
		{
			int code = 0xFE80;
			for (int i = 0; i < index; i++)
				code += Letters[i] == 'ء' ? 1 : RightJoining.IndexOf(Letters[i]) >= 0 ? 2 : 4;
			return code;
		}
	}
}
