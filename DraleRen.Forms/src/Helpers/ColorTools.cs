using System;
using System.Drawing;

namespace DraleRen.Forms.Helpers
{
	public class ColorTools
	{
		/// <summary>
		/// Mixes two colours: amount 0 gives from, 255 gives to, values between blend each
		/// channel (alpha too) in proportion.
		/// </summary>
		public static Color CalculateColor(Color from, Color to, int amount)
		{
			amount = Math.Max(0, Math.Min(255, amount));
			return Color.FromArgb(
				from.A + (to.A - from.A) * amount / 255,
				from.R + (to.R - from.R) * amount / 255,
				from.G + (to.G - from.G) * amount / 255,
				from.B + (to.B - from.B) * amount / 255);
		}
	}
}
