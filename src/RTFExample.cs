/*
 * Turns an RTF stream into report content: Load hands the stream to a Reader, which parses it and
 * calls back into this object for each keyword, character and image. Characters and images go into
 * the current text block, which is created on demand from the shared pattern and given the current
 * paragraph formatting. Before content is added, CheckState copies any formatting the reader
 * marked as changed into text alignment, indents and the style used for new characters. Fonts,
 * brushes and styles are cached so equal formatting reuses one object, and some keywords close the
 * current block so later content starts a new one.
 */
using System.Collections.Generic;
using System.IO;
using Infragistics.Documents.Reports.Graphics;
using Infragistics.Documents.Reports.Report;
using Infragistics.Documents.Reports.Report.Text;
using Infragistics.Documents.Reports.RTF;
using Infragistics.Documents.Reports.Utils;
using Paragraph = Infragistics.Documents.Reports.RTF.Paragraph;

namespace UtilNET
{
	public class RTFExample : ICallback
	{
		/// <summary>
		/// Usable width in points, used to shrink wide images; it must be set before Load, because
		/// at zero any image with positive width is scaled.
		/// </summary>
		public float WidthPage;
		private Reader       _reader;
		private IContainer   _container;
		private IText        _text;
		private TextPattern  _textPattern;
		private Style        _style;
		/// <summary>
		/// Caches are filled lazily and kept for the object's lifetime, so repeated Loads reuse
		/// earlier entries.
		/// </summary>
		private Dictionary<int, Brush>      _brushHash;
		private Dictionary<FontHashKey, Font> _fontHash;
		private Dictionary<ShortStyleHashKey, Style> _styleHash;


		public RTFExample()
		{
			this._brushHash = new Dictionary<int, Brush>(25);
			this._fontHash  = new Dictionary<FontHashKey, Font>(25);
			this._styleHash = new Dictionary<ShortStyleHashKey, Style>(25);

			// Shared pattern applied to every text block this object creates.
			this._textPattern            = new TextPattern();
			this._textPattern.Margins.All = 5;
			this._textPattern.Interval    = 2;
		}

		/// <summary>
		/// Parsing runs synchronously inside Read, so every callback has finished when this
		/// returns.
		/// </summary>
		public void Load(IContainer container, FileStream stream)
		{
			this._container = container;
			this._reader    = new Reader(stream, this);

			this._reader.Read();
		}

		public void OnStart()
		{
		}

		public void OnEnd()
		{
		}

		public void OnInfo(Info info)
		{
		}

		public void OnKeyword(Keyword keyword)
		{
			// Dropping the reference ends the current block; the next OnChar or OnImage adds a
			// fresh one to the container.
			if (keyword.Symbol == 71 || keyword.Symbol == 83 || keyword.Symbol == 62)
			{
				if(this._text != null)
				{
					this._text = null;
				}
			}
		}

		public void OnChar(char ch)
		{
			// Paragraph formatting is applied here because it is per block, while character style
			// is refreshed by CheckState below.
			if (this._text == null)
			{
				this._text        = this._container.AddText();
				this._textPattern.Apply(this._text);
				this.UpdateParagraph();
			}

			this.CheckState();

			this._text.AddContent(ch, this._style);
		}

		public void OnImage(Image image, int width, int height)
		{
			this.CheckState();

			image.Preferences.Compressor = ImageCompressors.JPEG;
			float w = Converter.TwipsToPoints(width);
			float h = Converter.TwipsToPoints(height);
			// Wide images keep their aspect ratio but end up 10 points narrower than the page:
			// with WidthPage 500 and w 980, k is 2, giving w 490 and h halved.
			if (w > this.WidthPage)
			{
				float k = w / (this.WidthPage - 10);
				w /= k;
				h /= k;
			}
			if( this._text == null )
			{
				this._text        = this._container.AddText();
				this._textPattern.Apply(this._text);
				this.UpdateParagraph();
			}
			if( this._text != null )
				this._text.AddContent(image, new Size(w, h));
		}

		private void CheckState()
		{
			// The overall flag forces all four updates, then clears itself; otherwise only the
			// parts whose own flags are set are refreshed.
			if(this._reader.State.Changed)
			{
				this.UpdateDocument();
				this.UpdateSection();
				this.UpdateParagraph();
				this.UpdateCharacter();
				this._reader.State.Changed = false;
				return;
			}

			if(this._reader.State.Document.Changed)
			{
				this.UpdateDocument();
			}
			if (this._reader.State.Section.Changed)
			{
				this.UpdateSection();
			}
			if (this._reader.State.Paragraph.Changed)
			{
				this.UpdateParagraph();
			}
			if (this._reader.State.Character.Changed)
			{
				this.UpdateCharacter();
			}
		}

		private void UpdateDocument()
		{
			this._reader.State.Document.Changed = false;
		}

		private void UpdateSection()
		{
			this._reader.State.Section.Changed = false;
		}

		private void UpdateParagraph()
		{
			Paragraph paragraph = this._reader.State.Paragraph;
			if( this._text != null )
			{
				// Left is the fallback for any alignment not matched below.
				this._text.Alignment = TextAlignment.Left;
				switch (paragraph.Alignment)
				{
					case ParagraphAlignment.Left:    this._text.Alignment = TextAlignment.Left; break;
					case ParagraphAlignment.Right:   this._text.Alignment   = TextAlignment.Right; break;
					case ParagraphAlignment.Center:  this._text.Alignment = TextAlignment.Center; break;
					case ParagraphAlignment.Justify: this._text.Alignment   = TextAlignment.Justify; break;
					case ParagraphAlignment.Distrib: this._text.Alignment   = TextAlignment.Justify; break;
				}
				// RTF indents are in twips, so 720 twips becomes 36 points; negative results are
				// clamped to zero.
				this._text.Indents.First = Converter.TwipsToPoints(paragraph.FirstIndent);
				this._text.Indents.Left  = Converter.TwipsToPoints(paragraph.LeftIndent);
				this._text.Indents.Right = Converter.TwipsToPoints(paragraph.RightIndent);
				if (this._text.Indents.First < 0) this._text.Indents.First = 0;
				if (this._text.Indents.Left < 0) this._text.Indents.Left = 0;
				if (this._text.Indents.Right < 0) this._text.Indents.Right = 0;
			}

			paragraph.Changed = false;
		}

		private void UpdateCharacter()
		{
			Character character = this._reader.State.Character;
			FontStyle style     = 0;
			if (character.Bold)      style |= FontStyle.Bold;
			if (character.Italic)    style |= FontStyle.Italic;
			if (character.Underline) style |= FontStyle.Underline;

			// RTF stores font sizes in half-points, so a FontSize of 24 yields a 12 point font.
			this._style = this.GetStyle(this.GetFont(character.FontIndex, character.FontSize / 2, style), this.GetBrush(character.ColorIndex));
			character.Changed = false;
		}

		private Style GetStyle(Font font, Brush brush)
		{
			ShortStyleHashKey key = new ShortStyleHashKey(font, brush);
			if(this._styleHash.ContainsKey(key))
			{
				return this._styleHash[key];
			}

			Style r = new Style(font, brush);
			this._styleHash.Add(key, r);

			return r;
		}

		private Brush GetBrush(int index)
		{
			// An index of -1 means the character sets no colour, so the reader's default colour
			// index is used.
			if( index == -1 ) index = this._reader.DefaultColorIndex;

			if( this._brushHash.ContainsKey(index) )
			{
				return this._brushHash[index];
			}

			if( this._reader.Colors.ContainsKey(index) )
			{
				Infragistics.Documents.Reports.RTF.Color  rtfColor = this._reader.Colors[index];
				Brush  brush    = new SolidColorBrush(new Infragistics.Documents.Reports.Graphics.Color(rtfColor.R, rtfColor.G, rtfColor.B));
				this._brushHash.Add(index, brush);
				return brush;
			}

			// Indices missing from the colour table fall back to black, and that result is not
			// cached.
			return Brushes.Black;
		}

		private Font GetFont(int index, float size, FontStyle style)
		{
			if( index == -1 ) index = this._reader.DefaultFontIndex;

			string name = null;
			if( this._reader.Fonts.ContainsKey(index) )
			{
				name = this._reader.Fonts[index].Name;
			}
			// A missing or empty name, "Symbol" and "System" are all replaced by Arial, and a size
			// of zero or less becomes 12 points, so the cache key always holds a usable font.
			if (string.IsNullOrEmpty(name) || name.Equals("Symbol") || name.Equals("System")) name = "Arial";
			if (size <= 0) size = 12;

			FontHashKey key = new FontHashKey(name, size, style);
			if( this._fontHash.ContainsKey(key) )
			{
				return this._fontHash[key];
			}

			Font font = new Font(name, size, style);
			this._fontHash.Add(key, font);

			return font;
		}
	}
}
