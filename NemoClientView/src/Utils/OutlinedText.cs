/*
 * Element that draws text as outlined geometry with an optional background. Every text, font,
 * weight, size or wrap-width setter rebuilds the FormattedText, updates MinWidth and MaxTextHeight
 * from it and requests a new measure and render; the Fill, Stroke and Background setters rebuild
 * nothing, so changing them needs InvalidateVisual.
 */
using System.Globalization;
using System.Windows;
using System.Windows.Media;

namespace NemoClient.View.Utils
{
    /// <summary>
    /// 描边文字（字幕）：MinWidth 和 MaxTextHeight 取自排版后的文字
    /// </summary>
    public class OutlinedText : FrameworkElement
    {
        public string action;
        public string location;
        public int scroll;

        private string text = "";
        private FontFamily font = new FontFamily("Microsoft YaHei");
        private bool bold;
        private double fontSize = 24;
        private double maxTextWidth;
        private FormattedText formattedText;

        public Brush Fill { get; set; } = Brushes.White;
        public Brush Stroke { get; set; } = Brushes.Black;
        public Brush Background { get; set; }

        public OutlinedText()
        {
            // Builds the empty-text layout up front so OnRender always has a FormattedText.
            UpdateText();
        }

        public string Text
        {
            get { return text; }
            // Null is stored as an empty string, so layout never sees null.
            set { text = value ?? ""; UpdateText(); }
        }

        public FontFamily Font
        {
            get { return font; }
            set { font = value; UpdateText(); }
        }

        public bool Bold
        {
            get { return bold; }
            set { bold = value; UpdateText(); }
        }

        public double FontSize
        {
            get { return fontSize; }
            set { fontSize = value; UpdateText(); }
        }

        /// <summary>
        /// 换行宽度，0为不换行
        /// </summary>
        public double MaxTextWidth
        {
            get { return maxTextWidth; }
            set { maxTextWidth = value; UpdateText(); }
        }

        public double MaxTextHeight { get; private set; }

        public void SetOutlinedText(string action, string content, string location, int scroll)
        {
            this.action = action;
            this.location = location;
            this.scroll = scroll;
            // Text is set last, after the extra fields, and its setter triggers the rebuild.
            Text = content;
        }

        private void UpdateText()
        {
            formattedText = new FormattedText(text, CultureInfo.CurrentUICulture, FlowDirection.LeftToRight,
                new Typeface(font, FontStyles.Normal, bold ? FontWeights.Bold : FontWeights.Normal, FontStretches.Normal),
                fontSize, Fill, VisualTreeHelper.GetDpi(this).PixelsPerDip);
            // A wrap width of 0 or less leaves the text unwrapped.
            if (maxTextWidth > 0)
            {
                formattedText.MaxTextWidth = maxTextWidth;
            }
            MaxTextHeight = formattedText.Height;
            MinWidth = formattedText.WidthIncludingTrailingWhitespace;
            InvalidateMeasure();
            InvalidateVisual();
        }

        protected override Size MeasureOverride(Size availableSize)
        {
            // Ignores the offered space and always asks for the text's own size.
            return new Size(MinWidth, MaxTextHeight);
        }

        protected override void OnRender(DrawingContext drawingContext)
        {
            // The background, if any, fills the whole rendered size before the text, so the
            // outline, drawn with pen width fontSize/16 (1.5 at size 24), lands on top.
            if (Background != null)
            {
                drawingContext.DrawRectangle(Background, null, new Rect(RenderSize));
            }
            // 描边宽度随字号变化
            drawingContext.DrawGeometry(Fill, new Pen(Stroke, fontSize / 16), formattedText.BuildGeometry(new Point(0, 0)));
        }
    }
}
