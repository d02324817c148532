/*
 * Holds one row of a spreadsheet-style table with a dialogue name in nine language columns. The
 * constructor trims each value and stores it. Length, the indexer, GetStringDataByIndex and
 * GetStringData then read those same nine fields, either by position 0–8 or by field name, and
 * ToString joins them for display.
 */
using System;

namespace Google2u {
	[Serializable]
	public class DialogueNameDBRow : IGoogle2uRow {
				public string _English;
				public string _Translation;
				public string _Spanish;
				public string _Chinese;
				public string _German;
				public string _Brazilian;
				public string _French;
				public string _Russian;
				public string _Korean;
		
		/// <summary>
		/// Each column argument must be non-null, because Trim is called on every one. __STRING_ID
		/// is accepted but never stored.
		/// </summary>
		public DialogueNameDBRow(
			string __STRING_ID,
			string __English,
			string __Translation,
			string __Spanish,
			string __Chinese,
			string __German,
			string __Brazilian,
			string __French,
			string __Russian,
			string __Korean
		) {
			_English = __English.Trim();
			_Translation = __Translation.Trim();
			_Spanish = __Spanish.Trim();
			_Chinese = __Chinese.Trim();
			_German = __German.Trim();
			_Brazilian = __Brazilian.Trim();
			_French = __French.Trim();
			_Russian = __Russian.Trim();
			_Korean = __Korean.Trim();
		}
		
		/// <summary>
		/// Fixed at nine to match indices 0–8 in GetStringDataByIndex; the unstored ID is not
		/// counted.
		/// </summary>
		public int Length {
			get {
				return 9;
			}
		}
		
		public string this[int i] {
			get { return GetStringDataByIndex(i); }
		}
		
		/// <summary>
		/// Positions follow field declaration order, so index 4 returns _German. An index outside
		/// 0–8 matches no case and yields an empty string rather than throwing.
		/// </summary>
		public string GetStringDataByIndex(int index) {
			string ret = string.Empty;
			switch(index) {
				case 0:
                    ret = _English.ToString();
					break;
				case 1:
                    ret = _Translation.ToString();
					break;
				case 2:
                    ret = _Spanish.ToString();
					break;
				case 3:
                    ret = _Chinese.ToString();
					break;
				case 4:
                    ret = _German.ToString();
					break;
				case 5:
                    ret = _Brazilian.ToString();
					break;
				case 6:
                    ret = _French.ToString();
					break;
				case 7:
                    ret = _Russian.ToString();
					break;
				case 8:
                    ret = _Korean.ToString();
					break;
			}
			
			return ret;
		}
		
		/// <summary>
		/// Needs the exact, case-sensitive field name including the leading underscore, e.g.
		/// "_French". A name like "French", an unknown name or null matches no case and returns an
		/// empty string.
		/// </summary>
		public string GetStringData(string colID) {
			string ret = string.Empty;
			switch(colID) {
				case "_English":
                    ret = _English.ToString();
					break;
				case "_Translation":
                    ret = _Translation.ToString();
					break;
				case "_Spanish":
                    ret = _Spanish.ToString();
					break;
				case "_Chinese":
                    ret = _Chinese.ToString();
					break;
				case "_German":
                    ret = _German.ToString();
					break;
				case "_Brazilian":
                    ret = _Brazilian.ToString();
					break;
				case "_French":
                    ret = _French.ToString();
					break;
				case "_Russian":
                    ret = _Russian.ToString();
					break;
				case "_Korean":
                    ret = _Korean.ToString();
					break;
			}
			
			return ret;
		}
		
		/// <summary>
		/// Each column is written as {name : value} plus a space, in declaration order, so the
		/// result ends with a trailing space.
		/// </summary>
		public override string ToString() {
			string ret = string.Empty;
			ret += "{_English : " + _English.ToString() + "} ";
			ret += "{_Translation : " + _Translation.ToString() + "} ";
			ret += "{_Spanish : " + _Spanish.ToString() + "} ";
			ret += "{_Chinese : " + _Chinese.ToString() + "} ";
			ret += "{_German : " + _German.ToString() + "} ";
			ret += "{_Brazilian : " + _Brazilian.ToString() + "} ";
			ret += "{_French : " + _French.ToString() + "} ";
			ret += "{_Russian : " + _Russian.ToString() + "} ";
			ret += "{_Korean : " + _Korean.ToString() + "} ";
			return ret;
		}
	}
}
