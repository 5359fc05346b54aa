/*
 * A dialog form for the case where the kanban number check, the quantity check or both have
 * failed. It shows each result as OK or NG and asks for a manager's approval. The combo box is
 * filled from FrmLogin's mngList. A password that matches the chosen row sends the scan values,
 * the results and the approver to the server through sp_insert_KB, and on success the form closes.
 * The form also has helpers that write a row to a local SQLite file through a handle it keeps in
 * dbIdx, and that export every table of such a file to a Shift_JIS CSV file.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using System.Runtime.InteropServices;
using System.IO;
using System.Text;
using CsvReadWrite;

namespace LanveLin
{
    public class NGSCAN : System.Windows.Forms.Form
    {
        #region データ
        /// <summary>
        /// Both start as "OK" and become "NG" in the constructor when the matching flag is false.
        /// Load copies them into ResKAN and ResQTY, and InsertKB sends those labels as ResultKB and
        /// ResultQT.
        /// </summary>
        string K_OK = "OK";
        string Q_OK = "OK";
        /// <summary>
        /// These fields hold the constructor's scan values unchanged. InsertKB sends a null among
        /// them as an empty string.
        /// </summary>
        string rPDS = "";
        string rCKAN = "";
        string rCQTY = "";
        string rSKAN = "";
        string rSQTY = "";
        string rSKANSN = "";
        /// <summary>
        /// The OK click sets this to the chosen manager's name before the password is compared, so
        /// it changes even when approval fails.
        /// </summary>
        string okUser = "";
        string rCNAME = "";
        #endregion

        #region 変数

        // DBリソース
        public string dbFilePath = "\\FlashDisk\\BT_FILES\\drv1\\HT_VELLAVAN.DB";
        /// <summary>
        /// A value above 0 is an open SQLite handle. openDB sets it, and closeDB resets it to 0.
        /// </summary>
        public int dbIdx = 0;
        public int recordCount = 0;

        #endregion
        private System.Windows.Forms.MainMenu mainMenu1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label ResKAN;
        private System.Windows.Forms.Label ResQTY;
        /// <summary>
        /// Holds manager names in the same order as the rows of mngList, so SelectedIndex picks the
        /// matching row.
        /// </summary>
        private System.Windows.Forms.ComboBox comboBox1;
        private System.Windows.Forms.Label label3;
        /// <summary>
        /// The password entry; PasswordChar masks each typed char with '*'.
        /// </summary>
        private System.Windows.Forms.TextBox textBox1;
        private System.Windows.Forms.Button OKbtn;

        /// <summary>
        /// Stores the flags and values before InitializeComponent runs. The designer's "NG" label
        /// texts are only replaced later, on Load.
        /// </summary>
        public NGSCAN(bool KOK, bool QOK, string PDS, string CKAN, string CQTY, string SKAN, string SQTY,string SKANSN, string CNAME)
        {
            if (!KOK)
                K_OK = "NG";
            if (!QOK)
                Q_OK = "NG";
            rPDS = PDS;
            rCKAN = CKAN;
            rCQTY = CQTY;
            rSKAN = SKAN;
            rSQTY = SQTY;
            rSKANSN = SKANSN;
            rCNAME = CNAME;
            InitializeComponent();
        }

        /// <summary>
        /// Clean up any resources being used.
        ///
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // disposing is true only when the form is disposed through Dispose(), not from a
            // finalizer. Only then are managed components released.
            if( disposing )
            {
                if( components != null )
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }



        #region Windows Form Designer generated code
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.mainMenu1 = new System.Windows.Forms.MainMenu();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.ResKAN = new System.Windows.Forms.Label();
            this.ResQTY = new System.Windows.Forms.Label();
            this.comboBox1 = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.OKbtn = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Meiryo UI", 22F, System.Drawing.FontStyle.Bold);
            this.label1.Location = new System.Drawing.Point(40, 12);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(223, 43);
            this.label1.Text = "KANBAN NO.";
            // 
            // label2
            // 
            this.label2.Font = new System.Drawing.Font("Meiryo UI", 22F, System.Drawing.FontStyle.Bold);
            this.label2.Location = new System.Drawing.Point(17, 54);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(223, 43);
            this.label2.Text = "QTY";
            this.label2.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // ResKAN
            // 
            this.ResKAN.Font = new System.Drawing.Font("Meiryo UI", 22F, System.Drawing.FontStyle.Bold);
            this.ResKAN.Location = new System.Drawing.Point(237, 12);
            this.ResKAN.Name = "ResKAN";
            this.ResKAN.Size = new System.Drawing.Size(223, 43);
            this.ResKAN.Text = "NG";
            this.ResKAN.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // ResQTY
            // 
            this.ResQTY.Font = new System.Drawing.Font("Meiryo UI", 22F, System.Drawing.FontStyle.Bold);
            this.ResQTY.Location = new System.Drawing.Point(237, 54);
            this.ResQTY.Name = "ResQTY";
            this.ResQTY.Size = new System.Drawing.Size(223, 43);
            this.ResQTY.Text = "NG";
            this.ResQTY.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.ResQTY.ParentChanged += new System.EventHandler(this.ResQTY_ParentChanged);
            // 
            // comboBox1
            // 
            this.comboBox1.Font = new System.Drawing.Font("Meiryo UI", 16F, System.Drawing.FontStyle.Regular);
            this.comboBox1.Location = new System.Drawing.Point(3, 165);
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.Size = new System.Drawing.Size(149, 34);
            this.comboBox1.TabIndex = 7;
            // 
            // label3
            // 
            this.label3.Font = new System.Drawing.Font("Meiryo UI", 20F, System.Drawing.FontStyle.Bold);
            this.label3.Location = new System.Drawing.Point(17, 106);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(435, 43);
            this.label3.Text = "Please Contact to Manager.";
            this.label3.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.label3.ParentChanged += new System.EventHandler(this.label3_ParentChanged);
            // 
            // textBox1
            // 
            this.textBox1.Font = new System.Drawing.Font("Meiryo UI", 18F, System.Drawing.FontStyle.Regular);
            this.textBox1.Location = new System.Drawing.Point(172, 165);
            this.textBox1.Name = "textBox1";
            this.textBox1.PasswordChar = '*';
            this.textBox1.Size = new System.Drawing.Size(159, 37);
            this.textBox1.TabIndex = 10;
            // 
            // OKbtn
            // 
            this.OKbtn.Font = new System.Drawing.Font("Meiryo UI", 20F, System.Drawing.FontStyle.Regular);
            this.OKbtn.Location = new System.Drawing.Point(357, 165);
            this.OKbtn.Name = "OKbtn";
            this.OKbtn.Size = new System.Drawing.Size(103, 37);
            this.OKbtn.TabIndex = 11;
            this.OKbtn.Text = "OK";
            this.OKbtn.Click += new System.EventHandler(this.OKbtn_Click);
            // 
            // NGSCAN
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.LightGoldenrodYellow;
            this.ClientSize = new System.Drawing.Size(478, 455);
            this.Controls.Add(this.OKbtn);
            this.Controls.Add(this.textBox1);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.comboBox1);
            this.Controls.Add(this.ResQTY);
            this.Controls.Add(this.ResKAN);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Name = "NGSCAN";
            this.Text = "NG SCAN";
            this.Load += new System.EventHandler(this.NGSCAN_Load);
            this.ResumeLayout(false);

        }
        #endregion

        #region フォームロード
        private void NGSCAN_Load(object sender, System.EventArgs e)
        {
            // On a screen 240 pixels wide, the form is passed to resolution.ScreenSize.VGAtoQVGA.
            if (Screen.PrimaryScreen.Bounds.Width == 240)
            {
                resolution.ScreenSize.VGAtoQVGA(this);
            }
            // These lines invert the current values. The designer leaves all three at their
            // default of true, so the form opens with no maximize box, minimize box or control
            // box.
            this.MaximizeBox = !this.MaximizeBox;
            this.MinimizeBox = !this.MinimizeBox;
            this.ControlBox = !this.ControlBox;


            // Column 0 of each mngList row, with "\r" removed, becomes one item. Item i therefore
            // stands for mngList[i].
            comboBox1.Items.Clear();
            for (int i = 0; i < FrmLogin._Form_LoginInstance.mngList.Count; i++)
            {
                comboBox1.Items.Add(FrmLogin._Form_LoginInstance.mngList[i][0].Replace("\r", ""));
            }
            ResKAN.Text  = K_OK;
            ResQTY.Text  = Q_OK;
        }
        #endregion

        #region OKボタン
        /// <summary>
        /// Looks up the chosen manager's row, compares column 1 with the typed password and, on a
        /// match, records the scan on the server.
        /// </summary>
        private void OKbtn_Click(object sender, System.EventArgs e)
        {
            try
            {
                // With no name chosen SelectedIndex is -1, the lookup throws, and the catch below
                // shows the password error.
                String pass = FrmLogin._Form_LoginInstance.mngList[comboBox1.SelectedIndex][1].Replace("\r", "");

                okUser = FrmLogin._Form_LoginInstance.mngList[comboBox1.SelectedIndex][0].Replace("\r", "");

                // The comparison is exact and case-sensitive, made after "\r" is removed from the
                // stored value.
                if (pass == textBox1.Text)
                {
                    int dbCheck = InsertKB();
                    // InsertKB returns 1 on success and 3 on any exception. On 3 the warning is
                    // modal, and the form stays open so that approval can be tried again.
                    if (dbCheck == 3)
                    {
                        WarningErr1 warningError = new WarningErr1("Error Database Connection ");
                        warningError.ShowDialog();
                        return;
                    }
                    this.Close();
                }
                else
                {

                    // The error form is modeless. The password box is cleared so that the password
                    // must be typed again.
                    PassErr pErr = new PassErr();

                    pErr.Show();
                    textBox1.Text = "";
                }

            }
            catch (System.Exception)
            {
                // No manager chosen, or a manager row without a password: the approval fails.
                PassErr pErr = new PassErr();
                pErr.Show();
            }
        }
        #endregion

        #region private int openDB()
        /// <summary>
        /// SQLiteデータベースファイルを開く
        /// </summary>
        /// <returns></returns>
        private int openDB()
        {
            //すでに開かれていたら-1を返す
            if (dbIdx > 0) return -1;

            //SQLiteデータベースファイルを開く
            dbIdx = Bt.FileLib.SQLite.btSQLiteOpen(new StringBuilder(dbFilePath));
            // The result is 0 only when the returned handle is above 0. If the database is already
            // open, the method also returns -1 and leaves dbIdx unchanged.
            if (dbIdx > 0)
            {
                //開くのに成功
                return 0;
            }
            else
            {
                //開くのに失敗
                return -1;
            }
        }
        #endregion

        #region private int closeDB()
        /// <summary>
        /// SQLiteデータベースファイルを閉じる
        /// </summary>
        /// <returns></returns>
        private int closeDB()
        {
            //開かれていなかったら-1を返す
            if (!(dbIdx > 0)) return -1;

            //SQLiteデータベースファイルを閉じる
            int btRet = Bt.FileLib.SQLite.btSQLiteClose(dbIdx);
            // dbIdx is reset before the result is checked, so after a failed close the handle is
            // still treated as closed.
            dbIdx = 0;
            if (btRet == 0)
            {
                //閉じるのに成功
                return 0;
            }
            else
            {
                //閉じるのに失敗
                return -1;
            }
        }
        #endregion
        
        #region プライベートメソッド
        //---------------------------------------------------------------------
        // SQLＤＢにＫＢ実績を登録する（2016/03/18:Method名変更）
        //---------------------------------------------------------------------
        private int InsertKB()
        {
            //---------------------------------------------------------
            // SERVER　へﾄﾗﾝｻﾞｸｼｮﾝ
            //---------------------------------------------------------
            System.Data.SqlClient.SqlConnection con = null;
            System.Data.SqlClient.SqlCommand cmd;
            System.Data.SqlClient.SqlDataAdapter da;
            System.Data.DataSet ds;
            String sql;
            try
            {
                con = new System.Data.SqlClient.SqlConnection();
                cmd = new System.Data.SqlClient.SqlCommand();
                da = new System.Data.SqlClient.SqlDataAdapter();
                ds = new System.Data.DataSet();


                //データベースへの登録はプロシージャ'sp_insert_KB'で行う
                //NGの場合も登録する場合は以下の処理
                sql = "EXEC sp_insert_KB @PDSNo = @PDSNo" +
                    " , @HTID = @HTID" +
                    " , @userName = @userName" +
                    " , @logDate = @logDate" +
                    " , @logTime = @logTime" +
                    " , @CustomerKB = @CustomerKB" +
                    " , @CustomerQty = @CustomerQty" +
                    " , @SKTKB = @SKTKB" +
                    " , @SKTQTY = @SKTQTY" +
                    " , @ResultKB = @ResultKB" +
                    " , @ResultQT = @ResultQT" +
                    " , @Approve = @Approve" +
                    " , @SKTKBSerial = @SKTKBSerial" +
                    " , @customerName = @customerName";

                // The connection string comes from the static FrmLogin.strConnString.
                con.ConnectionString = FrmLogin.strConnString;
                con.Open();

                cmd.Connection = con;
                // The text runs EXEC with named arguments, and each @name is bound to the
                // SqlParameter of the same name added below.
                cmd.CommandText = (sql);
                cmd.CommandType = CommandType.Text;
                // The ?? "" turns each null value into an empty string parameter.
                cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@PDSNo", this.rPDS ?? ""));
                cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@HTID", FrmLogin._Form_LoginInstance.DevNO ?? ""));
                cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@userName", FrmLogin._Form_LoginInstance.userName ?? ""));
                // Date as yyMMdd and time as HHmmss, from one read of the clock, e.g. "240105" and
                // "093012".
                DateTime logNow = DateTime.Now;
                cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@logDate", logNow.ToString("yyMMdd")));
                cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@logTime", logNow.ToString("HHmmss")));
                cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CustomerKB", this.rCKAN ?? ""));
                cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CustomerQty", this.rCQTY ?? ""));
                cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@SKTKB", this.rSKAN ?? ""));
                cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@SKTQTY", this.rSQTY ?? ""));
                // The results are read from the labels, so they carry the K_OK and Q_OK values
                // that Load copied into them.
                cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ResultKB", ResKAN.Text ?? ""));
                cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ResultQT", ResQTY.Text ?? ""));
                cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Approve", okUser ?? ""));
                cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@SKTKBSerial", rSKANSN ?? ""));
                cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@customerName", rCNAME ?? ""));

                cmd.ExecuteNonQuery();

                // Reached only when the call worked; on an exception the catch closes the
                // connection.
                con.Close();
                con = null;


                // 1 means the procedure ran without an exception. No row count or return value of
                // the procedure is checked.
                return 1;
            }
            catch (System.Exception)
            {
                if (con != null)
                {
                    con.Close();
                }
                // Any failure gives 3, whether it comes from opening the connection or from
                // running the procedure. OKbtn_Click reports this as a database error.
                return 3;
            }
        }
        #endregion

        #region private void insertRecordKB()
        /// <summary>
        /// 明細レコードへＮＧ明細登録処理
        /// </summary>
        /// <returns></returns>
        private void insertRecordKB()
        {
            // The return value is not used, because the dbIdx check below decides whether to go
            // on. If the file is already open, openDB returns -1, but dbIdx is above 0 and the
            // insert still runs.
            openDB();

            string toTableName;

            //テーブル名を作成
            toTableName = "Record_KB";

            if (!(dbIdx > 0)) return;
            StringBuilder sSql;
            int btRet;
            //ＳＱＬ文を作成
            sSql = new StringBuilder("INSERT INTO " + toTableName + " VALUES(" + "'" + DateTime.Now.ToString("yyMMdd") + "'" + ", " + "'" + DateTime.Now.ToString("HHmmss") + "'" + ", " +
            "'" + escapeSql(FrmLogin._Form_LoginInstance.userName) + "'" + ", " + "'" + escapeSql(FrmLogin._Form_LoginInstance.DevNO) + "'" + ", " + "'" + escapeSql(this.rPDS) + "'" + ", " +
            "'" + escapeSql(this.rSKAN) + "'" + ", " + "'" + escapeSql(this.rSQTY) + "'" + ", " + "'" + escapeSql(this.rCKAN) + "'" + ", " + "'" + escapeSql(this.rCQTY) + "'" + ", " +
            "'" + escapeSql(this.ResKAN.Text) + "'" + ", " + "'" + escapeSql(this.ResQTY.Text) + "'" + ", " + "'" + escapeSql(this.okUser) + "'" + ");");

            //レコード追加
            btRet = Bt.FileLib.SQLite.btSQLiteExecute(dbIdx, sSql);
            if (btRet == 0)
            {
                //追加成功
            }
            else
            {
                //追加失敗
            }
            // Closes the file after every insert attempt, whatever btRet holds, and resets dbIdx
            // to 0.
            closeDB();
        }

        /// <summary>
        /// SQL文字列リテラル用に引用符をエスケープする
        /// </summary>
        private static string escapeSql(string value)
        {
            // Makes a value fit inside '…' in SQL: it's becomes it''s, and null becomes an empty
            // string.
            return value == null ? "" : value.Replace("'", "''");
        }
        #endregion

        #region 出力メソッド
        //---------------------------------------------------------------------
        //CSVファイルとして明細テーブルを出力する
        //---------------------------------------------------------------------
        private int outputCSVFile(string dbFileName, string outputPath)
        {
            // Returns 0 when every table is written and -1 on the first failure. The finally block
            // below still releases everything on each early return.
            int btRet = -1;
            int sqlCmdIdx1 = 0;
            int sqlCmdIdx2 = 0;

            //データベースファイルを開く
            int dbIdx = Bt.FileLib.SQLite.btSQLiteOpen(new StringBuilder(dbFileName));
            // This local handle hides the dbIdx field, so the export neither uses nor changes the
            // state that openDB and closeDB keep.
            if (!(dbIdx > 0)) return btRet;

            // One unmanaged buffer is reused for every value read and is freed in the finally
            // block.
            IntPtr pBuf = Marshal.AllocCoTaskMem(Marshal.SizeOf(typeof(char)) * (8192 + 1));
            string splitComma = ",";
            //テーブル名を取得するＳＱＬ文
            StringBuilder sSql = new StringBuilder("SELECT name FROM sqlite_master WHERE type = 'table';");

            try
            {
                //コマンドＩｄＸ取得
                sqlCmdIdx1 = Bt.FileLib.SQLite.btSQLiteCmdCreate(dbIdx);
                if (!(sqlCmdIdx1 > 0)) return btRet;

                //ＳＱＬ文登録
                int iRet = Bt.FileLib.SQLite.btSQLiteCmdSetCommandText(sqlCmdIdx1, sSql);
                if (iRet < 0) return btRet;

                //ＳＱＬ文実行
                iRet = Bt.FileLib.SQLite.btSQLiteCmdExecuteReader(sqlCmdIdx1);
                if (iRet < 0) return btRet;

                //Readerを順に進めていく
                int iRetRead = 0;
                // Walks the table names from sqlite_master. A read result of 1 means a row was
                // read, another non-negative result ends the walk, and a negative result aborts
                // the export.
                do
                {
                    //Readerを１レコード進める
                    iRetRead = Bt.FileLib.SQLite.btSQLiteCmdRead(sqlCmdIdx1);
                    if (iRetRead < 0) return btRet;

                    //データがあったら
                    if (iRetRead == 1)
                    {
                        //テーブル名の取得
                        iRet = Bt.FileLib.SQLite.btSQLiteCmdGetValue(sqlCmdIdx1, 0, pBuf, 8192);
                        if (iRet != 0) return btRet;
                        // Reads the buffer as a UTF-16 string up to its first null char.
                        string tableName = Marshal.PtrToStringUni(pBuf);

                        //テーブルの全レコードを取得するＳＱＬ文
                        sSql = new StringBuilder("SELECT * FROM \"" + tableName.Replace("\"", "\"\"") + "\";");

                        //コマンドＩｄＸ取得
                        // The command of the table before is deleted first.
                        if (sqlCmdIdx2 > 0) Bt.FileLib.SQLite.btSQLiteCmdDelete(sqlCmdIdx2);
                        // A fresh command is created for each table's SELECT. The next table
                        // deletes it, or the outer finally does.
                        sqlCmdIdx2 = Bt.FileLib.SQLite.btSQLiteCmdCreate(dbIdx);
                        if (!(sqlCmdIdx2 > 0)) return btRet;

                        //ＳＱＬ文登録
                        iRet = Bt.FileLib.SQLite.btSQLiteCmdSetCommandText(sqlCmdIdx2, sSql);
                        if (iRet < 0) return btRet;

                        //ＳＱＬ文実行
                        iRet = Bt.FileLib.SQLite.btSQLiteCmdExecuteReader(sqlCmdIdx2);
                        if (iRet < 0) return btRet;

                        StreamWriter sw = null;
                        try
                        {
                            //指定テーブルの内容を順に出力
                            sw = new StreamWriter(outputPath + tableName + ".csv", false, System.Text.Encoding.GetEncoding("Shift_JIS"));
                            // The file path is outputPath followed directly by the table name and
                            // ".csv", e.g. "\\out\\" and "Record_KB" give "\\out\\Record_KB.csv".
                            // The file is overwritten, not appended to.
                            do
                            {
                                //Readerを１レコード進める
                                iRet = Bt.FileLib.SQLite.btSQLiteCmdRead(sqlCmdIdx2);
                                if (iRet < 0) return btRet;

                                //データがあったら
                                if (iRet == 1)
                                {
                                    StringBuilder cellDatas = new StringBuilder("");
                                    int fieldCount = 0;

                                    //フィールド数を取得
                                    fieldCount = Bt.FileLib.SQLite.btSQLiteCmdGetValueCount(sqlCmdIdx2);
                                    for (int idx = 0; idx < fieldCount; idx++)
                                    {
                                        // Adds the comma before every value but the first. A
                                        // written value is never empty because it always has its
                                        // two quotes.
                                        if (cellDatas.ToString() != "") cellDatas.Append(splitComma);
                                        Bt.FileLib.SQLite.btSQLiteCmdGetValue(sqlCmdIdx2, idx, pBuf, 8192);
                                        // Each value is quoted, with inner quotes doubled.
                                        cellDatas.Append("\"" + Marshal.PtrToStringUni(pBuf).Replace("\"", "\"\"") + "\"");
                                    }
                                    // Writes one row, ended by the writer's NewLine.
                                    sw.WriteLine(cellDatas);
                                }
                            } while (iRet == 1);
                        }
                        finally
                        {
                            // Closes the file for this table even when a failed read returns from
                            // inside the loop.
                            if (sw != null)
                                sw.Close();
                        }
                    }
                } while (iRetRead == 1);

                //正常終了
                btRet = 0;
            }
            finally
            {
                // Cleanup runs on every path: both commands are deleted, the buffer is freed and
                // the database handle is closed.
                if (sqlCmdIdx1 > 0) Bt.FileLib.SQLite.btSQLiteCmdDelete(sqlCmdIdx1);
                if (sqlCmdIdx2 > 0) Bt.FileLib.SQLite.btSQLiteCmdDelete(sqlCmdIdx2);
                Marshal.FreeCoTaskMem(pBuf);
                if (dbIdx > 0) Bt.FileLib.SQLite.btSQLiteClose(dbIdx);
            }
            return btRet;
        }
        #endregion







        #region スキャン入力後処理
        private void ResQTY_ParentChanged(object sender, System.EventArgs e)
        {
        }

        private void label3_ParentChanged(object sender, System.EventArgs e)
        {

        }
        #endregion
    }
}
