/*
 * Splits one delimited line into tokens, read in order through NextToken while HasMoreTokens is
 * true. All methods share the read position _currentPosition. The constructor first drops double
 * quotes that wrap the whole line. ScanToken finds where each token ends, ignoring delimiters
 * inside double quotes, and NextToken trims and unquotes that slice.
 */
using System;
using System.Text;

namespace Torrador.IXROVO.DRG.Reimbursement
{
    class Tokenizer
    {
        public Tokenizer(string line, char delim)
        {
            _quote = '"';
            _currentPosition = 0;
            _string = CheckQuotes(line);
            _maxPosition = _string.Length;
            _delimiter = delim;
        }

        /// <summary>
        /// Counts the remaining tokens from the current position without moving it, using the same
        /// ScanToken steps as NextToken. With delimiter ';', both "a;b" and "a;" give 2; the second
        /// counts the empty token after the trailing delimiter.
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

        public bool HasMoreTokens()
        {
            // The position can reach _maxPosition + 1, one past the end, which means every token
            // has been read.
            return _currentPosition <= _maxPosition;
        }

        public string NextToken()
        {
            if (_currentPosition > _maxPosition)
                throw new InvalidOperationException();

            // At exactly the end, an empty token is returned once, so a trailing delimiter or an
            // empty line yields one final empty string.
            if (_currentPosition == _maxPosition)
            {
                _currentPosition = _currentPosition + 1;
                return "";
            }

            int i = _currentPosition,
                j = ScanToken(_currentPosition);

            // Steps over the delimiter at j; when j equals _maxPosition this moves one past the
            // end.
            _currentPosition = j + 1;


            var sb = new StringBuilder(_string.Substring(i, j - i).Trim());

            // After trimming, one pair of matching outer single or double quotes is removed, so "
            // 'ab' " becomes ab. A single quote character on its own is kept.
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

    /// <summary>
    /// Unwraps the line only if it starts and ends with a double quote and has none inside, so
    /// "a;b" becomes a;b, while "a";"b" is left intact.
    /// </summary>
    private string CheckQuotes(string token)
    {
      if (token.Length >= 2 && token[0] == _quote && token[token.Length - 1] == _quote)
      {
        string unquoted = token.Substring(1, token.Length - 1 - 1);
        if (unquoted.IndexOf(_quote) < 0)
        {
          return unquoted;
        }
        return token;
      }
      return token;
    }

    /// <summary>
    /// Returns the index of the next delimiter, or _maxPosition if there is none. After a first
    /// double quote, delimiters are skipped until a second one is seen; for x"a;b"y;z this returns
    /// 7, the delimiter before z.
    /// </summary>
    private int ScanToken(int startPos)
    {
      int position = startPos;
      bool quoteOpened = false;
      bool quoteClosed = false;
      while (position < _maxPosition)
      {
        char c = _string[position];
        if (c == _quote)
        {
          if (!quoteOpened)
          {
            quoteOpened = true;
          }
          else
          {
            quoteClosed = true;
          }
        }
        if (c == _delimiter && (!quoteOpened || quoteClosed))
        {
          break;
        }
        position++;
      }
      return position;
        }

          private readonly char _delimiter;

        private readonly int _maxPosition;

        private readonly char _quote;

        private readonly string _string;

        private int _currentPosition;
    }
}
