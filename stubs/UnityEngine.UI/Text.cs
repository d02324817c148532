// Stand-in for Unity's UnityEngine.UI Text: a label's string and font.
namespace UnityEngine.UI
{
	public partial class Text : MaskableGraphic
	{
		protected string m_Text = "";

		public Font font;
		public bool resizeTextForBestFit;

		public virtual string text
		{
			get { return m_Text; }
			set { m_Text = value ?? ""; }
		}
	}
}
