using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using System.IO;

namespace CsvReadWrite
{
    /// <summary>
    /// CSVファイルに書き込むためのクラスです。
    /// </summary>
    public class CsvWriter : IDisposable
    {
        #region 私用変数

        /// <summary>
        /// Streamオブジェクトです
        /// </summary>
        private StreamWriter stream = null;

        #endregion

        #region コンストラクタ
        /// <summary>
        /// CsvWriterクラスの新しいインスタンスを初期化します。
        /// </summary>
        /// <param name="path">生成する csv ファイルのパスです。すでにファイルが存在する場合は上書きされます</param>
        public CsvWriter(string path) : this(path, Encoding.Default) { }

        /// <summary>
        /// CsvWriterクラスの新しいインスタンスを初期化します。
        /// </summary>
        /// <param name="path">生成する csv ファイルのパスです。すでにファイルが存在する場合は上書きされます</param>
        /// <param name="encoding">ファイルに書き込むときのエンコード形式を指定します</param>
        public CsvWriter(string path, Encoding encoding)
        {
            // FileMode.Create overwrites an existing file.
            FileStream fs = new FileStream(path, FileMode.Create, FileAccess.ReadWrite);
            stream = new StreamWriter(fs, encoding);
        }
        #endregion

        #region プロパティ

        /// <summary>
        /// ファイルに書き込むときのエンコード形式を指定します
        /// </summary>
        public Encoding Encoding
        {
            get {
                return this.stream.Encoding;
            }        
        }

        /// <summary>
        /// ファイルを書き込むときの改行を指定します
        /// </summary>
        public string NewLine
        {
            get
            {
                return this.stream.NewLine;
            }
            set
            {
                this.stream.NewLine = value;
            }
        }
        #endregion

        #region public Method


        /// <summary>
        /// 現在のライターを閉じ、ライターに関連付けられているファイルシステムのリソースを解放します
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
        /// 現在のすべてのバッファをファイルに書き込みます。
        /// </summary>
        public void Flush()
        {
            // Throws when called after Dispose, because the stream has been set to null.
            this.stream.Flush();
        }

        /// <summary>
        /// csv ファイルに T 型のデータ行を書き込みます
        /// </summary>
        /// <typeparam name="T">任意の型です</typeparam>
        /// <param name="data">出力するデータです</param>
        public void Write<T>(List<List<T>> data)
        {
            foreach (List<T> row in data)
            {
                this.WriteRow(row);
            }
        }

        /// <summary>
        /// ファイルに T 型の行を書き込みます
        /// </summary>
        /// <typeparam name="T">任意の型です</typeparam>
        /// <param name="row">ファイルに書き込む行を入力します</param>
        public void WriteRow<T>(List<T> row)
        {
            // A cell is quoted only if it holds NewLine, a line feed, a comma or a quote, with
            // inner quotes doubled; e.g. a"b becomes "a""b". A null cell is written empty.
            StringBuilder builder = new StringBuilder();
            foreach (var cell in row)
            {
                var txt = cell == null ? string.Empty : cell.ToString();
                if (txt.Contains(NewLine) || txt.Contains("\n") || txt.Contains(",") || txt.Contains("\""))
                {
                    txt = txt.Replace("\"", "\"\"");
                    builder.Append("\"");
                    builder.Append(txt);
                    builder.Append("\"");
                }
                else
                {
                    builder.Append(txt);
                }
                builder.Append(",");
            }
            // Drops the trailing comma; an empty row is written as an empty line.
            if (builder.Length > 0)
            {
                builder.Remove(builder.Length - 1, 1);
            }
            this.stream.WriteLine(builder.ToString());
        }

        #endregion
    }
}
