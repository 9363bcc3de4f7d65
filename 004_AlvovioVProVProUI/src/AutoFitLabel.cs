using System.Drawing;
using System.Windows.Forms;

namespace Alvovio.VPro.VProUI
{
	/// <summary>
	/// A label that draws its text on one line within its width, aligned as AlignStyle says and
	/// shortened with an ellipsis as EllipisStyle says when it does not fit.
	/// </summary>
	public class AutoFitLabel : Label
	{
		public enum AlignStyles
		{
			Left,
			Center,
			Right
		}

		public enum EllipisStyles
		{
			None,
			End,
			Path,
			Word
		}

		private AlignStyles m_AlignStyle = AlignStyles.Left;
		private EllipisStyles m_EllipisStyle = EllipisStyles.End;

		public AlignStyles AlignStyle
		{
			get { return m_AlignStyle; }
			set { m_AlignStyle = value; Invalidate(); }
		}

		public EllipisStyles EllipisStyle
		{
			get { return m_EllipisStyle; }
			set { m_EllipisStyle = value; Invalidate(); }
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			TextFormatFlags flags = TextFormatFlags.SingleLine | TextFormatFlags.VerticalCenter | TextFormatFlags.NoPrefix;
			flags |= (m_AlignStyle == AlignStyles.Center) ? TextFormatFlags.HorizontalCenter
				: (m_AlignStyle == AlignStyles.Right) ? TextFormatFlags.Right : TextFormatFlags.Left;
			flags |= (m_EllipisStyle == EllipisStyles.End) ? TextFormatFlags.EndEllipsis
				: (m_EllipisStyle == EllipisStyles.Path) ? TextFormatFlags.PathEllipsis
				: (m_EllipisStyle == EllipisStyles.Word) ? TextFormatFlags.WordEllipsis : TextFormatFlags.Default;
			TextRenderer.DrawText(e.Graphics, Text, Font, ClientRectangle, Enabled ? ForeColor : SystemColors.GrayText, flags);
		}
	}
}
