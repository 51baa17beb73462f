/*
 * Builds HTML output and inline CSS text for the navigator controls, sending every write either to
 * the inherited writer o or to an internal StringBuilder, depending on BufferOutput. The indent
 * and outdent overrides move a shared nesting level that wi turns into leading indent characters,
 * so iw output reflects how deep the caller has nested. The style helpers turn a Style, its font,
 * margin and padding into CSS declarations, with colors formatted by tohex or the overridable
 * writeColor. Callers set BufferOutput before writing and read the accumulated text with
 * GetBufferOutput.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Drawing;
using System.IO;
using System.Text;

using Infragistics.WebUI.Shared;

namespace Infragistics.WebUI.UltraWebNavigator
{
    public abstract class RendererBase : Infragistics.WebUI.Shared.RendererBase
    {
        /// <summary>
        /// Current nesting depth, raised by indent and lowered by outdent; wi writes one indent
        /// character per level, so a depth of zero or less writes none.
        /// </summary>
        internal int _level = 0;
        /// <summary>
        /// Pixels added per nesting level by writeMargin(int); the default of 3 gives 12px at level
        /// 4.
        /// </summary>
        private int indentation = 3;

        public RendererBase()
            : base()
        { 
        }

        /// <summary>
        /// Pixel step for writeMargin(int); any value of zero or less makes that method return an
        /// empty string.
        /// </summary>
        public int Indentation
        {
            get 
            {
                return this.indentation;
            }
            set
            {
                this.indentation = value;
            }
        }


        #region Indentation helper methods

        protected override void indent()
        {
            // Each indent must be paired with an outdent, or every later iw line is indented one
            // step too far.
            this._level++;
        }

        protected override void outdent()
        {
            this._level--;
        }


        #endregion

        #region Private Variables
        /// <summary>
        /// Accumulates output while bufferOutput is true; nothing here clears it, so it keeps every
        /// buffered write since the renderer was created.
        /// </summary>
        private StringBuilder buffer = new StringBuilder();
        private bool bufferOutput	= false;

        #endregion

        #region Override methods and Private methods
        /// <summary>
        /// Switching this mid-render splits the markup, with earlier text on the writer and later
        /// text in the buffer, or the other way round.
        /// </summary>
        internal bool BufferOutput
        {
            get 
            {
                return bufferOutput;
            }
            set
            {
                bufferOutput = value;
            }
        }

        /// <summary>
        /// Returns all buffered text so far, including text from earlier buffered passes, because
        /// the buffer is never reset here.
        /// </summary>
        internal string GetBufferOutput()
        {
            return buffer.ToString();
        }

        protected override void iw(string t)
        {
            // Indentation goes through the same buffer-or-writer choice, so it always lands in the
            // same place as the text that follows it.
            this.wi();
			
            if(this.bufferOutput) 
            {
                this.buffer.Append(t);
            } 
            else 
            {
                this.o.Write(t);
            }
        }

        /// <summary>
        /// Writes the text as is, with no indentation and no line break.
        /// </summary>
        protected override void w(string t)
        {
            if(this.bufferOutput) 
            {
                this.buffer.Append(t);
            } 
            else 
            {
                this.o.Write(t);
            }
        }

        protected override void wl(string t)
        {
            // The text and the newLine member are written as two separate appends to the same
            // target.
            if(this.bufferOutput) 
            {
                this.buffer.Append(t);
                this.buffer.Append(newLine);
            } 
            else 
            {
                this.o.Write(t);
                this.o.Write(newLine);
            }
        }

        /// <summary>
        /// Writes only the newLine member, to end a line that was started with iw or w.
        /// </summary>
        protected override void wl()
        {
            if(this.bufferOutput) 
            {
                this.buffer.Append(newLine);
            } 
            else 
            {
                this.o.Write(newLine);
            }
        }

        protected override void wi()
        {
            // Writes inchar _level times; for example, with _level 3 it emits three indent
            // characters before the text.
            for(int i = 0; i < this._level; i++) 
            {
                if(this.bufferOutput) 
                {
                    this.buffer.Append(inchar);
                } 
                else 
                {
                    this.o.Write(inchar);
                }
            }
        }

        /// <summary>
        /// Turns a nesting level into a left margin: level 4 with Indentation 3 gives t = 12 and
        /// returns "margin-left:12px;".
        /// </summary>
        internal string writeMargin(int level)
        {
            int t = level * this.Indentation;

            StringBuilder sb = new StringBuilder();

            // The product is computed even when it is unused; a zero or negative Indentation
            // yields an empty string rather than a zero or negative margin.
            if (this.Indentation > 0)
            {
                sb.Append("margin-left:");
                sb.Append(t.ToString());
                sb.Append("px;");
            }

            return sb.ToString();
        }

        /// <summary>
        /// This method returns a string of raw CSS values based on the attributes of the param style.
        /// </summary>
        /// <param name="style">The style to extract information from.</param>
        /// <param name="newLine">The newline string appended after each rule.</param>
        /// <param name="imageDirectory">The default location of images.</param>
        /// <returns>string</returns>
        internal string writeStyles(Infragistics.WebUI.Shared.Style style, string newLine, string imageDirectory)
        {
            System.Text.StringBuilder sb = new StringBuilder();
            if (style == null)
            {
                // A null style gives an empty string, so callers can append the result without
                // checking.
                return sb.ToString();
            }
            // The declarations are emitted in a fixed order: font, background, border color, text
            // color, border style and width, per-side border details, size, margin, padding,
            // cursor, background image, then custom rules.
            sb.Append(this.writeFont(style.Font, newLine));

            if (style.BackColor != Color.Empty)
            {
                string color;
                // System colors also report IsKnownColor, so this test has to come first to send
                // them to the hex branch, which writes their current RGB value instead of a name.
                if (style.BackColor.IsSystemColor)
                {
                    color = "#" + this.tohex(style.BackColor.ToArgb());
                }
                else if (style.BackColor.IsKnownColor)
                {
                    color = style.BackColor.ToKnownColor().ToString();
                    if (color == "LightGray") // IE and Netscape differ on spelling of LightGrey vs LightGray.
                        color = "LightGrey";
                }
                else
                {
                    color = "#" + this.tohex(style.BackColor.ToArgb());
                }
                sb.Append(" background:");
                sb.Append(color);
                sb.Append(";");
                sb.Append(newLine);
            }

            if (style.BorderColor != Color.Empty)
            {
                // tohex keeps only the low 24 bits, so alpha is dropped and the color is written
                // as six hex digits after the "#".
                string sBorderColor = this.tohex(style.BorderColor.ToArgb());
                sb.Append(" border-color:#");
                sb.Append(sBorderColor);
                sb.Append(";");
                sb.Append(newLine);
            }

            if (style.ForeColor != Color.Empty)
            {
                string sForeColor = this.tohex(style.ForeColor.ToArgb());
                sb.Append(" color:#");
                sb.Append(sForeColor);
                sb.Append(";");
                sb.Append(newLine);
            }

            if (style.BorderStyle != BorderStyle.NotSet)
            {
                string sBorderStyle = base.borderStyleToString(style.BorderStyle);
                sb.Append(" border-style:");
                sb.Append(sBorderStyle);
                sb.Append(";");
                sb.Append(newLine);
            }

            if (style.BorderWidth != System.Web.UI.WebControls.Unit.Empty)
            {
                sb.Append(" border-width:");
                sb.Append(style.BorderWidth.ToString());
                sb.Append(";");
                sb.Append(newLine);
            }

            if (style.HasBorderDetails)
            {
                // Per-side colors that are empty or transparent are skipped; the others are
                // formatted by writeColor, and, unlike the rules above, they carry no leading
                // space and no newLine.
                if (!(style.BorderDetails.ColorLeft.IsEmpty) && !(style.BorderDetails.ColorLeft.Equals(Color.Transparent)))
                {
                    string sBorderColor = this.writeColor(style.BorderDetails.ColorLeft);
                    sb.Append("border-left-color:");
                    sb.Append(sBorderColor);
                    sb.Append(";");
                }
            }

            if (style.HasBorderDetails)
            {
                if (!(style.BorderDetails.ColorTop.IsEmpty) && !(style.BorderDetails.ColorTop.Equals(Color.Transparent)))
                {
                    string sBorderColor = this.writeColor(style.BorderDetails.ColorTop);
                    sb.Append("border-top-color:");
                    sb.Append(sBorderColor);
                    sb.Append(";");
                }
            }

            if (style.HasBorderDetails)
            {
                if (!(style.BorderDetails.ColorRight.IsEmpty) && !(style.BorderDetails.ColorRight.Equals(Color.Transparent)))
                {
                    string sBorderColor = this.writeColor(style.BorderDetails.ColorRight);
                    sb.Append("border-right-color:");
                    sb.Append(sBorderColor);
                    sb.Append(";");
                }
            }

            if (style.HasBorderDetails)
            {
                if (!(style.BorderDetails.ColorBottom.IsEmpty) && !(style.BorderDetails.ColorBottom.Equals(Color.Transparent)))
                {
                    string sBorderColor = this.writeColor(style.BorderDetails.ColorBottom);
                    sb.Append("border-bottom-color:");
                    sb.Append(sBorderColor);
                    sb.Append(";");
                }
            }

            // Per-side widths are written only when set, using the Unit's own string form, for
            // example "border-left-width:2px;".
            if (style.HasBorderDetails)
            {
                if (!style.BorderDetails.WidthLeft.IsEmpty)
                {
                    sb.Append("border-left-width:");
                    sb.Append(style.BorderDetails.WidthLeft.ToString());
                    sb.Append(";");
                }
            }

            if (style.HasBorderDetails)
            {
                if (!style.BorderDetails.WidthTop.IsEmpty)
                {
                    sb.Append("border-top-width:");
                    sb.Append(style.BorderDetails.WidthTop.ToString());
                    sb.Append(";");
                }
            }

            if (style.HasBorderDetails)
            {
                if (!style.BorderDetails.WidthRight.IsEmpty)
                {
                    sb.Append("border-right-width:");
                    sb.Append(style.BorderDetails.WidthRight.ToString());
                    sb.Append(";");
                }
            }

            if (style.HasBorderDetails)
            {
                if (!style.BorderDetails.WidthBottom.IsEmpty)
                {
                    sb.Append("border-bottom-width:");
                    sb.Append(style.BorderDetails.WidthBottom.ToString());
                    sb.Append(";");
                }
            }

            if (style.Width != System.Web.UI.WebControls.Unit.Empty)
            {
                sb.Append(" width:");
                sb.Append(style.Width.ToString());
                sb.Append(";");
                sb.Append(newLine);
            }

            if (style.Height != System.Web.UI.WebControls.Unit.Empty)
            {
                sb.Append(" height:");
                sb.Append(style.Height.ToString());
                sb.Append(";");
                sb.Append(newLine);
            }

            // Margin and padding are written as shorthand rules with all four sides and no
            // trailing newLine.
            sb.Append(this.writeMargin(style.Margin));

            sb.Append(this.writePadding(style.Padding));

            if (style.Cursor != Cursors.Auto)
            {
                if (style.Cursor == Cursors.Hand)
                {
                    // browsers that do not support 'hand' need 'pointer'
                    sb.Append( " cursor:pointer;");
                }
                // For Hand this follows the pointer rule, so browsers that accept the later value
                // use it and the others keep pointer.
                sb.Append(" cursor:");
                sb.Append(style.Cursor.ToString());
                sb.Append(";");
                sb.Append(newLine);
            }

            if ((style.BackgroundImage != null) && (style.BackgroundImage.Length > 0))
            {
                sb.Append(" background-image:url(");
                // The image directory is prepended only to a bare file name: with "images/" and
                // "bg.gif" the rule becomes url(images/bg.gif), while "icons/bg.gif" is left
                // unchanged; nothing is inserted between the two, so the directory must end with
                // its own separator.
                if ((imageDirectory != null) && (imageDirectory.Length > 0) && (style.BackgroundImage.IndexOf(Path.DirectorySeparatorChar) == -1) && (style.BackgroundImage.IndexOf("/") == -1))
                {
                    sb.Append(imageDirectory);
                }
                sb.Append(style.BackgroundImage);
                sb.Append(");");
                sb.Append(newLine);
            }

            if ((style.CustomRules != null) && (style.CustomRules.Length > 0))
            {
                // split on semicolon
                char[] seps = { ';' };
                // Each piece becomes its own declaration; for example, "color:red;top:0" yields "
                // color:red;" and " top:0;", while a trailing semicolon adds one more empty piece,
                // which is written as " ;".
                string[] decl = style.CustomRules.Split(seps);

                for (int i = 0; i < decl.Length; i++)
                {
                    sb.Append(" ");
                    sb.Append(decl[i]);
                    sb.Append(";");
                    sb.Append(newLine);
                }
            }

            return sb.ToString();
        } 

        /// <summary>
        /// Returns an empty string for a null or empty margin; otherwise it writes the sides in CSS
        /// shorthand order, top, right, bottom, left.
        /// </summary>
        internal string writeMargin(Margin margin)
        {
            if (margin == null)
            {
                return "";
            }

            if (margin.IsEmpty())
            {
                return "";
            }

            System.Text.StringBuilder sb = new StringBuilder();

            sb.Append(" margin:");

            // An unset side is written as 0 so the four positions stay aligned; Top 5px and Left
            // 2px give " margin:5px 0 0 2px ;".
            if (margin.Top != Unit.Empty)
            {
                sb.Append(margin.Top.ToString());
                sb.Append(" ");
            }
            else
            {
                sb.Append("0 ");
            }
            if (margin.Right != Unit.Empty)
            {
                sb.Append(margin.Right.ToString());
                sb.Append(" ");
            }
            else
            {
                sb.Append("0 ");
            }
            if (margin.Bottom != Unit.Empty)
            {
                sb.Append(margin.Bottom.ToString());
                sb.Append(" ");
            }
            else
            {
                sb.Append("0 ");
            }
            if (margin.Left != Unit.Empty)
            {
                sb.Append(margin.Left.ToString());
                sb.Append(" ");
            }
            else
            {
                sb.Append("0 ");
            }

            sb.Append(";");

            return sb.ToString();
        }
        
        /// <summary>
        /// Mirrors writeMargin for padding: null or empty gives "", and unset sides are written as
        /// 0 in top, right, bottom, left order.
        /// </summary>
        internal string writePadding(Padding padding)
        {
            System.Text.StringBuilder sb = new StringBuilder();

            if (padding == null)
            {
                return "";
            }
            if (padding.IsEmpty())
            {
                return "";
            }


            sb.Append(" padding:");

            if (padding.Top != Unit.Empty)
            {
                sb.Append(padding.Top.ToString());
                sb.Append(" ");
            }
            else
            {
                sb.Append("0 ");
            }
            if (padding.Right != Unit.Empty)
            {
                sb.Append(padding.Right.ToString());
                sb.Append(" ");
            }
            else
            {
                sb.Append("0 ");
            }
            if (padding.Bottom != Unit.Empty)
            {
                sb.Append(padding.Bottom.ToString());
                sb.Append(" ");
            }
            else
            {
                sb.Append("0 ");
            }
            if (padding.Left != Unit.Empty)
            {
                sb.Append(padding.Left.ToString());
                sb.Append(" ");
            }
            else
            {
                sb.Append("0 ");
            }

            sb.Append(";");

            return sb.ToString();

        }

        /// <summary>
        /// The font argument is read without a null check, so callers must pass a FontInfo; each
        /// emitted rule ends with the given newLine.
        /// </summary>
        internal string writeFont(FontInfo font, string newLine)
        {
            string sFont = "";
            if ((font.Name != null) && (font.Name.Length > 0))
            {
                // The name is written as given, with no quoting, so a family list such as "Arial,
                // sans-serif" is passed through unchanged.
                sFont += " font-family:" + font.Name + "; " + newLine;
            }
            if (font.Size != FontUnit.Empty)
            {
                sFont += " font-size:" + font.Size.ToString() + "; " + newLine;
            }
            if (font.Bold)
            {
                sFont += " font-weight:bold; " + newLine;
            }
            else if ((font.Name != null) && (font.Name.Length > 0))
            {
                // add this override otherwise our bolding traits override those 
                // set in external sheets.
                sFont += " font-weight:normal;" + newLine;
            }
            if (font.Italic)
            {
                sFont += " font-style:italic;" + newLine;
            }
            // All set decorations go into one rule; Underline plus Strikeout gives "
            // text-decoration: underline line-through;", since separate rules would replace each
            // other.
            if (font.Underline || font.Overline || font.Strikeout)
            {
                sFont += " text-decoration:";
                if (font.Underline)
                {
                    sFont += " underline";
                }
                if (font.Overline)
                {
                    sFont += " overline";
                }
                if (font.Strikeout)
                {
                    sFont += " line-through";
                }
                sFont += ";" + newLine;
            }
            return sFont;
        }

        /// <summary>
        /// Builds a six-digit, zero-padded, uppercase hex string from the low 24 bits of val; for
        /// example, the ARGB value 0xFFFF0000 becomes "FF0000" and 0x00000A becomes "00000A".
        /// </summary>
        internal string tohex(int val)
        {
            // This was implemented because ToString("x") was giving me problems
            // first of all we lose our 0 padding.  Second, we don't want to 
            // enforce this methodology if we accept javascript conversions.

            // mask.
            int mask = 0x0f;
            // storage
            string theString = "";

            // Lookup table from a nibble value (0-15) to its hex digit.
            char[] xMap = { '0','1','2','3','4','5','6','7','8','9','A','B','C','D','E','F'};

            // starting with the 2 lsb of 6... 
            for (int p = 0 ; p < 6 ; p++)
            {
                // get val of masked nibble, 
                int index = (val & mask) >> (p * 4);
                // prepend.
                theString = xMap[index] + theString;
                // move mask over by 4 bits.
                mask = mask << 4;
                // go back for more, until 6 digits are added.
            }

            // Only six nibbles are read, so the alpha byte in bits 24-31 never appears in the
            // result.
            return theString;
        }

        /// <summary>
        /// This method allows user to specify how they want color written out
        /// </summary>
        /// <param name="color">The color to write.</param>
        /// <returns>The written color.</returns>
        protected virtual string writeColor(Color color)
        {
            return string.Empty;
        }


        #endregion
    }
}
