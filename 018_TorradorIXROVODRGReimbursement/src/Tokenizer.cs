using System;
using System.Text;

namespace Torrador.IXROVO.DRG.Reimbursement
{
    class Tokenizer
    {
        /// <summary>
        /// Outer double quotes around the whole line are removed only when no other double quote
        /// sits inside it, so "a;b" becomes a;b.
        /// </summary>
        public Tokenizer(string str0, char delim)
        {
            _quote = '"';
            _currentPosition = 0;
            _string = CheckQuotes(str0);
            _maxPosition = _string.Length;
            _delimiter = delim;
        }

        /// <summary>
        /// Counts from the current position without moving it. A trailing delimiter adds an empty
        /// last token, and an empty line counts as one token: "a;" gives 2.
        /// </summary>
        public int CountTokens()
        {
            int ret = 0;
            int start = _currentPosition;
            while (start <= _maxPosition)
            {
                if (start > _maxPosition)
                    break;
                start = ScanToken(start) + 1;
                ret++;
            } 

            return ret;
        }

        /// <summary>
        /// True once more after a trailing delimiter, so the empty last field is still returned.
        /// </summary>
        public bool HasMoreTokens()
        {
            return _currentPosition <= _maxPosition;
        }

        public string NextToken()
        {
            if (_currentPosition > _maxPosition)
                throw new InvalidOperationException();

            // This is the empty field after a trailing delimiter or of an empty line. Stepping
            // past the end makes HasMoreTokens false.
            if (_currentPosition == _maxPosition)
            {
                _currentPosition = _currentPosition + 1;
                return "";
            }

            int i = _currentPosition,
                j = ScanToken(_currentPosition);

            _currentPosition = j + 1;


            // Trimming happens before quote stripping, so spaces outside the quotes are dropped
            // and spaces inside are kept.
            var sb = new StringBuilder(_string.Substring(i, j - i).Trim());

            // Removes one pair of matching outer quotes, single or double. A lone quote character,
            // or mismatched quotes, stays as it is.
            if (sb.Length >= 2)
            {
                char q0 = sb[0];
                char q1 = sb[sb.Length - 1];

                if (q0 == q1)
                {
                    if ((q0 == '\'') || (q0 == '"'))
                    {
                        sb.Remove(0, 1);
                        sb.Remove(sb.Length - 1, 1);
                    }
                }
            }

            return sb.ToString();
        }

    private string CheckQuotes(string string1)
    {
      if (string1.Length >= 2 && string1[0] == _quote && string1[string1.Length - 1] == _quote)
      {
        string text = string1.Substring(1, string1.Length - 1 - 1);
        if (text.IndexOf(_quote) < 0)
        {
          return text;
        }
        return string1;
      }
      return string1;
    }

    /// <summary>
    /// Returns the index of the next delimiter, or the line length if there is none. Delimiters
    /// after the first double quote are ignored until a second one appears. After that, every
    /// delimiter splits, even after a third quote: "a;b";c splits before c.
    /// </summary>
    private int ScanToken(int startPos)
    {
      int num = startPos;
      bool flag = false;
      bool flag2 = false;
      while (num < _maxPosition)
      {
        char c = _string[num];
        if (c == _quote)
        {
          if (!flag)
          {
            flag = true;
          }
          else
          {
            flag2 = true;
          }
        }
        if (c == _delimiter && (!flag || flag2))
        {
          break;
        }
        num++;
      }
      return num;
        }

          private readonly char _delimiter;

        private readonly int _maxPosition;

        private readonly char _quote;

        private readonly string _string;

        private int _currentPosition;
    }
}
