/*
 * Holds one table row as nine trimmed string columns and lets callers read them either by position
 * or by column name. The constructor trims every input. The indexer forwards to
 * GetStringDataByIndex, and Length reports the nine positions that method accepts. Unknown
 * positions or names yield an empty string instead of an exception.
 */
using UnityEngine;
using System;

namespace Google2u
{
	[System.Serializable]
	public class InterfaceNameDBRow : IGoogle2uRow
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
		
		/// <summary>
		/// Each argument is trimmed, so a null argument throws NullReferenceException before the
		/// row is built.
		/// </summary>
		public InterfaceNameDBRow( string __STRING_ID, string __English, string __Translation, string __Spanish, string __Chinese, string __German, string __Brazilian, string __French, string __Russian, string __Korean )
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
		/// Fixed at 9 to match indexes 0 through 8 in GetStringDataByIndex, so a loop over
		/// 0..Length-1 reaches every column.
		/// </summary>
		public int Length { get { return 9; } }
		public string this[int i]  
		{
			get
			{
				return GetStringDataByIndex(i);
			}
		}

		/// <summary>
		/// Indexes follow field declaration order: 0 is _English and 8 is _Korean, so index 4
		/// returns _German. Any other index, including a negative one, falls through the switch and
		/// returns string.Empty.
		/// </summary>
		public string GetStringDataByIndex( int index )
		{
			string ret = string.Empty;
			switch( index )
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
		/// Keys are the exact field names, leading underscore included and case-sensitive, so
		/// "English" or "_english" returns string.Empty. A null colID matches no case and also
		/// returns string.Empty.
		/// </summary>
		public string GetStringData( string colID )
		{
			string ret = string.Empty;
			switch( colID )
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
		/// <summary>
		/// Writes each column as "{name : value} " in declaration order, leaving a trailing space
		/// after the last brace.
		/// </summary>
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
			+ "{_Korean : " + this._Korean.ToString() + "} " 
			;
		}

	}
}
