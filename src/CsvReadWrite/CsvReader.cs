using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using System.IO;

namespace CsvReadWrite
{
    /// <summary>
    /// CSVファイルを読み込むためのクラスです
    /// </summary>
    public class CsvReader : IDisposable
    {
        #region 私用関数

        /// <summary>
        /// StreamReaderオブジェクトです
        /// </summary>
        private StreamReader stream = null;

        /// <summary>
        /// 引用符で囲まれたセルを読み込んでいる間 true に設定されます
        /// </summary>
        bool isQuotedField = false;
        #endregion

        #region コンストラクタ

        /// <summary>
        /// CsvReaderクラスの新しいインスタンスを初期化します。
        /// </summary>
        /// <param name="path">csv ファイルのパスです</param>
        public CsvReader(string path) : this(path, Encoding.Default) { }

        /// <summary>
        /// CsvReaderクラスの新しいインスタンスを初期化します。
        /// </summary>
        /// <param name="path">csv ファイルのパスです</param>
        /// <param name="encoding">csv ファイルのエンコードを指定します</param>
        public CsvReader(string path, Encoding encoding)
        {
            FileStream fs = new FileStream(path, FileMode.Open, FileAccess.Read);
            stream = new StreamReader(fs, encoding);
        }

        /// <summary>
        /// ストリームから読み込むインスタンスを初期化します
        /// </summary>
        /// <param name="stream">ストリーム型</param>
        public CsvReader(Stream stream)
        {
            this.stream = new StreamReader(stream);
        }

        /// <summary>
        /// 文字列データから読み込むインスタンスを初期化します
        /// </summary>
        /// <param name="data">StringBuilder 型</param>
        public CsvReader(StringBuilder data)
        {
            // Encoded as UTF-16 LE without a BOM, so the StreamReader is told that encoding.
            byte[] byteArray = Encoding.Unicode.GetBytes(data.ToString());
            MemoryStream mStream = new MemoryStream(byteArray);
            this.stream = new StreamReader(mStream, Encoding.Unicode);
        }
        #endregion

        #region Public Function

        /// <summary>
        /// 現在のリーダーを閉じ、リーダーに関連付けられてるファイルシステムリソースを解放します
        /// </summary>
        public void Close()
        {
            if (this.stream == null)
            {
                return;
            }
            this.stream.Close();
        }

        /// <summary>
        /// 読み込みに使用しているストリームやメモリリソースを破棄します
        /// </summary>
        public void Dispose()
        {
            if (this.stream == null)
            {
                return;
            }
            this.stream.Close();
            this.stream.Dispose();
            this.stream = null;
        }

        /// <summary>
        /// 現在のストリームまたはファイルから１行読みます
        /// </summary>
        /// <returns></returns>
        public List<string> ReadRow()
        {
            StreamReader sr = this.stream;
            string line = string.Empty;
            List<string> record = new List<string>();
            StringBuilder builder = new StringBuilder();

            // Lines are split on "\n" alone, so a "\r" from a CRLF file ends up at the end of the
            // last cell.
            while ((line = sr.ReadLine("\n")) != null)
            {
                for (int i = 0; i < line.Length; ++i)
                {
                    char c = line[i];

                    if (c == ',' && !this.isQuotedField)
                    {
                        record.Add(builder.ToString());
                        builder = new StringBuilder();
                    }
                    else if (c == '"')
                    {
                        if (!this.isQuotedField)
                        {
                            if (builder.Length == 0)
                            {
                                // A quote opens a quoted cell only as the first char of the cell;
                                // in the middle of a cell it goes through to the lookahead below.
                                this.isQuotedField = true;
                                continue;
                            }
                        }
                        else
                        {
                            // A quote at the end of the line, or before the "\r" of a CRLF line,
                            // closes the quoted cell.
                            if (!(i + 1 < line.Length) || line.Substring(i + 1) == "\r")
                            {
                                this.isQuotedField = false;

                                continue;
                            }
                        }

                        // An unquoted quote that is not at the start of a cell and is the last
                        // char of the line has no next char and is dropped.
                        var next = i + 1 < line.Length ? line[i + 1] : '\0';
                        if (next == '"')
                        {
                            // A doubled quote gives one literal quote, both inside and outside
                            // quotes.
                            builder.Append('"');
                            i++;
                        }
                        else if (next == ',' && this.isQuotedField)
                        {
                            this.isQuotedField = false;
                            i++;
                            record.Add(builder.ToString());
                            builder = new StringBuilder();
                        }
                    }
                    else
                    {
                        builder.Append(c);
                    }
                }

                // A quoted cell still open means the newline was part of the value, so
                // Environment.NewLine is added and the next line is read into the same cell.
                if (this.isQuotedField)
                {
                    builder.Append(Environment.NewLine);
                }
                else
                {
                    record.Add(builder.ToString());

                    return record;
                }
            }
            // Null means the end of the stream; a quoted cell left open at the end is dropped.
            return null;
        }

        /// <summary>
        /// ストリームまたはファイルの終端までのすべての文字を，１行ずつ入力データに格納します
        /// </summary>
        /// <returns></returns>
        public List<List<string>> ReadToEnd()
        {
            List<List<string>> data = new List<List<string>>();
            List<string> record;

            while ((record = this.ReadRow()) != null)
            {
                data.Add(record);
            }
            return data;
        }
        #endregion

    }
}
