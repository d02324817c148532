using System;

namespace Google2u
{
	/// <summary>
	/// One row of the UnlockNameDB sheet: the nine language columns, trimmed at construction.
	/// __STRING_ID is accepted but not stored.
	/// </summary>
	[Serializable]
	public class UnlockNameDBRow : IGoogle2uRow
	{
		public string _English;

		public string _Translation;

		public string _Spanish;

		public string _Chinese;

		public string _German;

		public string _Brazilian;

		public string _French;

		public string _Russian;

		public string _Korean;

		public UnlockNameDBRow(string __STRING_ID, string __English, string __Translation, string __Spanish, string __Chinese, string __German, string __Brazilian, string __French, string __Russian, string __Korean)
		{
			this._English = __English.Trim();
			this._Translation = __Translation.Trim();
			this._Spanish = __Spanish.Trim();
			this._Chinese = __Chinese.Trim();
			this._German = __German.Trim();
			this._Brazilian = __Brazilian.Trim();
			this._French = __French.Trim();
			this._Russian = __Russian.Trim();
			this._Korean = __Korean.Trim();
		}

		/// <summary>
		/// The number of language columns; valid indexes are 0 to 8.
		/// </summary>
		public int Length
		{
			get
			{
				return 9;
			}
		}

		public string this[int i]
		{
			get
			{
				return this.GetStringDataByIndex(i);
			}
		}

		/// <summary>
		/// The column at index in field order (0 is _English, 8 is _Korean); any other index gives an
		/// empty string.
		/// </summary>
		public string GetStringDataByIndex(int index)
		{
			string ret = string.Empty;
			switch (index)
			{
				case 0:
					ret = this._English.ToString();
					break;
				case 1:
					ret = this._Translation.ToString();
					break;
				case 2:
					ret = this._Spanish.ToString();
					break;
				case 3:
					ret = this._Chinese.ToString();
					break;
				case 4:
					ret = this._German.ToString();
					break;
				case 5:
					ret = this._Brazilian.ToString();
					break;
				case 6:
					ret = this._French.ToString();
					break;
				case 7:
					ret = this._Russian.ToString();
					break;
				case 8:
					ret = this._Korean.ToString();
					break;
			}
			return ret;
		}

		/// <summary>
		/// The column named exactly like its field, leading underscore included (for example
		/// "_German"); any other name gives an empty string.
		/// </summary>
		public string GetStringData(string colID)
		{
			string ret = string.Empty;
			switch (colID)
			{
				case "_English":
					ret = this._English.ToString();
					break;
				case "_Translation":
					ret = this._Translation.ToString();
					break;
				case "_Spanish":
					ret = this._Spanish.ToString();
					break;
				case "_Chinese":
					ret = this._Chinese.ToString();
					break;
				case "_German":
					ret = this._German.ToString();
					break;
				case "_Brazilian":
					ret = this._Brazilian.ToString();
					break;
				case "_French":
					ret = this._French.ToString();
					break;
				case "_Russian":
					ret = this._Russian.ToString();
					break;
				case "_Korean":
					ret = this._Korean.ToString();
					break;
			}
			return ret;
		}

		public override string ToString()
		{
			return string.Empty
				+ "{_English : " + this._English.ToString() + "} "
				+ "{_Translation : " + this._Translation.ToString() + "} "
				+ "{_Spanish : " + this._Spanish.ToString() + "} "
				+ "{_Chinese : " + this._Chinese.ToString() + "} "
				+ "{_German : " + this._German.ToString() + "} "
				+ "{_Brazilian : " + this._Brazilian.ToString() + "} "
				+ "{_French : " + this._French.ToString() + "} "
				+ "{_Russian : " + this._Russian.ToString() + "} "
				+ "{_Korean : " + this._Korean.ToString() + "} ";
		}
	}
}
