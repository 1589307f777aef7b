using System;
using System.Drawing;
using System.ComponentModel;
using System.Xml.Serialization;

namespace BelraFen {
	/// <summary>
	/// Custom class for defining text profiles.
	/// </summary>
	[Serializable]
	public class FormatProfil {
		string _name;

		[XmlAttribute(AttributeName = "Name")]
		public String name {
			get { return _name; }
			set { _name = value; }
		}

		[XmlElement("BackgroundColor")]
		public string backgroundColorHtml {
			// Colours are stored as HTML strings so XmlSerializer can write them; a named colour
			// such as White is written by name, not as #RRGGBB.
			get { return System.Drawing.ColorTranslator.ToHtml(this.backgroundColor); }
			// FromHtml throws on text it cannot parse, so a malformed stored value fails the whole
			// deserialization.
			set { this.backgroundColor = System.Drawing.ColorTranslator.FromHtml(value); }
		}

		[XmlElement("TextColor")]
		public string textColorHtml {
			get { return System.Drawing.ColorTranslator.ToHtml(this.textColor); }
			set { this.textColor = System.Drawing.ColorTranslator.FromHtml(value); }
		}

		[XmlElement("Font")]
		public string fontHtml {
			get {
				// The Font converter gives a text form like "Arial, 12pt" that round-trips through
				// ConvertFromInvariantString, whatever the UI culture at save and load.
				TypeConverter converter = TypeDescriptor.GetConverter(typeof(Font));
				return converter.ConvertToInvariantString(this.font);
			}
			set {
				TypeConverter converter = TypeDescriptor.GetConverter(typeof(Font));
				// The "as" cast leaves font null if conversion yields no Font, and
				// ConvertFromInvariantString throws on unparsable text.
				font = converter.ConvertFromInvariantString(value) as Font;
			}
		}

		[XmlElement("Linespacing")]
		public float linespacing { get; set; }

		/// <summary>
		/// Skipped by XmlSerializer; the value travels through the HTML string property instead.
		/// </summary>
		[XmlIgnore]
		public Color backgroundColor { get; set; }

		[XmlIgnore]
		public Color textColor { get; set; }

		[XmlIgnore]
		public Font font { get; set; }


		/// <summary>
		/// Print preset profile constructor
		/// </summary>
		/// <param name="name">Preset name displayed in menu</param>
		/// <param name="backgroundColor">background color</param>
		/// <param name="textColor">text color</param>
		/// <param name="font">font type</param>
		/// <param name="linespacing">line spacing, for example 0.9</param>
		public FormatProfil(String name, Color backgroundColor, Color textColor, Font font, float linespacing) {
			this.name = name;
			this.backgroundColor = backgroundColor;
			this.textColor = textColor;
			this.font = font;
			this.linespacing = linespacing;
		}

		/// <summary>empty constructor, defaults</summary>
		public FormatProfil() {
			this.name = GlobalStrings.FormatProfil_DefaultName;
			this.backgroundColor = System.Drawing.Color.White;
			this.textColor = System.Drawing.Color.Black;
			this.font = SystemFonts.DefaultFont;
			this.linespacing = 1f;
		}
	}
}
