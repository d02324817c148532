/*
 * Holds one row of localized text as nine trimmed string columns and lets callers read them three
 * ways: by position through the indexer or GetStringDataByIndex, by column name through
 * GetStringData, and all at once through ToString. The constructor fills every column. The
 * position and name lookups use the same column order, English first and Korean last. Both lookups
 * return an empty string rather than throwing when the key is not recognized.
 */
using System;

namespace Google2u
{
    [Serializable]
    public class DescriptionNameDBRow : IGoogle2uRow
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
        /// Each column argument must be non-null, because Trim is called on it; a null throws
        /// NullReferenceException. The __STRING_ID argument is accepted but not stored. Trimming
        /// removes outer whitespace only, so " Hola " is stored as "Hola".
        /// </summary>
        public DescriptionNameDBRow(string __STRING_ID, string __English, string __Translation, string __Spanish, string __Chinese, string __German, string __Brazilian, string __French, string __Russian, string __Korean)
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
        /// Fixed column count that matches indices 0 through 8 in GetStringDataByIndex, so a loop
        /// from 0 to Length - 1 reaches every column exactly once. Keep this number in step with
        /// the switch if a column is added.
        /// </summary>
        public int Length
        {
            get
            {
                return 9;
            }
        }

        /// <summary>
        /// Read-only indexer that delegates to GetStringDataByIndex; for example, this[3] returns
        /// the Chinese column and this[9] returns an empty string.
        /// </summary>
        public string this[int i]
        {
            get
            {
                return this.GetStringDataByIndex(i);
            }
        }

        public string GetStringDataByIndex(int index)
        {
            // Starting from an empty string means an index outside 0..8, such as -1 or 9, matches
            // no case and returns "" instead of throwing.
            string text = string.Empty;
            switch (index)
            {
                // Case numbers follow the field and constructor order. Renumbering them changes
                // what the indexer returns for existing callers.
                case 0:
                    text = this._English.ToString();
                    break;
                case 1:
                    text = this._Translation.ToString();
                    break;
                case 2:
                    text = this._Spanish.ToString();
                    break;
                case 3:
                    text = this._Chinese.ToString();
                    break;
                case 4:
                    text = this._German.ToString();
                    break;
                case 5:
                    text = this._Brazilian.ToString();
                    break;
                case 6:
                    text = this._French.ToString();
                    break;
                case 7:
                    text = this._Russian.ToString();
                    break;
                case 8:
                    text = this._Korean.ToString();
                    break;
            }
            return text;
        }

        /// <summary>
        /// Compares colID by exact, case-sensitive equality against the field names, including the
        /// leading underscore. For example, "_German" returns the German text, while "German" or
        /// "_german" returns "". A null colID is checked first and also yields "".
        /// </summary>
        public string GetStringData(string colID)
        {
            string text = string.Empty;
            if (colID != null)
            {
                if (!(colID == "_English"))
                {
                    if (!(colID == "_Translation"))
                    {
                        if (!(colID == "_Spanish"))
                        {
                            if (!(colID == "_Chinese"))
                            {
                                if (!(colID == "_German"))
                                {
                                    if (!(colID == "_Brazilian"))
                                    {
                                        if (!(colID == "_French"))
                                        {
                                            if (!(colID == "_Russian"))
                                            {
                                                // Innermost test, reached only after all eight other
                                                // names have failed. A name that matches nothing
                                                // leaves text empty.
                                                if (colID == "_Korean")
                                                {
                                                    text = this._Korean.ToString();
                                                }
                                            }
                                            else
                                            {
                                                text = this._Russian.ToString();
                                            }
                                        }
                                        else
                                        {
                                            text = this._French.ToString();
                                        }
                                    }
                                    else
                                    {
                                        text = this._Brazilian.ToString();
                                    }
                                }
                                else
                                {
                                    text = this._German.ToString();
                                }
                            }
                            else
                            {
                                text = this._Chinese.ToString();
                            }
                        }
                        else
                        {
                            text = this._Spanish.ToString();
                        }
                    }
                    else
                    {
                        text = this._Translation.ToString();
                    }
                }
                else
                {
                    text = this._English.ToString();
                }
            }
            return text;
        }

        /// <summary>
        /// Produces each column as "{name : value} " in field order. For example, English "Hello"
        /// begins the result with "{_English : Hello} ". The output ends with a trailing space
        /// after the final Korean brace.
        /// </summary>
        public override string ToString()
        {
            return string.Concat(new string[]
            {
                string.Empty + "{_English : " + this._English.ToString() + "} ",
                "{_Translation : ",
                this._Translation.ToString(),
                "} ",
                "{_Spanish : ",
                this._Spanish.ToString(),
                "} ",
                "{_Chinese : ",
                this._Chinese.ToString(),
                "} ",
                "{_German : ",
                this._German.ToString(),
                "} ",
                "{_Brazilian : ",
                this._Brazilian.ToString(),
                "} ",
                "{_French : ",
                this._French.ToString(),
                "} ",
                "{_Russian : ",
                this._Russian.ToString(),
                "} ",
                "{_Korean : ",
                this._Korean.ToString(),
                "} "
            });
        }
    }
}
