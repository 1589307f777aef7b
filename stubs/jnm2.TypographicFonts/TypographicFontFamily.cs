// Stand-in for the jnm2.TypographicFonts library (no registry serves it). Lists the installed
// font families, grouped as typographic families, with the weight of each face; the list comes
// from WPF's system font collection.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Markup;
using System.Windows.Media;

namespace jnm2.TypographicFonts
{
    /// <summary>OpenType weight classes (usWeightClass).</summary>
    public enum TypographicFontWeight
    {
        Thin = 100,
        ExtraLight = 200,
        Light = 300,
        Regular = 400,
        Medium = 500,
        SemiBold = 600,
        Bold = 700,
        ExtraBold = 800,
        Black = 900
    }

    public class TypographicFont
    {
        public TypographicFontWeight Weight { get; }

        internal TypographicFont(TypographicFontWeight weight)
        {
            Weight = weight;
        }
    }

    public class TypographicFontFamily
    {
        public string Name { get; }
        public IReadOnlyList<TypographicFont> Fonts { get; }

        TypographicFontFamily(string name, IReadOnlyList<TypographicFont> fonts)
        {
            Name = name;
            Fonts = fonts;
        }

        public static IReadOnlyList<TypographicFontFamily> InstalledFamilies
        {
            get
            {
                var english = XmlLanguage.GetLanguage("en-us");
                return System.Windows.Media.Fonts.SystemFontFamilies.Select(family => new TypographicFontFamily(
                    family.FamilyNames.TryGetValue(english, out string name) ? name : family.Source,
                    family.FamilyTypefaces.Select(face => new TypographicFont(ToWeight(face.Weight.ToOpenTypeWeight()))).ToList()))
                    .ToList();
            }
        }

        // Rounds to the nearest weight class, e.g. 350 to Regular and 950 (extra black) to Black.
        static TypographicFontWeight ToWeight(int openTypeWeight)
        {
            return (TypographicFontWeight)Math.Max(100, Math.Min(900, (openTypeWeight + 50) / 100 * 100));
        }
    }
}
