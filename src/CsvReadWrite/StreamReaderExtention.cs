/*
 * Adds a ReadLine overload to StreamReader that ends a line at any given delimiter string instead
 * of the built-in line endings. CsvReader.ReadRow calls it with "\n", so a line from a CRLF file
 * keeps its trailing "\r" and ReadRow strips it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using System.IO;

namespace CsvReadWrite
{
    /// <summary>
    /// StreamReader の拡張機能を定義するクラスです
    /// </summary>
    public static class StreamReaderExtention
    {
        /// <summary>
        /// 指定した区切り文字列まで入力ストリームを読み取り，区切り文字列を除いた文字列を返します
        /// </summary>
        /// <param name="sr">StreamReader のインスタンスを指定してください</param>
        /// <param name="delimiter">入力を終了する文字を指定してください</param>
        /// <returns>入力ストリームから読むことが出来た文字列を返します</returns>
        public static string ReadLine(this StreamReader sr, string delimiter)
        {
            StringBuilder Builder = new StringBuilder();
            char[] tmp = new char[1];
            StringBuilder tmpStr = new StringBuilder();
            bool isMatchedLast = false;
            bool isEnd = sr.EndOfStream;

            // Reads one char per pass. tmpStr holds the chars read so far that match the start of
            // the delimiter and is reset on a mismatch. The loop stops once the whole delimiter
            // has matched or the stream ends.
            do
            {
                sr.Read(tmp, 0, 1);
                Builder.Append(tmp);
                tmpStr.Append(tmp);                

                if (!delimiter.StartsWith(tmpStr.ToString()))
                {
                    tmpStr = new StringBuilder();
                }
                else
                {
                    if (delimiter == tmpStr.ToString())
                        isMatchedLast = true;
                }
                
            } while (!(sr.EndOfStream || isMatchedLast));

            // Null only at the end of the stream; a blank line comes back as an empty string.
            if (!isEnd)
            {
                if (isMatchedLast)
                {
                    // Only a matched delimiter is cut off: "ab\n" gives "ab", while a last line
                    // with no "\n" comes back whole.
                    Builder = Builder.Remove(Builder.Length - delimiter.Length, delimiter.Length);
                }
                return Builder.ToString();
            }
            else
            {
                return null;
            }
        }
    }
}
