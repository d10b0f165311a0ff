/*
 * Converts lengths between millimetres and points, converts colours between RGB bytes and
 * six-digit hex text, and reads or scales image pixel sizes from files. The constants give integer
 * codes for alignment, borders and font faces and styles. The methods share no state and can be
 * called in any order.
 */
using System;
using System.Drawing;
using System.Globalization;

namespace UtilNET
{
	public static class Utilidades
	{
		public const int ALIGN_BASELINE = 7;

		public const int ALIGN_BOTTOM = 6;

		public const int ALIGN_CENTER = 1;

		public const int ALIGN_JUSTIFIED = 3;

		public const int ALIGN_JUSTIFIED_ALL = 8;

		public const int ALIGN_LEFT = 0;

		public const int ALIGN_MIDDLE = 5;

		public const int ALIGN_RIGHT = 2;

		public const int ALIGN_TOP = 4;

		public const int ALIGN_UNDEFINED = -1;

		public const int BOTTOM_BORDER = 2;

		/// <summary>
		/// BOX is 15, which is TOP_BORDER, BOTTOM_BORDER, LEFT_BORDER and RIGHT_BORDER ORed
		/// together (1|2|4|8).
		/// </summary>
		public const int BOX = 15;

		public const int LEFT_BORDER = 4;

		public const int NO_BORDER = 0;

		public const int RIGHT_BORDER = 8;

		public const int TOP_BORDER = 1;

		public const int UNDEFINED = -1;

		public const int BOLD = 1;

		public const int BOLDITALIC = 3;

		public const int COURIER = 0;

		public const int DEFAULTSIZE = 12;

		public const int HELVETICA = 1;

		public const int ITALIC = 2;

		public const int NORMAL = 0;

		public const int STRIKETHRU = 8;

		public const int SYMBOL = 3;

		public const int TIMES_ROMAN = 2;

		public const int UNDERLINE = 4;

		public const int ZAPFDINGBATS = 4;

		public static float pt_a_mm(float pt)
		{
			return (float)((double)pt * 25.4 / 72.0);
		}

		public static int mm_a_pt(float mm)
		{
			// The cast truncates toward zero, so 10 mm gives 283.46, which becomes 283.
			return (int)((double)mm * 72.0 / 25.4);
		}

		public static int mm_a_pt20(float mm)
		{
			// The divisor is 25.4/72/20, so the result is in twentieths of a point, rounded half
			// away from zero: 10 mm gives 566.93 + 0.5, which becomes 567.
			return (int)((double)mm / 0.0176388889 + ((mm > 0f) ? 0.5 : (-0.5)));
		}

		public static string RGB_a_String(byte Red, byte Green, byte Blue)
		{
			return Red.ToString("X2") + Green.ToString("X2") + Blue.ToString("X2");
		}

		public static void String_a_RGB(string strRgb, out byte Red, out byte Green, out byte Blue)
		{
			// Each channel is parsed on its own, and any failure sets only that channel to 0. For
			// example, "FF8" gives Red 255, but Substring(2,2) throws, so Green and Blue are 0.
			try
			{
				string value = strRgb.Substring(0, 2);
				Red = Byte.Parse(value, NumberStyles.AllowHexSpecifier);
			}
			catch
			{
				Red = 0;
			}
			try
			{
				string value2 = strRgb.Substring(2, 2);
				Green = Byte.Parse(value2, NumberStyles.AllowHexSpecifier);
			}
			catch
			{
				Green = 0;
			}
			try
			{
				string value3 = strRgb.Substring(4, 2);
				Blue = Byte.Parse(value3, NumberStyles.AllowHexSpecifier);
			}
			catch
			{
				Blue = 0;
			}
		}

		public static void GetSizeImage(string OriginalFile, ref float urx, ref float ury)
		{
			Image image = Image.FromFile(OriginalFile);
			urx = Convert.ToSingle(image.Width);
			ury = Convert.ToSingle(image.Height);
			image.Dispose();
		}

		public static void ResizeImage(string OriginalFile, bool OnlyResizeIfWider, int NewWidth, int MaxHeight, ref float urx, ref float ury)
		{
			Image image = Image.FromFile(OriginalFile);
			if (OnlyResizeIfWider && image.Width <= NewWidth)
			{
				NewWidth = image.Width;
			}
			// Integer arithmetic keeps the aspect ratio. For example, 800x600 with NewWidth 400
			// gives height 300; with MaxHeight 200 that is refit to 266x200.
			int NewHeight = image.Height * NewWidth / image.Width;
			if (NewHeight > MaxHeight)
			{
				NewWidth = image.Width * MaxHeight / image.Height;
				NewHeight = MaxHeight;
			}
			image.Dispose();
			urx = Convert.ToSingle(NewWidth);
			ury = Convert.ToSingle(NewHeight);
		}
	}
}
