/*
 * TextBlock with mouse text selection. Pressing records the start position and captures the mouse.
 * Moving builds a TextRange from that start and paints it as a horizontal gradient background.
 * Releasing frees the capture, and Copy puts the range's text on the clipboard. Losing keyboard
 * focus or pressing again clears the selection and its background.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;

namespace UICommons.CustomControl
{
    /// <summary>
    /// 可用鼠标选中并复制文字的TextBlock
    /// </summary>
    public class SelectableTextBlock : TextBlock
    {
        private TextPointer selectStart;
        private TextRange selection;

        public SelectableTextBlock()
        {
            // Focusable lets Focus() succeed, so Copy commands route to this control.
            Focusable = true;
            Cursor = Cursors.IBeam;
            CommandBindings.Add(new CommandBinding(ApplicationCommands.Copy,
                (s, e) => Clipboard.SetText(selection.Text),
                (s, e) => e.CanExecute = selection != null && !selection.IsEmpty));
        }

        protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            base.OnMouseLeftButtonDown(e);
            ClearSelection();
            // snapToText returns the nearest text position. A null result is handled by the null
            // check in OnMouseMove.
            selectStart = GetPositionFromPoint(e.GetPosition(this), true);
            Focus();
            CaptureMouse();
            // Marked handled so the press does not also start other mouse handling up the tree.
            e.Handled = true;
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            // Only acts while this control holds the mouse and a start point exists, that is,
            // during a drag.
            if (!IsMouseCaptured || selectStart == null)
            {
                return;
            }
            TextPointer end = GetPositionFromPoint(e.GetPosition(this), true);
            if (end != null)
            {
                ClearSelection();
                selection = new TextRange(selectStart, end);
                // 用背景渐变画出选区，不拆分文字中的Run
                double from = selection.Start.GetCharacterRect(LogicalDirection.Forward).Left / ActualWidth;
                double to = selection.End.GetCharacterRect(LogicalDirection.Backward).Left / ActualWidth;
                Color highlight = SystemColors.HighlightColor;
                // Alpha 0x80 makes the highlight half transparent, so the text stays readable.
                highlight.A = 0x80;
                Background = new LinearGradientBrush(new GradientStopCollection
                {
                    new GradientStop(Colors.Transparent, from),
                    new GradientStop(highlight, from),
                    new GradientStop(highlight, to),
                    new GradientStop(Colors.Transparent, to)
                }, 0);
            }
        }

        protected override void OnMouseLeftButtonUp(MouseButtonEventArgs e)
        {
            base.OnMouseLeftButtonUp(e);
            ReleaseMouseCapture();
        }

        protected override void OnLostKeyboardFocus(KeyboardFocusChangedEventArgs e)
        {
            base.OnLostKeyboardFocus(e);
            ClearSelection();
        }

        private void ClearSelection()
        {
            // ClearValue lets any styled or default background show again.
            ClearValue(BackgroundProperty);
            selection = null;
        }
    }
}
