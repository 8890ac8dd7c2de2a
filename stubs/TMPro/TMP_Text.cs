// Stand-in for TextMesh Pro's text component: setting the text writes "[object name] text" to standard output.
using System.Text.RegularExpressions;
using UnityEngine;

namespace TMPro
{
    public class TMP_Text : UnityEngine.UI.Graphic
    {
        static readonly Regex Tag = new Regex("<[^<>]*>");

        string textValue = "";
        int maxVisible = 99999;
        readonly TMP_TextInfo info;

        public TMP_Text() { info = new TMP_TextInfo(this); }

        /// <summary>Each set that changes the text writes "[object name] text" as one line, as a run's screen.</summary>
        public string text
        {
            get { return textValue; }
            set
            {
                if (value == textValue) return;
                textValue = value;
                StandIn.WriteLine("[" + name + "] " + value);
            }
        }

        public int maxVisibleCharacters
        {
            get { return maxVisible; }
            set { maxVisible = value; }
        }

        public TMP_TextInfo textInfo { get { return info; } }

        /// <summary>The characters that show: the text without its rich-text tags.</summary>
        internal int VisibleCharacterCount()
        {
            return string.IsNullOrEmpty(textValue) ? 0 : Tag.Replace(textValue, "").Length;
        }
    }

    public class TMP_TextInfo
    {
        readonly TMP_Text owner;

        internal TMP_TextInfo(TMP_Text owner) { this.owner = owner; }

        public int characterCount { get { return owner.VisibleCharacterCount(); } }
    }
}
