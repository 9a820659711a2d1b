/*
 * Checks that every font style gets its colour and size from the resources. A label switches
 * between a style's plain, offline and exclusive variants.
 */
using System;
using System.Drawing;
using NUnit.Framework;

namespace ElveZa.CoreTests
{
	[TestFixture]
	public class ConsoleStylesTests
	{
		[Test]
		public void EveryFontStyleTypeHasAFontFromTheResources()
		{
			foreach (FontStyleType style in Enum.GetValues(typeof(FontStyleType)))
			{
				if (style == FontStyleType.CustomFont)
					continue;
				// The style's int value indexes Fonts, so the enum's order must match the array's
				// order.
				ConsoleFontDef def = ConsoleStyles.Fonts[(int)style];
				// A missing resource string gives 12pt GreenYellow text.
				Assert.AreNotEqual(Color.GreenYellow.ToArgb(), def.color.ToArgb(), style.ToString());
				// The check rests on 12 points being the size a missing resource gives, so a real
				// entry must differ from it.
				Assert.AreNotEqual(12.0f, def.fontSize, style.ToString());
				using (Font f = ConsoleStyles.GetFont(style))
					Assert.AreEqual(def.fontSize, f.SizeInPoints, 0.01, style.ToString());
			}
		}

		[Test]
		public void OfflineAndExclusiveLabelsTakeTheirVariantFonts()
		{
			using (ConsoleLabel label = new ConsoleLabel())
			{
				label.ConsoleFontStyle = FontStyleType.WritableParameter;
				Assert.AreEqual(ConsoleStyles.Fonts[(int)FontStyleType.WritableParameter].color, label.ForeColor);

				label.Offline = true;
				Assert.AreEqual(ConsoleStyles.Fonts[(int)FontStyleType.WritableParameterOffline].color, label.ForeColor);

				// Offline is cleared first, so only the exclusive variant decides the colour.
				label.Offline = false;
				label.Exclusive = true;
				Assert.AreEqual(ConsoleStyles.Fonts[(int)FontStyleType.WritableParameterExclusive].color, label.ForeColor);
			}
		}
	}
}
